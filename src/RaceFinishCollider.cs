/*
 * A Player entering this trigger calls CenterFPU's jiesuan with true.
 */
using UnityEngine;

public class RaceFinishCollider : MonoBehaviour {
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CenterFPU.Getinstance.jiesuan(true);
        }
    }
}
