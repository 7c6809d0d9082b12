/***************************************
 * 脚本用处：用于场景中单个容器内所有粒子的冻结和解冻操作
 * 绑定游戏对象：目标容器(move目标也绑定了)
 **************************************/

using UnityEngine;

/// <summary>
/// While enabled, each FixedUpdate orbits _camTrans around _targetTrans. Once layer 0 of anim
/// leaves the state named animname, it stops and calls CenterFPU.Getinstance.SkilFinalAnimfinish.
/// </summary>
public class AnimFinish : MonoBehaviour {


    public string animname;
    public Animator anim;
    private AnimatorStateInfo animinfo;

    private bool isstart = false;
    public Transform _targetTrans;
    public Transform _camTrans;

    private ParticleSystem[] _ps;

    private float _angleY;
    private float _posZ;
    public float _pauseTime;
    private bool Isaway;
    /// <summary>
    /// The distance that _posZ eases toward: −10 while approaching and −15 after Away.
    /// </summary>
    private float _posZdistance=-10;

    void Start ()
    {
        // Pause and Continue act on the particle systems found under this object at Start.
        _ps = GetComponentsInChildren<ParticleSystem>();
        _angleY = 180;
        _posZ = -15;
    }

    private void FixedUpdate()
    {
        if (isstart)
        {
            CamAnim();
            animinfo = anim.GetCurrentAnimatorStateInfo(0);
            // Reached only while isstart is set, and animFinish clears it, so the finish call
            // fires once per enable.
            if (!animinfo.IsName(animname))
            {
                animFinish();
            }
        }
    }


    public void animFinish()
    {
        isstart = false;
        CenterFPU.Getinstance.SkilFinalAnimfinish();
    }

    void test()
    {
        CenterFPU.Getinstance.Cameraswitch(4);
    }

    void OnEnable()
    {
        isstart = true;
        _angleY = 180;
        _posZ = -15;
        _posZdistance = -10;
        Isaway = false;
        // Each enable restarts the orbit from 180 degrees at −15 and schedules camera 4 after 1.8
        // seconds.
        Invoke("test", 1.8f);
    }

    /// <summary>
    /// Freezes the animator and particles. Away starts at 1.2 seconds, while they are still frozen,
    /// and Continue resumes them at 1.8 seconds.
    /// </summary>
    void Pause()
    {
        anim.speed = 0;
        for (int i = 0; i < _ps.Length; i++)
        {
            _ps[i].Pause();
        }
        Invoke("Continue", 1.8f);
        Invoke("Away", 1.2f);
    }

    void Continue()
    {
        anim.speed = 1;
        for (int i = 0; i < _ps.Length; i++)
        {
            _ps[i].Play();
        }
        Invoke("test", 0.2f);
    }
    void Away()
    {
        _posZdistance = -15;
        Isaway=true;
    }

    void CamAnim()
    {
        // The angle grows 2 degrees per step; from 180 it reaches 360 on the 90th step, after
        // which the camera is no longer moved.
        _angleY += 2;
        if (!Isaway)
        {
            // Closing in from −15 to −10 takes 25 steps of 0.2; pulling back to −15 after Away
            // takes 250 steps of 0.02.
            if (_posZ < _posZdistance)
                _posZ += 0.2f;
        }
        else
        {
            if(_posZ>_posZdistance)
            _posZ -= 0.02f;
        }
        if (_angleY > 358)
            return;
        Quaternion rotation = Quaternion.Euler(0, _angleY, 0);
        // Rotates the offset (0, 2.5, _posZ) by the yaw and adds the target position. At 180
        // degrees with −15, the camera sits 15 units on the target's +z side.
        Vector3 pos = rotation * new Vector3(0, 2.5f, _posZ) + _targetTrans.position;
        _camTrans.rotation = rotation;
        _camTrans.position = pos;
        // Aims at the target's x and z at a fixed height of 2.
        _camTrans.LookAt(new Vector3(_targetTrans.position.x, 2, _targetTrans.position.z));

    }
}
