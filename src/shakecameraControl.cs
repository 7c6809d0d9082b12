/*
 * After StartTime seconds of accumulated frame time, this calls SC_shakeCamera.shakeCamera every
 * frame for shaketime seconds and then sets end. Setting end from outside stops it at any point.
 */
using UnityEngine;

public class shakecameraControl : MonoBehaviour
{
    public float StartTime = 2.0f;
    public float shaketime = 2.0f;
    private float time;
    private float Time0;
    public bool end;

    // Use this for initialization
    void Start()
    { 
    }

    // Update is called once per frame
    void Update()
    {
        if (!end)
        {
            time += Time.deltaTime;
            if (time >= StartTime)
            {
                Time0 += Time.deltaTime;
                SC_shakeCamera.shakeCamera();
                // With the defaults, the shake runs from about 2 s to about 4 s of accumulated
                // time.
                if (Time0 >= shaketime)
                {
                    end = true;
                }
            }
        }
    }
}
