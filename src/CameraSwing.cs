/*
 * Tilts the camera about its local z axis while a swing is active and eases it back afterwards.
 * StartRoation sets a target tilt of Roation_ZMax to one side of the pose that Init captures 0.5
 * seconds after Start. StopRoation lets LateUpdate ease the camera back, and GameStopState(true)
 * freezes both motions.
 */
using UnityEngine;

public class CameraSwing : MonoBehaviour
{
    private bool IsStartRoation;
    private Quaternion CameraInitRoation;
    private Vector3 CameraInitEuler;
    private Quaternion TargetRoation;
    private bool GameStop;
    private bool IsRecover;
    [SerializeField]
    private float RecoverSpeed=5;
    [SerializeField]
    private float RoationSpeed=2;
    [SerializeField]
    private float Roation_ZMax=15;

    void Start()
    {
        Invoke("Init", 0.5f);
    }

    void Init()
    {
        CameraInitRoation = transform.localRotation;
        CameraInitEuler = transform.localEulerAngles;
    }

    public void StartRoation(bool IsRight, float Scale)
    {
        IsStartRoation = true;
        if (!IsRight)
        {
            // Left adds Roation_ZMax to the starting z angle and right subtracts it; with the
            // default of 15, that is +15 or −15 degrees.
            TargetRoation = Quaternion.Euler(CameraInitEuler.x, CameraInitEuler.y, CameraInitEuler.z+1*Roation_ZMax);
        }
        else
        {
            TargetRoation = Quaternion.Euler(CameraInitEuler.x, CameraInitEuler.y,CameraInitEuler.z+1*-Roation_ZMax);
        }
        IsRecover = false;
    }

    public void StopRoation()
    {
        IsStartRoation = false;
    }

    public void GameStopState(bool flag)
    {
        GameStop = flag;
    }

    void LateUpdate()
    {
        if (!GameStop)
        {
            if (IsStartRoation)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, TargetRoation, Time.deltaTime * RoationSpeed);
            }
            else
            {
                if (!IsRecover)
                {
                    transform.localRotation = Quaternion.Slerp(transform.localRotation, CameraInitRoation, Time.deltaTime * RecoverSpeed);
                    // Once the angle is within 0.01 degrees of the starting z angle, IsRecover
                    // stops any further easing until StartRoation clears it.
                    if (Mathf.Abs( transform.localEulerAngles.z-CameraInitEuler.z)<= 0.01f)
                    {
                        IsRecover = true;
                    }
                }
                
            }
        }
    }
}
