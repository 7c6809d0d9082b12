/*
 * Keeps this object at a fixed per-axis offset from a target, which is found by tag when none is
 * assigned.
 */
using UnityEngine;

public class ThingFllow : MonoBehaviour {
    [SerializeField]
    private string tag;
    [SerializeField]
    private Transform target;
    [SerializeField]
    private float Dis_X;
    [SerializeField]
    private float Dis_Y;
    [SerializeField]
    private float Dis_Z;
	void Awake () {
       if (target == null)
        {
            target = GameObject.FindGameObjectWithTag(tag).transform;
        }
       if (target == null)
       {
           Debug.Log("target is null");
       }
       // A zero offset on an axis is derived here. Target x 10 and own x 4 give Dis_X 6, so
       // LateUpdate places this object at the target's x plus 6.
       if (Dis_X == 0)
       {
           Dis_X = target.transform.position.x - transform.position.x;
       }
       if (Dis_Y == 0)
       {
           Dis_Y = target.transform.position.y - transform.position.y;
       }
       if (Dis_Z == 0)
       {
           Dis_Z = target.transform.position.z - transform.position.z;
       }
	}
    /// <summary>
    /// LateUpdate runs after every Update, so the target's movement for this frame is already
    /// applied.
    /// </summary>
    void LateUpdate()
    {
        transform.position = new Vector3(target.transform.position.x+Dis_X, target.transform.position.y + Dis_Y, target.transform.position.z + Dis_Z);
    }
}
