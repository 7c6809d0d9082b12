/*
 * Marks a point on the path. When a collider on the layer named Player enters its trigger, it
 * advances the path manager and passes its own position to CenterFPU as the skill target.
 */
using UnityEngine;

public class SteerPath : MonoBehaviour
{
    private SteerPathMgr _steerPathMgr;

    void Start()
    {
        _steerPathMgr = FindObjectOfType<SteerPathMgr>();
    }

    void OnTriggerEnter(Collider other)
    {
        // Colliders on any other layer fall through and are ignored.
        switch (LayerMask.LayerToName(other.gameObject.layer))
        {
            case "Player":
                OnHandlePlayerTriggerEnter(other);
                break;
        }
    }

    private void OnHandlePlayerTriggerEnter(Collider other)
    {
        _steerPathMgr.Next();
        CenterFPU.Getinstance.SetSkillPostion(this.gameObject.transform.position);
    }
}
