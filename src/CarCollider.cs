/*
 * When a trigger collider tagged Enemy is entered, calls CenterFPU.Getinstance.BeATK(10).
 */
using UnityEngine;

public class CarCollider : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
	{
        if (other.tag == "Enemy")
        {
			CenterFPU.Getinstance.BeATK(10);
        }
    }

	void OnTriggerExit(Collider other)
	{
		
	}
}
