/*
 * Jolts the camera's local position out and back for shaketime seconds after StartShakeCamera.
 * Update counts the timer down, moving toward +10 on each axis during the first half and toward
 * −10 during the second, then stops and rewinds the timer.
 */
using UnityEngine;

//镜头颤抖
public class CameraShake : MonoBehaviour
{
    private bool isshake;
    private float timetmep;
    private float timetemp1;
    [SerializeField]
    private float shaketime = 0.2f;

	// Update is called once per frame
	void Update () 
    {
        if (isshake)
        {
            ShakeCamera();
        }
	}

    private void ShakeCamera()
    {
        timetmep -= Time.deltaTime;
        if (timetmep >= timetemp1)
        {
            Vector3 temp = this.transform.localPosition;
            Vector3 poi=new Vector3(temp.x+10,temp.y+10,temp.z+10);
            // MoveTowards caps each step at 5 units along the diagonal, which is about 2.89 on
            // each axis.
            this.transform.localPosition = Vector3.MoveTowards(temp, poi, 5f);
        }
        else if (timetmep >= 0)
        {
            Vector3 temp = this.transform.localPosition;
            Vector3 poi = new Vector3(temp.x - 10, temp.y - 10, temp.z - 10);
            this.transform.localPosition = Vector3.MoveTowards(temp, poi, 5f);
        }
        else
        {
            isshake = false;
            timetmep = shaketime;
        }
    }

    public void StartShakeCamera()
    {
        timetmep = shaketime;
        timetemp1 = timetmep/2;
        isshake = true;
    }
}
