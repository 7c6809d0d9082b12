/*
 * Pickup trigger. On player contact it calls CenterFPU's LibaoStart, optionally spawns the normal
 * death effect 2 units further along z, and destroys itself. Otherwise it removes itself after
 * DestoryTime seconds.
 */
using UnityEngine;

public class ZuFeitaozhuanCollider : MonoBehaviour
{
    public float DestoryTime = 10.0f;
    public bool DeatheffectHave = true;
    // Use this for initialization
    void Start()
    {
        // A DestoryTime of 0 turns off the timed removal.
        if (DestoryTime != 0)
        {
            Destroy(gameObject, DestoryTime);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CenterFPU.Getinstance.LibaoStart();
            if (DeatheffectHave)
            {
                GameObject eff = Instantiate(CenterFPU.Getinstance.NormaleDeatheffect);
                eff.transform.position = new Vector3(transform.position.x, eff.transform.position.y, transform.position.z + 2);
                eff.SetActive(true);
            }

            Destroy(gameObject); 
        }
    }
}
