/*
 * Moves the camera through a scripted sequence while the game is stopped. GameStopState(true)
 * snapshots the camera's position and rotation. FristCameraSwitch, SeconCamerSwitch and
 * Camerarecover each arm one phase, and LateUpdate advances the armed phase each frame, telling
 * CenterFPU.Getinstance to switch cameras (1, 4 or 6) when that phase ends. The snapshot must be
 * taken before the second and recover phases, because they restore its height and rotation.
 */
using UnityEngine;

//<summary>
//此脚本用于摄像机跟随主角
//挂载对象：Camera and target
//</summary>
public class CameraFollow : MonoBehaviour
{
    /// <summary>
    /// Target对象
    /// </summary>
    public Transform target;
    /// <summary>
    /// 标志机器人通过俯视图看到的角度
    /// </summary>
    [SerializeField]
    private Transform overlookpostion;

    /// <summary>
    /// 机器人初始的摇摆角度
    /// </summary>
    private float initroation_Z;

    /// <summary>
    /// 左右以及中间标记
    /// </summary>
    private bool isleftroation, isrightroation, iscenterroation;

    /// <summary>
    /// 角色与main镜头原始位置的差
    /// </summary>
    private float xdis, ydis, zdis;
    /// <summary>
    /// LateUpdate does nothing unless this is true; GameStopState sets it.
    /// </summary>
    [SerializeField]
    private bool GameStop;
    private Vector3 currpostion;
    private Quaternion curroation;
    [SerializeField]
    private float FristFinishtime;
    [SerializeField]
    private float SecondFinishtime;
    [SerializeField]
    private float CameraRecoverTime;
    private Vector3 CameraTarPostion;
    /// <summary>
    /// A shared countdown for the first and recover phases; each arming method overwrites it.
    /// </summary>
    private float timetemp;
    private bool isfrist, issecond, isCameraRecover;
    //初始化与此对象关联的任何对象的名称、标记和引用进行初始化
    void Start()
    {
        //如果target对象为null
        if (target == null)
        {
            //通过tag去找到对象
            target = GameObject.FindGameObjectWithTag("Player").transform;
        }
         
        //记录两者之间的差
        xdis = this.transform.position.x - target.position.x;
        ydis = this.transform.position.y - target.position.y;
        zdis = this.transform.position.z - target.position.z;
        // Stores the z component of the rotation quaternion, not an Euler angle in degrees.
        initroation_Z = this.transform.rotation.z;
    }

    void LateUpdate()
    {
        if (!GameStop)
            return; 
        // Phases are checked in the order first, second, recover, so a later phase that is armed
        // waits until isfrist is cleared.
        if (isfrist)//越升越高
        {
            // FristFinishtime is both the per-frame interpolation factor and the phase length.
            // With 0.1, each frame covers a tenth of the remaining turn and rise, and the phase
            // lasts 0.1 seconds.
            this.transform.rotation = Quaternion.Slerp(this.transform.rotation, overlookpostion.rotation, FristFinishtime);
            this.transform.position = Vector3.Slerp(this.transform.position, new Vector3(this.transform.position.x, overlookpostion.position.y, this.transform.position.z), FristFinishtime);
            timetemp -= Time.deltaTime;
            if (timetemp <= 0)
            {
                isfrist = false; 
                CenterFPU.Getinstance.Cameraswitch(1);//camerahold视角
            }
        }
        else if (issecond)
        {
            // The second phase lasts a single frame: the camera jumps to the position CenterFPU
            // supplies and hands over to camera 4.
            this.transform.position = CenterFPU.Getinstance.GetCenterEnemyPostion();
            issecond = false;
            CenterFPU.Getinstance.Cameraswitch(4);//PlayAnim 镜头回归到主角周围
        }
        else if (isCameraRecover)
        {
            // Eases back toward the snapshot position by CameraRecoverTime each frame, while
            // counting the same value down as seconds.
            this.transform.position = Vector3.Slerp(this.transform.position, currpostion, CameraRecoverTime);
            timetemp -= Time.deltaTime;
            if (timetemp <= 0)
            {
                isCameraRecover = false;
                CenterFPU.Getinstance.Cameraswitch(6);
            }
        }
    }

    /// <summary>
    ///镜头摇摆控制方法
    /// </summary>
    public void Leftroation()
    {
        isleftroation = true;
        isrightroation = false;
        iscenterroation = false;
    }

    public void Rightroation()
    {
        isleftroation = false;
        isrightroation = true;
        iscenterroation = false;
    }

    public void Centerroation()
    {
        isleftroation = false;
        isrightroation = false;
        iscenterroation = true;
    }

    public void GameStopState(bool State)
    {
        GameStop = State;
        if (GameStop)
        {
            // Only a true value records the snapshot; passing false leaves the old values in
            // place.
            currpostion = this.transform.position;
            curroation = this.transform.rotation;
        }
    }

    public void FristCameraSwitch() //CrouchfinalAttack
    {
        isfrist = true;
        issecond = false;
        isCameraRecover = false;
        timetemp = FristFinishtime;
    }

    public void SeconCamerSwitch(Transform t) //cover
    {
        issecond = true;
        this.transform.position = t.position;
        // Keeps the x and z of t but takes the snapshot height, so the camera stays level with
        // where it was when the game stopped.
        this.transform.position = new Vector3(this.transform.position.x, currpostion.y, this.transform.position.z);
        this.transform.rotation = curroation;
        issecond = true;
        timetemp = SecondFinishtime;
        // A point 5 units further along world z from the new position.
        CameraTarPostion = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z + 5);
        CenterFPU.Getinstance.Cameraswitch(5);
    }

    public void Camerarecover()
    {
        // Drops to the snapshot height at once; LateUpdate then eases the rest of the way back.
        this.transform.position = new Vector3(this.transform.position.x, currpostion.y, this.transform.position.z);
        isCameraRecover = true;
        timetemp = CameraRecoverTime;
    }
}
