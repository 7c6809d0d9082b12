/*
 * Captures the starting Euler angles in Awake and writes them back on each locked axis every
 * frame.
 */
using UnityEngine;

public class RoationLock : MonoBehaviour {

    private Vector3 roation;
    [SerializeField]
    private bool Lock_X;
    [SerializeField]
    private bool Lock_Y;
    [SerializeField]
    private bool Lock_Z;
	void Awake () {
        roation = transform.eulerAngles;
	}
   
	void Update () {
        // Each lock reads the current angles, so earlier locks survive. With Lock_Y on and a
        // captured y of 90, a turn to 120 is set back to 90 while x and z stay free.
        if (Lock_X)
        {
            this.transform.eulerAngles = new Vector3(roation.x, this.transform.eulerAngles.y, this.transform.eulerAngles.z);
        }
        if (Lock_Y)
        {
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, roation.y, this.transform.eulerAngles.z);
        }
        if (Lock_Z)
        {
            this.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, roation.z);
        }
	}
}
