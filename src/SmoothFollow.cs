/*
 * Drives a camera in LateUpdate by picking one placement mode each frame: an orbit around target1,
 * an opening yaw sweep around target1, a smooth return to the follow point, or a damped chase
 * behind target. Start turns on the opening sweep, so the first frames sweep rather than follow,
 * and init polls until the sweep ends before recording a fallback height. Public methods only set
 * flags and timers that LateUpdate reads. Shakes, a HUD flash and a z-tilt are layered on top of
 * whichever mode ran.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public Transform target1;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float distanceDamping = 2.0f;
	private float currentDistance;

	public bool isshake;
    [SerializeField]
	private float shaketime=0.5f;
    [SerializeField]
    private float shakeangle = 100;

	private float timetemp;
	private float timetemp1;
    [SerializeField]
	private GameObject HudMask;

	private Quaternion initration;

    private bool ISRoation = false;
    private float _angleY = 0f;
    private float _posZ = -10f;
    private Transform _targetTrans;
    private Transform _camTrans;

    /// <summary>
    /// Fields for the z-tilt: a target pose set by StartRoation(bool, float), and a rest pose
    /// captured in Start that CameraSwing returns to.
    /// </summary>
    private bool IsStartRoation;
    private Quaternion CameraInitRoation;
    private Vector3 CameraInitEuler;
    private float RecoverSpeed = 5f;
    private float RoationSpeed = 2f;
    private float Roation_ZMax = 12.5f;
    private Quaternion TargetRoation;
    private bool GameStop;
    private bool IsRecover;

    public bool IsShake_Obstacle;
    private float shaketime_obstacle = 0.05f;
    private float shaketime_obstacletemp;

    /// <summary>
    /// Cars 12 and 13 get 0.5 more follow distance; Awake runs before Start, so currentDistance
    /// starts from the raised value.
    /// </summary>
    void Awake()
    {
        if (Player.GetInstance().carid == 13)
        {
            distance += 0.5f;
        }
        if (Player.GetInstance().carid == 12)
        {
            distance += 0.5f;
        }
    }
	// Use this for initialization
	void Start () {
        currentDistance = distance;
        initration = transform.rotation;
        _angleY = 0f;
        _posZ = -10f;
        _posZ_OP = distance;
        _targetTrans = target1;
        _camTrans = transform;
		
        // Rest pose for the tilt; CameraSwing slerps back to it and compares its z euler to detect
        // the end of recovery.
        CameraInitRoation = transform.localRotation;
        CameraInitEuler = transform.localEulerAngles;

        if (HudMask == null)
        {
            HudMask = GameObject.Find("UI Root_Tracks/Panel_main/HudMask");
        }
        IsRation_OP = true;
        // The first check waits 5 seconds, then init re-invokes itself every second while the
        // opening sweep is still running.
        Invoke("init", 5);
	}

    bool isbossshpw;

    [SerializeField]
    private float Ypostion;

    void init()
    {
        if (!IsRation_OP)
        {
            // Fallback height that follow uses when its damped height drops to zero or below.
            Ypostion = transform.position.y;
            return;
        }
        Invoke("init", 1);
    }

    void FindTarget () {
		GameObject go = GameObject.FindGameObjectWithTag ("Player");
	}

    float _posZ_OP;
    bool IsRation_OP;
    bool isinit = false;

    float Ration_OP_Y;

    bool IsSmoothToFollowPoint;
	
	// Update is called once per frame
    void LateUpdate()
    {
		// Shaking only runs the HUD timer; Shaking1 writes rotation, which the orbit and sweep
		// modes then overwrite this frame, while follow leaves rotation alone.
		if (isshake)
            Shaking();

        if (IsShake)
            Shaking1();

        // Priority order: orbit, then opening sweep, then smooth return, then follow; exactly one
        // runs per frame.
        if (ISRoation)
            RoationStart();
        else if (IsRation_OP)
            Ration_OP();
        else if (IsSmoothToFollowPoint)
            SmoothToFollowPoint();
        else
            follow();
     
       // Runs after the mode so its x nudge shifts the position that the mode just set.
       if(IsShake_Obstacle)
           Shake_Obscale();
	   
	   // Equivalent to: neither orbit nor sweep is active, and either a tilt is held or recovery
	   // from one is unfinished.
	   if((IsStartRoation && !ISRoation && !IsRation_OP)  || (!IsStartRoation && !IsRecover && !ISRoation && !IsRation_OP))
            CameraSwing();

    }

    /// <summary>
    /// Damps yaw, height and distance toward the target's values, then places the camera
    /// currentDistance back along the damped yaw. With distance 10, target yaw 0 and the target at
    /// the origin, the camera settles at (0, height, -10).
    /// </summary>
    void follow()
    {
        if (!target)
        {
            FindTarget();
            return;
        }
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        float currentDis = distance;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        currentDistance = Mathf.Lerp(currentDistance, currentDis, distanceDamping * Time.deltaTime);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // Moves back along the damped yaw only; y is replaced below with the damped height.
        transform.position -= currentRotation * Vector3.forward * currentDistance;

        // Set the height of the camera
        if (currentHeight <= 0 && Ypostion != 0)
        {
            currentHeight = Ypostion;
        }
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
    }

    /// <summary>
    /// Targets the same point as follow, but z is snapped first so only x and y ease, at a Slerp
    /// factor of deltaTime. Once within 0.1 units it clears its flag, and follow takes over next
    /// frame.
    /// </summary>
    void SmoothToFollowPoint()
    {
        // Calculate the current rotation angles
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        float currentDis = distance;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height

        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        currentDistance = Mathf.Lerp(currentDistance, currentDis, distanceDamping * Time.deltaTime);
      
        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target

        Vector3 desVec = target.position - currentRotation * Vector3.forward * currentDistance;

        transform.position = new Vector3(transform.position.x, transform.position.y, desVec.z);
        transform.position = Vector3.Slerp(transform.position, desVec,  Time.deltaTime);

        if (Vector3.Distance(transform.position, desVec) <= 0.1f)
        {
            IsSmoothToFollowPoint = false;
        }
    }

    /// <summary>
    /// Fades HudMask in over 0.15s; Shaking counts shaketime down, then fades it out over 0.35s and
    /// ShakeHide deactivates it. onFinished is cleared first so a pending ShakeHide from an earlier
    /// flash cannot hide the new one.
    /// </summary>
    public void StartShake()
    {
        isshake = true;
        timetemp = shaketime;
		timetemp1 = timetemp/2;

		HudMask.GetComponent<TweenAlpha>().ResetToBeginning();
		HudMask.GetComponent<TweenAlpha>().onFinished.Clear();
		HudMask.GetComponent<TweenAlpha>().duration = 0.15f;
		NGUITools.SetActive(HudMask,true);
		
		HudMask.GetComponent<TweenAlpha>().Play (true);
    }
		
	void Shaking(){
		timetemp -= Time.deltaTime;
		if(timetemp < 0)
		{
			isshake = false;
			HudMask.GetComponent<TweenAlpha>().duration = 0.35f;
			HudMask.GetComponent<TweenAlpha>().Play (false);
			HudMask.GetComponent<TweenAlpha>().SetOnFinished(ShakeHide);


		}
        
	}
		
	void ShakeHide (){
		HudMask.GetComponent<TweenAlpha>().onFinished.Clear();
		NGUITools.SetActive(HudMask,false);
	}

    public void StartRoation()
    {
        ISRoation = true;
    }

    /// <summary>
    /// Each frame, not scaled by deltaTime, yaw grows 0.5 degrees and z moves from -10 toward -3 in
    /// steps of 0.1, about 70 frames. The camera circles target1 one unit above it, facing along
    /// the orbit yaw.
    /// </summary>
    void RoationStart()
    {
        _angleY += 0.5f;
        if (_posZ < -3f)
        {
            _posZ += 0.1f;
        }

        Quaternion rotation = Quaternion.Euler(0f, _angleY, 0);

        Vector3 pos = rotation * new Vector3(0f, 1f, _posZ) + _targetTrans.position;

        _camTrans.rotation = rotation;
        _camTrans.position = pos;
    }

    /// <summary>
    /// Tilts ±12.5 degrees about z from the rest pose: left gives +12.5, right gives -12.5.
    /// IsRecover is cleared so CameraSwing eases back after StopRoation.
    /// </summary>
    public void StartRoation(bool IsRight,float Scale)
    {
        IsStartRoation = true;
        if(!IsRight)
            TargetRoation = Quaternion.Euler(CameraInitEuler.x, CameraInitEuler.y, CameraInitEuler.z + 1f * Roation_ZMax);
        else
            TargetRoation = Quaternion.Euler(CameraInitEuler.x, CameraInitEuler.y, CameraInitEuler.z + 1f * -Roation_ZMax);
        IsRecover = false;
    }

	public void StopRoation()
    {
        IsStartRoation = false;
    }

    public void GameStopState(bool flag)
    {
    }

    public void BossShow()
    {
        isbossshpw = true;
    }

    /// <summary>
    /// While tilting, it slerps toward TargetRoation at rate 2; otherwise it slerps back to the
    /// rest pose at rate 5 until the z euler is within 0.001 degrees of the rest value.
    /// </summary>
    public void CameraSwing()
    {
       
        if (!GameStop)
        {
            if (IsStartRoation)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, TargetRoation, Time.deltaTime * RoationSpeed);
                
            }
            else if(!IsRecover)
            {
                transform.localRotation = Quaternion.Slerp(transform.localRotation, CameraInitRoation, Time.deltaTime * RecoverSpeed);

                if (Mathf.Abs(transform.localEulerAngles.z - CameraInitEuler.z) <= 0.001f)
                {
                    IsRecover = true;
                }
                
                
            }
        }
    }

    /// <summary>
    /// Starts a 0.05s sideways jolt handled by Shake_Obscale.
    /// </summary>
    public void ShakeStart_obstacle()
    {
        IsShake_Obstacle = true;
        shaketime_obstacletemp = shaketime_obstacle;
    }

    public void ShakeStop_obstacle()
    {
        IsShake_Obstacle = false;
    }

    /// <summary>
    /// The lerp target is always three units from the current x, so each frame shifts x by
    /// 15*deltaTime, about 0.25 units at 60 fps: left for the first half, right for the second,
    /// then the shake stops itself.
    /// </summary>
    void Shake_Obscale()
    {
        shaketime_obstacletemp -= Time.deltaTime; 
        if (shaketime_obstacletemp > shaketime_obstacle / 2)
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x - 3,Time.deltaTime * 5), transform.position.y, transform.position.z);
        }
        else if (shaketime_obstacletemp >= 0)
        {
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, transform.position.x + 3, Time.deltaTime * 5), transform.position.y, transform.position.z);
        }
        else
        {
            IsShake_Obstacle = false;
        }
    }
    
    private float _angleY_OP = 180f;

    /// <summary>
    /// Sweeps yaw from 180 down to 0 at a 22.6 degree pitch, 10 units out from target1. The first
    /// run moves 2 degrees per frame with y offset 1 (90 frames); later runs move 3 degrees per
    /// frame with y offset 2 (60 frames). Only later runs hand over through SmoothToFollowPoint;
    /// the first goes straight to follow.
    /// </summary>
    void Ration_OP()
    {
        if (!isinit)
        {
            _angleY_OP -= 2f;
            Ration_OP_Y = 1f;
        }
        else
        {
            _angleY_OP -= 3f;
            Ration_OP_Y = 2f;
        }

        Quaternion rotation = Quaternion.Euler(22.6f, _angleY_OP, 0f);

        Vector3 pos = rotation * new Vector3(0f, Ration_OP_Y, -10f) + _targetTrans.position;
        // Resets the damped distance, so follow or the smooth return eases out from 9.3 toward
        // distance.
        currentDistance = 9.3f;
        _camTrans.rotation = rotation;
        _camTrans.position = pos;

        if (_angleY_OP <= 0)
        {
            if (isinit)
            {
                IsSmoothToFollowPoint = true;
            }
            isinit = true;
            IsRation_OP = false;
        }
    }

    /// <summary>
    /// Follow damps toward the new 3.5 through distanceDamping rather than jumping to it.
    /// </summary>
    void distancerecover()
    {
        distance = 3.5f;
    }

    /// <summary>
    /// Restarts the sweep from 180; because isinit is already set, it uses the faster, higher
    /// variant.
    /// </summary>
    public void SkillOver()
    {
        _angleY_OP = 180f;
        IsRation_OP = true;
    }


    bool IsShake;
    Quaternion originRotation;
    float shake_intensity;
    float shakeTime;
    float frameTime;
    private float fps = 60;

    /// <summary>
    /// Jitters rotation around the pose captured here. Intensity starts equal to the duration in
    /// seconds and decays over time, and Invoke stops the shake once the duration has passed.
    /// </summary>
    public void StartShake(float _ShakeTime)
    {
        shakeTime = _ShakeTime;
        IsShake = true;
        Invoke("StopShake", shakeTime);
        originRotation = transform.rotation;
        shake_intensity = _ShakeTime;
        fps = 30;
        frameTime = 0.01f;
        shakeDelta = 0.005f;
    }
    
    void StopShake()
    {
        IsShake = false;
    }

    private float shakeDelta = 0.005f;

    void Shaking1()
    {
        if (shake_intensity > 0) {
            // Each quaternion component gets a random offset of up to 0.1 times intensity; at
            // intensity 0.5 that is up to ±0.05.
            transform.rotation = new Quaternion(originRotation.x + Random.Range(-shake_intensity, shake_intensity) * .1f, originRotation.y + Random.Range(-shake_intensity, shake_intensity) * .1f, originRotation.z + Random.Range(-shake_intensity, shake_intensity) * .1f, originRotation.w + Random.Range(-shake_intensity, shake_intensity) * .1f);
            shake_intensity -= RealTime.deltaTime;
        }
	}
}
