/*
 * Runs the player's vehicle on a five-lane track. Awake picks the live car, character and weapon
 * models out of the equips array by matching their names against the Player singleton's ids, then
 * mounts the car on the character's "Dummy" child. Each Update raises _curspeed toward the car's
 * _MaxSpeed and calls PlayerMove. PlayerMove sets the rigidbody velocity from the first active
 * mode in a fixed order: enemy dash, lane slide, follow-and-shoot, finish run, and finally
 * straight running with auto-lock. LeftMove/RightMove, Setenemypoint and AutoLock switch between
 * these modes, and Invoke-scheduled helpers end animations, invincibility and effects. Lane input
 * is ignored until init runs four seconds after Start.
 */
using UnityEngine;

public class CarControl : MonoBehaviour
{
    //角色模型 载具 武器
    private Transform _carTransform;
    private Transform _carmesh;
    private Transform _playermesh;
    private Transform quad;
    private Transform weaopn1postion;//左武器位置
    private Transform weaopn2postion;//右武器位置
    private GameObject shot1;
    private GameObject shot2;
    /// <summary>
    /// Bullet templates found under the weapon model. StartATK1 clones them and reads their
    /// positions, so they have to stay in the scene.
    /// </summary>
    private GameObject zidantemp1;
    private GameObject zidantemp2;
    //
    [SerializeField]
    private Transform leftangle;
    [SerializeField]
    private Transform rightangle;
    [SerializeField]
    private Transform centerangle;
    [SerializeField]
    private Transform playerleftangle;
    [SerializeField]
    private Transform playerrightangle;
    [SerializeField]
    private Transform playercenterangle;
    /// <summary>
    /// Current forward speed. Update raises it by JiaosuFactor per second and clamps it at
    /// _car._MaxSpeed. Dashes and the finish run reassign it to twice that value inside PlayerMove.
    /// </summary>
    public float _curspeed;
    private bool isrightmove;
    private bool isleftmpove;
    public bool CanSwerve = false;
    private Car _car;
    /// <summary>
    /// In rotation recovery this is multiplied by 5 and Time.deltaTime to form the Lerp factor,
    /// which is about 0.33 per frame at 30 fps.
    /// </summary>
    private float HorizontalRoationFactor = 2;//水平移动时的 旋转 控制因子
    /// <summary>
    /// Lane k is centered at x = k * Trackwigth, and k is kept in -2..2, so lane centers run from
    /// -6.4 to 6.4.
    /// </summary>
    private float Trackwigth = 3.2f;
    /// <summary>
    /// Accumulated as a float; CenterFPU receives the truncated integer each frame.
    /// </summary>
    private float traveldistance=0;//行进的距离
    public float f1;
    public float rollspeedFactor;
    public float AtkSucesstime;
    /// <summary>
    /// Countdown for automatic fire. StartATK fires when it reaches zero and resets it to
    /// AtkSucesstime. StopNormalatk zeroes it so the next StartATK fires at once.
    /// </summary>
    private float AtkSucesstimetimp;
    public float JiaosuFactor = 1;
    private Vector3 moveforward;
    /// <summary>
    /// While true, PlayerMove skips all running modes, and only the finish branch can still run. It
    /// starts true and Awake clears it once the equipment is set up.
    /// </summary>
    private bool GameStop = true;
    /// <summary>
    /// Captured by GameStopState when it pauses without arguments, and applied again by
    /// PostionRecover.
    /// </summary>
    private Vector3 CurPostion;//复活位置
    private Quaternion CurRoation;//复活角度
    [SerializeField]
    private GameObject[] equips;
    private Vector3 Zidanmoveforward;
    /// <summary>
    /// Bullet damage is player.Hurt plus 20% with item2xiaogouhave and plus 5% with
    /// ALLAttributeAdd, each bonus truncated separately from the base. Example: Hurt 103 gives 103
    /// + 20 + 5 = 128.
    /// </summary>
    private int hurt = 0;

    public Rigidbody rigidbody;
    private Vector3 moveDirction;
    private bool IsMoveToPoint = false;
    public bool IsMoveToEnemy = false;
    public bool IsAttackWudi = false;
    private Transform enemypoint;
    private bool Canfollow;//跟随攻击 这种状态下

    private bool IsJieSuan = false;
    private Vector3 targetpoint;
    private Vector3 autopathpoint;
    private WayPoint waypoint;//玩家 巡游路线     
    public GameObject _speedEffect;
    private GameObject fireeffect ;

    public SmoothFollow _sf;
    /// <summary>
    /// Baseline camera follow distance, read once in Start. Dashes set three times this value, and
    /// most exits from a dash restore it.
    /// </summary>
    private float _sfDistace;//距离调整
    [SerializeField]
    private float Saidaowigth;

    public GameObject Speedline;
    public GameObject CarSpeedLine;
    [SerializeField]
    private GameObject wudihudun;
    /// <summary>
    /// Speed lines appear only while this is true, init has run, and speed is more than 10 below
    /// nothing, i.e. above _MaxSpeed - 10.
    /// </summary>
    public bool CanShowSpeedline = true;
    void Awake()
    {
        Application.targetFrameRate = 30;
        GameStop = true;
        Player player = Player.GetInstance();
        // The temporary ids are applied with suit bonuses removed first and added back afterwards,
        // so the bonuses match the new ids. The flag is cleared so this swap happens once.
        if (player.zuifeitaozhuantiyan)
        { //临时应用suit属性
          //取消装备套装属性
            //临时武器/汽车/超人
            Player.GetInstance().SuitCancel();
            player.carid = player.caridtemp;
            player.chaorenid = player.chaorenidtemp;
            player.weaponid = player.weaponidtemp;
            player.AttributeUpdate();        
            player.zuifeitaozhuantiyan = false;
            Player.GetInstance().SuitAddition();
        }

        Zidanmoveforward = new Vector3(0,0,1);
        hurt = player.Hurt;
        // temp holds the base value so both bonuses are computed from it instead of compounding.
        int temp = hurt;
        if (player.item2xiaogouhave) //道具1增益
        {
            hurt += (int)(temp * 0.2f);
        }
        if (player.ALLAttributeAdd)
        {
            hurt += (int)(temp * 0.05f);
        }
        // An entry whose name matches a current id is kept. Entries named "5", "15" or "25" are
        // only deactivated, and every other entry is destroyed. When a name matches several ids,
        // the character check runs first, then the car, then the weapon.
        for (int i = 0; i < equips.Length; i++)
        {
            if (equips[i].name == player.carid.ToString() || equips[i].name == player.chaorenid.ToString() || equips[i].name == player.weaponid.ToString())
            {
                if (equips[i].name == player.chaorenid.ToString())
                {
                    _playermesh = equips[i].transform;
                    _playermesh.GetComponent<Animator>().SetBool("run", true);
                    anim = _playermesh.GetComponent<Animator>();
                }
                else if (equips[i].name == player.carid.ToString())
                {
                    _carmesh = equips[i].transform;
                    // The car's "Quad" child is moved under this object before the car mesh is
                    // reparented to the character. EquipReplace returns it to its car before
                    // switching cars.
                    quad = _carmesh.transform.Find("Quad");
                    quad.parent = this.transform;
                }
                else if (equips[i].name == player.weaponid.ToString())
                {
                    // Weapon parts are found by child name. If any child is missing, Find returns
                    // null and the following .gameObject access throws.
                    weaopn1postion = equips[i].transform.Find("02");
                    weaopn2postion = equips[i].transform.Find("03");
                    zidantemp1 = equips[i].transform.Find("zidan1").gameObject;
                    zidantemp2 = equips[i].transform.Find("zidan2").gameObject;
                    shot1 = equips[i].transform.Find("shoot1").gameObject;
                    shot2 = equips[i].transform.Find("shoot2").gameObject;
                }
            }
            else if (equips[i].name == "5" || equips[i].name == "15" || equips[i].name == "25")
            {
                equips[i].SetActive(false);
            }
            else
            {
                DestroyImmediate(equips[i]);
                equips[i] = null;
            }
        }
        //衔接component 武器位置
        GameStop = false;
        // Moves the weapon mount (the grandparent of "02") under the car so the guns follow it.
        // This needs both a weapon and a car to have matched in the loop above.
        weaopn1postion.transform.parent.parent = _carmesh.transform;

        if(wudihudun == null)
        {
            wudihudun = this.transform.Find("wudi_hudun").gameObject;
        }

        

        // Only direct children of the character are scanned, and the car attaches to the first one
        // whose name contains "Dummy".
        foreach (Transform item in _playermesh)
        {
            if (item.name.Contains("Dummy") )
            {
                _carmesh.parent = item;
                break;
            }
        }
        fireeffect = _carmesh.transform.Find("fire").gameObject;
    }

    /// <summary>
    /// Re-runs the damage and model selection from Awake after the Player ids change. Here
    /// non-matching models are only hidden, and the chosen ones are reactivated.
    /// </summary>
    public void EquipReplace()
    {
        Player player = Player.GetInstance();
        hurt = player.Hurt;
        int temp = hurt;
        if (player.item2xiaogouhave) //道具1增益
        {
            hurt += (int)(temp * 0.2f);
        }
        if (player.ALLAttributeAdd)
        {
            hurt += (int)(temp * 0.05f);
        }
        // Puts the current Quad back under the old car before a new car is picked, so each car
        // keeps its own Quad.
        quad.parent = _carmesh.transform;
        for (int i = 0; i < equips.Length; i++)
        {
            if (equips[i] != null)
            {
                if (equips[i].name == player.carid.ToString() || equips[i].name == player.chaorenid.ToString() || equips[i].name == player.weaponid.ToString())
                {
                    if (equips[i].name == player.chaorenid.ToString())
                    {
                        _playermesh = equips[i].transform;
                        _playermesh.gameObject.SetActive(true);
                        _playermesh.GetComponent<Animator>().SetBool("run", true);
                        // For character id 1 the model is shrunk to zero, and ScacleRecover
                        // restores scale one 0.1 seconds later.
                        if (player.chaorenid == 1)
                        {
                            _playermesh.transform.localScale = Vector3.zero;
                            Invoke("ScacleRecover", 0.1f);
                        }

                        anim = _playermesh.GetComponent<Animator>();
                    }
                    else if (equips[i].name == player.carid.ToString())
                    {
                        _carmesh = equips[i].transform;
                        quad = _carmesh.transform.Find("Quad");
                        quad.parent = this.transform;
                        _carmesh.gameObject.SetActive(true);
                    }
                    else if (equips[i].name == player.weaponid.ToString())
                    {
                        weaopn1postion = equips[i].transform.Find("02");
                        weaopn2postion = equips[i].transform.Find("03");
                        zidantemp1 = equips[i].transform.Find("zidan1").gameObject;
                        zidantemp2 = equips[i].transform.Find("zidan2").gameObject;
                        shot1 = equips[i].transform.Find("shoot1").gameObject;
                        shot2 = equips[i].transform.Find("shoot2").gameObject;
                        equips[i].gameObject.SetActive(true);
                        // Reparents the weapon mount to whichever _carmesh is set at this point in
                        // the loop.
                        weaopn1postion.transform.parent.parent = _carmesh.transform;
                    }
                }
                else
                {
                    // Non-matching entries stay in the array, so a later swap can turn them back
                    // on.
                    equips[i].SetActive(false);
                }
            }
        }
        foreach (Transform item in _playermesh)
        {
            if (item.name.Contains("Dummy"))
            {
                _carmesh.parent = item;
                break;
            }
        }
        fireeffect = _carmesh.transform.Find("fire").gameObject;
    }
    void ScacleRecover()
    {
        _playermesh.transform.localScale = Vector3.one;
    }
    void Start()
    {
        _carTransform = gameObject.transform;
        _car = GetComponent<Car>();
        moveforward = new Vector3(0, 0, 1);
        // Running begins at full speed, so speed lines can show as soon as init allows.
        _curspeed = _car._MaxSpeed;
        moveDirction = moveforward;
        IsMoveToEnemy = false;
        IsMoveToPoint = false;
        // If no camera was assigned in the inspector, it is looked up by scene path.
        if (_sf == null)
        {
            _sf = GameObject.Find("GamMange_Tracks/Main Camera").GetComponent<SmoothFollow>();
        }
        _speedEffect.SetActive(false);
        fireeffect.SetActive(false);
        // Cached before any dash changes the camera distance, so restores return to this baseline.
        _sfDistace = _sf.distance;
        if (rigidbody == null)
        {
            rigidbody = GetComponent<Rigidbody>();
        }


        // init sets isinit after 4 seconds. Until then LeftMove and RightMove do nothing and speed
        // lines stay off.
        Invoke("init", 4f);

        // Tilt targets for curved moves are the starting local Euler x plus or minus 20 degrees,
        // with y and z kept. They are computed once from the starting pose.
        LeftAngle_Curve_Car = Quaternion.Euler(_carmesh.transform.localEulerAngles.x + 20, _carmesh.transform.localEulerAngles.y, _carmesh.transform.localEulerAngles.z);
        RightAngle_Curve_Car = Quaternion.Euler(_carmesh.transform.localEulerAngles.x - 20, _carmesh.transform.localEulerAngles.y, _carmesh.transform.localEulerAngles.z);

        LeftAngle_Curve_Player = Quaternion.Euler(_playermesh.transform.localEulerAngles.x + 20, _playermesh.transform.localEulerAngles.y, _playermesh.transform.localEulerAngles.z);
        RightAngle_Curve_Player = Quaternion.Euler(_playermesh.transform.localEulerAngles.x - 20, _playermesh.transform.localEulerAngles.y, _playermesh.transform.localEulerAngles.z);

        // Cached once here; PlayerMove, AutoLock and the lane moves call into it every frame.
        centerfpu = CenterFPU.Getinstance;
    }
    public bool isinit;
    private bool isJieSu = false;
    private Animator anim;
    private CenterFPU centerfpu;
    private Ray ray;
    private RaycastHit hit;
    public bool IsCarRoationRecover;
    void init()
    {
        isinit = true;
    }
    void inittemp()
    {
        _playermesh.transform.localScale = Vector3.one;
    }



    void OnTriggerEnter(Collider other)
    {
        // Player waypoints always replace the next path point. Its y is flattened to this object's
        // height so only x and z matter, and a zero result is kept unflattened.
        if (other.tag == "Playerwaypoint")
        {
            autopathpoint = other.GetComponent<WayPoint>().GetNextpoint();
            if (autopathpoint != Vector3.zero)
            {
                autopathpoint = new Vector3(autopathpoint.x, transform.position.y, autopathpoint.z);
            }

        }
        else if (other.tag == "waypoint")
        {
            // When no specific waypoint is targeted, any ordinary waypoint supplies the next
            // point. While IsToWayPoint is set, only a waypoint at WayPointPostion or past it in z
            // ends that mode and clears the side moves.
            if (!IsToWayPoint)
            {
                autopathpoint = other.GetComponent<WayPoint>().GetNextpoint();
                if (autopathpoint != Vector3.zero)
                {
                    autopathpoint = new Vector3(autopathpoint.x, transform.position.y, autopathpoint.z);
                    waypoint = other.GetComponent<WayPoint>();
                }
            }
            else
            {
                if (other.transform.position == WayPointPostion || other.transform.position.z > WayPointPostion.z)
                {
                    IsToWayPoint = false;
                    isrightmove = false;
                    isleftmpove = false;
                    IsToWayPoint_x = false;
                    autopathpoint = other.GetComponent<WayPoint>().GetNextpoint();
                    if (autopathpoint != Vector3.zero)
                    {
                        autopathpoint = new Vector3(autopathpoint.x, transform.position.y, autopathpoint.z);
                        waypoint = other.GetComponent<WayPoint>();
                    }
                }
            }
        }
    }
    /// <summary>
    /// Fires through StartATK while CenterFPU allows automatic attack, and otherwise hides both
    /// muzzle objects.
    /// </summary>
    private void AutoATK()
    {
        if (centerfpu.CanAutoATK())
        {
            StartATK();
        }
        else
        {
            shot1.SetActive(false);
            shot2.SetActive(false);
        }
    }
    void EffectStop()
    {
        _speedEffect.SetActive(false);
        fireeffect.SetActive(false);
    }
    /// <summary>
    /// Called every frame while attacking. Example: with AtkSucesstime 0.5 at 30 fps, shots start
    /// about every 15 frames, and bullets spawn 0.1 s after each start.
    /// </summary>
    void StartATK()
    {
        AtkSucesstimetimp -= Time.deltaTime;
        if (AtkSucesstimetimp <= 0f)
        {
            AtkSucesstimetimp = AtkSucesstime;
            // Turning the shot objects off and then on restarts them even when they are already
            // active.
            shot1.SetActive(false);
            shot2.SetActive(false);
            shot1.SetActive(true);
            shot2.SetActive(true);
            Invoke("StartATK1", 0.1f);
        }

    }
    void StartATK1()
    {
        // Each clone is placed at its template's world position and given target tag "Enemy",
        // direction +z, speed _MaxSpeed + 70 and the current hurt. Example: _MaxSpeed 30 gives
        // bullet speed 100.
        GameObject zidan1 = Instantiate(zidantemp1);
        GameObject zidan2 = Instantiate(zidantemp2);
        shot1.SetActive(true);
        shot2.SetActive(true);
        zidan1.SetActive(true);
        zidan2.SetActive(true);
        zidan1.transform.position = zidantemp1.transform.position;
        zidan2.transform.position = zidantemp2.transform.position;
        Zidanmoveforward = this.transform.forward;
        zidan2.GetComponent<EffectATK>().Init(new object[] { "Enemy", new Vector3(0, 0, 1), _car._MaxSpeed + 70, hurt, 0.5f });
        zidan1.GetComponent<EffectATK>().Init(new object[] { "Enemy", new Vector3(0, 0, 1), _car._MaxSpeed + 70, hurt, 0.5f });
        zidan1.transform.position = new Vector3(zidantemp1.transform.position.x, zidantemp1.transform.position.y, zidantemp1.transform.position.z);
        zidan2.transform.position = new Vector3(zidantemp2.transform.position.x, zidantemp2.transform.position.y, zidantemp2.transform.position.z);

        Player.GetInstance().AudioPlay("chaorensheji");
    }

    /// <summary>
    /// Turning swerve off resets the forward direction to +z and starts rotation recovery toward
    /// the center of lane curtrackindex. It also clears waypoint and curve flags and hides the dash
    /// effects.
    /// </summary>
    public void SwerveStateUpdate(bool flag)
    {
        CanSwerve = flag;
        if (!flag)
        {
            moveforward = new Vector3(0, 0, 1);
            IsCarRoationRecover = true;
            Sidetracked_X = curtrackindex * Trackwigth;
            IsToWayPoint = false;
            IsToWayPoint_x = false;
            IsRoation_Curve = false;
            RoationAngelByHand_Curve = false;
            _speedEffect.SetActive(false);
            fireeffect.SetActive(false);
        }
    }
    public void normalAtk()
    {
        shot1.SetActive(true);
        shot2.SetActive(true);
    }
    public void StopNormalatk()
    {
        shot1.SetActive(false);
        shot2.SetActive(false);
        AtkSucesstimetimp = 0;
    }
    /// <summary>
    /// A pause with no arguments snapshots position and rotation for PostionRecover. A first
    /// argument of "stop" also zeroes velocity. Resuming only clears the flag.
    /// </summary>
    public void GameStopState(bool State, params string[] args)
    {
        GameStop = State;
        if (State && args.Length <= 0)
        {
            CurPostion = transform.position;
            CurRoation = transform.rotation;
        }
        if (args.Length > 0 && State && args[0].ToString() == "stop")
        {
            rigidbody.velocity = moveforward * 0;
        }
    }
    /// <summary>
    /// Entering the finish state resets movement through Recover and clears isJieSu, so
    /// PlayerMove's finish branch takes over.
    /// </summary>
    public void JieSuanState(bool state)
    {
        IsJieSuan = state;
        if (IsJieSuan)
        {
            Recover();
            centerfpu.StopMove();
            isJieSu = false;
            _speedEffect.SetActive(false);
            fireeffect.SetActive(false);
        }
    }
    /// <summary>
    /// isJieSu blocks lane input and makes PlayerMove's fourth branch run straight at double max
    /// speed. Update clamps _curspeed to max first, and PlayerMove then sets it to double again.
    /// </summary>
    public void GameOver()
    {
        isJieSu = true;
        _curspeed = _car._MaxSpeed * 2;
    }
    /// <summary>
    /// Clears GameStop, but Stopmove sets it back, so the net result is stopped, zero velocity and
    /// Cameraswitch(2).
    /// </summary>
    public void StartMove()
    {
        GameStop = false;
        Stopmove();
    }
    void Stopmove()
    {
        GameStop = true;
        GetComponent<Rigidbody>().velocity = 0 * moveforward;
        centerfpu.Cameraswitch(2);
    }
    /// <summary>
    /// If the speed effect is still visible after returning to the saved pose, a one-second
    /// invincibility window starts.
    /// </summary>
    public void PostionRecover()
    {
        transform.position = CurPostion;
        transform.rotation = CurRoation;
        if (_speedEffect.activeInHierarchy)
        {
            AttackwudiStart();
        }
    }
    public void PostionInZero()
    {
        transform.position = Vector3.zero;
    }
    public void wudihudunOpen()
    {
        wudihudun.SetActive(true);
    }
    public void wudihudunClose()
    {
        wudihudun.SetActive(false);
    }
    //结算时进入的状态
    public void StartJieSuan()
    {
        anim.SetBool("rightrun", false);
        anim.SetBool("rightrun1", true);
        anim.SetBool("leftrun1", true);
        anim.SetBool("leftrun", false);
    }
    
    /// <summary>
    /// Returns to plain running. If a lane move was under way, its side-run animation stop is
    /// scheduled. Then dash, follow and lane flags are cleared, lane input is unlocked, and speed
    /// and camera distance go back to baseline.
    /// </summary>
    public void Recover()
    {
        if (IsMoveToPoint)
        {
            if(isrightmove)
            {
                Invoke("Anim_RightmoveStop", 0.01f);
            }
            else if(isleftmpove)
            {
                Invoke("Anim_LeftmoveStop", 0.01f);
            }
        }
        IsMoveToPoint = false;  
        IsMoveToEnemy = false;
        CanLORMove = true;
        Canfollow = false;
        isrightmove = false;
        isleftmpove = false;
        CenterFPU.Getinstance.StopMove();
        CenterFPU.Getinstance.CameraShakeStop_Obscale();
        shot1.SetActive(false);
        shot2.SetActive(false);
        _curspeed = _car._MaxSpeed;
        _sf.distance = _sfDistace;
    }
    /// <summary>
    /// Called every second frame, so the z gap spans two frames. Example: speed 30 at 30 fps moves
    /// 2 units, far above 0.1; a smaller gain counts as blocked and calls Recover.
    /// </summary>
    void IsBlock()
    {
        if ((this.transform.position.z - LastPostion_Z) < 0.1f)
        {
            Recover();
        }
        LastPostion_Z = this.transform.position.z;
    }
    /// <summary>
    /// If x changed by less than 0.001 since the previous call, the enemy dash ends and follow mode
    /// begins.
    /// </summary>
    void IsBlock_X()
    {
        if (Mathf.Abs(this.transform.position.x - LastPostion_X) < 0.001f)
        {
            
            IsMoveToEnemy = false;
            Canfollow = true;
            isleftmpove = false;
            isrightmove = false;
        }
        LastPostion_X = this.transform.position.x;
    }
    /// <summary>
    /// Starts a lane slide toward p.x; the y and z of p are ignored.
    /// </summary>
    public void Setpoint(Vector3 p, bool isright)
    {
        IsMoveToPoint = true;
        IsMoveToEnemy = false;
        Sidetracked_X = p.x;
        isrightmove = isright;
        if (isright)
        {
            isleftmpove = false;
        }
        else
        {
            isleftmpove = true;
        }

    }
    
    /// <summary>
    /// Starts a dash along the flattened direction to the enemy at twice max speed. Effects show
    /// for one second and the camera distance triples.
    /// </summary>
    public void Setenemypoint(Transform t)
    {
        IsMoveToPoint = false;
        CanLORMove = true;
        IsMoveToEnemy = true;
        enemypoint = t;
        targetpoint = new Vector3(enemypoint.position.x, transform.position.y, enemypoint.position.z);
        moveDirction = (targetpoint - transform.position).normalized;
        _curspeed = _car._MaxSpeed * 2;
        _speedEffect.SetActive(true);
        fireeffect.SetActive(true);
        Invoke("EffectStop", 1f);
        _sf.distance = _sfDistace * 3;

        // The side is chosen from the enemy's position. The camera move amount is the z gap divided
        // by Saidaowigth.
        if (enemypoint.position.x > transform.position.x)
        {
            isrightmove = true;
            isleftmpove = false;
            centerfpu.RightMove(Mathf.Abs(enemypoint.position.z - transform.position.z) / Saidaowigth); 
        }
        else
        {
            isleftmpove = true;
            isrightmove = false;
            centerfpu.LeftMove(Mathf.Abs(enemypoint.position.z - transform.position.z) / Saidaowigth);  
        }
        Canfollow = false;

    }
    public Transform BeFollowTarget;
    /// <summary>
    /// Example of the ramp: with JiaosuFactor 1 and _MaxSpeed 40, speed gains 1 per second up to
    /// 40, and speed lines show above 30.
    /// </summary>
    void Update()
    {
        _curspeed += Time.deltaTime* JiaosuFactor;
        if(_curspeed > _car._MaxSpeed)
        {
            _curspeed = _car._MaxSpeed;
        }
        if (_curspeed > _car._MaxSpeed - 10 && CanShowSpeedline)
        {
            if (isinit)
            {
                Speedline.SetActive(true);
                CarSpeedLine.SetActive(true);
            }
        }
        else
        {
            Speedline.SetActive(false);
            CarSpeedLine.SetActive(false);
        }
            PlayerMove();
        // The follow target copies only this object's z and keeps its own x and y.
        BeFollowTarget.position = new Vector3(BeFollowTarget.position.x, BeFollowTarget.position.y, transform.position.z);

    }
    
    /// <summary>
    /// Set when a lane move starts and released when the slide reaches its target, so lanes change
    /// one step at a time.
    /// </summary>
    bool CanLORMove=true;
    /// <summary>
    /// StopAutoLock clears this and schedules CanAutoLockRecover with zero delay, so it becomes
    /// true again on a later frame.
    /// </summary>
    bool CanAutoLock = true;
    public void LeftMove()
    {
        
        if (isinit)
        {
            if (!isJieSu)
            {
                if( CanLORMove)
                {
                    if(IsMoveToEnemy)
                    {
                        AttackwudiStart();
                    }
                    IsMoveToPoint = true;
                    isleftslider = true;
                    isrightmove = false;
                    isleftmpove = true;
                    IsMoveToEnemy = false;
                    Canfollow = false;
                    if (!CanSwerve)
                    {
                        // The lane index is found by truncating x / Trackwigth toward zero and
                        // rounding away from zero when the remainder is at least half a lane.
                        // Example: x = 5.0 gives 1 with remainder 1.8 ≥ 1.6, so index 2; x = -5.0
                        // gives -2.
                        int temptrackindex = (int)(this.transform.position.x / Trackwigth);
                        float tempx = this.transform.position.x % Trackwigth;
                        if (Mathf.Abs(tempx) >= Trackwigth / 2)
                        {
                            if (tempx > 0)
                            {
                                temptrackindex++;
                            }
                            else
                            {
                                temptrackindex--;
                            }
                        }
                        curtrackindex = temptrackindex;
                    }
                    // In swerve mode the stored index is used as is instead of being recomputed
                    // from x.
                    curtrackindex--;
                    // At the left edge the move is cancelled, but IsMoveToPoint stays set with
                    // both side flags false, so PlayerMove's neither-side branch ends the move
                    // next frame.
                    if(curtrackindex < -2)
                    {
                        curtrackindex = -2;
                        isrightmove = false;
                        isleftmpove = false;
                        return;
                    }
                    if (!CanSwerve)
                    { Sidetracked_X = curtrackindex * Trackwigth;
                        centerfpu.CurTrackIndex_player = curtrackindex;
                    }
                    CanLORMove = false;
                    shot1.SetActive(false);
                    shot2.SetActive(false);
                    anim.SetBool("leftrun", true);
                    // Cancels a stop scheduled by an earlier move so it cannot cut off this run
                    // animation.
                    CancelInvoke("Anim_LeftmoveStop");
                    StopAutoLock();
                }
            }
        }
    }
    public void RightMove()
    {
        if (isinit)
        {
            if (!isJieSu)
            {
                if (CanLORMove)
                {
                    if (IsMoveToEnemy)
                    {
                        AttackwudiStart();
                    }
                    IsMoveToPoint = true;
                    isrightmove = true;
                    isleftmpove = false;
                    isleftslider = false;
                    IsMoveToEnemy = false;
                    Canfollow = false;
                    if (!CanSwerve)
                    {
                        int temptrackindex = (int)(this.transform.position.x / Trackwigth);
                        float tempx = this.transform.position.x % Trackwigth;
                        if (Mathf.Abs(tempx) >= Trackwigth / 2)
                        {
                            if (tempx > 0)
                            {
                                temptrackindex++;
                            }
                            else
                            {
                                temptrackindex--;
                            }
                        }
                        curtrackindex = temptrackindex ;
                    }
                    // Mirrors LeftMove, with the upper edge at lane 2.
                    curtrackindex++;
                    if(curtrackindex > 2)
                    {
                        curtrackindex = 2;
                        isrightmove = false;
                        isleftmpove = false;
                        return;
                    }
                    if (!CanSwerve)
                    { Sidetracked_X = curtrackindex * Trackwigth;
                        centerfpu.CurTrackIndex_player = curtrackindex;
                    }
                    CanLORMove = false;
                    shot1.SetActive(false);
                    shot2.SetActive(false);
                    anim.SetBool("rightrun", true);
                    CancelInvoke("Anim_RightmoveStop");
                    StopAutoLock();
                }
            }
        }
    }
    /// <summary>
    /// Two-step animation end: leftrun goes off and leftrun1 goes on, and leftrun1 is cleared 0.1 s
    /// later. Cancelling first keeps only the latest schedule.
    /// </summary>
    void Anim_LeftmoveStop()
    {
        anim.SetBool("leftrun", false);
        CancelInvoke("Anim_LeftmoveStop1");
        anim.SetBool("leftrun1", true);
        Invoke("Anim_LeftmoveStop1", 0.1f);
    }
    void Anim_RightmoveStop()
    {
        anim.SetBool("rightrun", false);
        CancelInvoke("Anim_RightmoveStop1");
        anim.SetBool("rightrun1", true);
        Invoke("Anim_RightmoveStop1", 0.1f);
    }
    void Anim_LeftmoveStop1()
    {
        anim.SetBool("leftrun1", false);
    }
    void Anim_RightmoveStop1()
    {
        anim.SetBool("rightrun1", false);
    }
    /// <summary>
    /// Each call restarts a full one-second window, because any pending end is cancelled before a
    /// new one is scheduled.
    /// </summary>
    void AttackwudiStart()
    {
        CancelInvoke("AttackWudirecover");
        IsAttackWudi = true;
        Invoke("AttackWudirecover", 1f);
    }
    void AttackWudirecover()
    {
        IsAttackWudi = false;
        _speedEffect.SetActive(false);
        EffectStop();
    }
    /// <summary>
    /// The if/else order sets the priority between modes. Distance and block checks run in every
    /// mode except the finish run. The finish branch runs whenever IsJieSuan is set, even while
    /// GameStop is true.
    /// </summary>
    private void PlayerMove()
    {
        if (!GameStop && !IsJieSuan)
        {
            if (IsMoveToEnemy == true)
            {
                _curspeed = _car._MaxSpeed * 2;
                rigidbody.velocity = moveDirction * _curspeed;
            }
            else if (IsMoveToPoint == true)
            {
                // Forward speed is kept while x moves at 15 units per second in world space.
                // Example: a 3.2 lane step takes about 0.21 s.
                rigidbody.velocity = moveforward * _curspeed;
                Vector3 sidemove = new Vector3(1, 0, 0);
                if (isleftmpove)
                {
                    sidemove *= -1;
                }
                else if (!isrightmove)
                {
                    sidemove = Vector3.zero;
                }
                transform.Translate(sidemove * Time.deltaTime * 15, Space.World);
                float tempx = transform.position.x;
                // Once x passes the target, it is snapped to Sidetracked_X, the lane lock is
                // released and the animation stop is scheduled.
                if (tempx >= Sidetracked_X && isrightmove == true)
                {
                    tempx = Sidetracked_X;
                    CanLORMove = true;
                    transform.position = new Vector3(tempx, transform.position.y, transform.position.z);
                    isrightmove = false;
                    Invoke("Anim_RightmoveStop", 0.05f);
                    _sf.distance = _sfDistace;
                    IsMoveToPoint = false;
                }
                else if(tempx <= Sidetracked_X && isleftmpove == true)
                {
                    tempx = Sidetracked_X;
                    CanLORMove = true;
                    transform.position = new Vector3(tempx, transform.position.y, transform.position.z);
                    isleftmpove = false;
                    Invoke("Anim_LeftmoveStop", 0.05f);
                    _sf.distance = _sfDistace;
                    IsMoveToPoint = false;
                }
                else if(!isleftmpove && !isrightmove)
                {
                    _sf.distance = _sfDistace;
                    IsMoveToPoint = false;
                    CanLORMove = true;
                }
            }
            else if (Canfollow == true)
            {
                 // Update has already added JiaosuFactor per second, so the net change here is
                 // JiaosuFactor - 1 per second; with the default factor of 1, speed holds steady.
                 _curspeed = _curspeed-(Time.deltaTime*1 );
                if(enemypoint == null)
                {
                    Canfollow = false;
                    isrightmove = false;
                    isleftmpove = false;
                    shot1.SetActive(false);
                    shot2.SetActive(false);
                    return;
                }
                _sf.distance = _sfDistace;
                moveDirction = new Vector3(0, 0, 1);
                rigidbody.velocity = moveDirction * _curspeed;
                if (centerfpu.CanAutoATK())
                {
                    StartATK();
                }
                else
                {
                    // Clearing the target makes the next frame leave follow mode through the null
                    // check above.
                    enemypoint = null;
                }
            }
            else if (isJieSu == true)
            {
                _curspeed = _car._MaxSpeed * 2;
                rigidbody.velocity = moveforward * _curspeed;

            }
            else
            {
                rigidbody.velocity = this.transform.forward * _curspeed;
                if (IsCarRoationRecover == true)
                {
                    // Rotation and x ease toward +z and the lane center at the same time, and
                    // recovery finishes only when both thresholds are met.
                    this.transform.rotation = Quaternion.Lerp(this.transform.rotation, Quaternion.LookRotation(moveforward), Time.deltaTime * HorizontalRoationFactor * 5);
                    this.transform.position = new Vector3(Mathf.Lerp(this.transform.position.x, Sidetracked_X, Time.deltaTime), this.transform.position.y, this.transform.position.z);
                    // Rotation recovery ends only when the angle is within 1e-4 degrees and x is
                    // within 0.005 of Sidetracked_X.
                    if (Quaternion.Angle(this.transform.rotation, Quaternion.LookRotation(moveforward)) <= Mathf.Pow(10, -4))
                    {
                        if (Mathf.Abs(this.transform.position.x - Sidetracked_X) <= Mathf.Pow(10, -3) * 5)
                        {
                            IsCarRoationRecover = false;
                        }
                    }
                }
                if (IsCarRoationRecover== false)
                {
                    rigidbody.velocity = this.transform.forward * _curspeed;
                }
                else
                {
                    rigidbody.velocity = moveforward * _curspeed;

                }

                centerfpu.StopMove();
                // Runs every frame of straight running, so any target CenterFPU reports turns into
                // a dash at once.
                AutoLock();

              }
            if(IsMoveToEnemy == true)
            {
                if (enemypoint != null)
                {
                    // The dash ends once the enemy is 3 units or less ahead in z. It then switches
                    // to follow and starts a one-second invincibility window.
                    if (enemypoint.position.z - transform.position.z <= 3f)
                    {
                        IsMoveToEnemy = false;
                        _sf.distance = _sfDistace;
                        Canfollow = true;
                        isrightmove = false;
                        isleftmpove = false;
                        AttackwudiStart();
                    }
                }
                // A destroyed or released target ends the dash and restores speed, camera distance
                // and muzzle state.
                if(enemypoint == null)
                {
                    IsMoveToEnemy = false;
                    _curspeed = _car._MaxSpeed;
                    _sf.distance = _sfDistace;
                    Canfollow = false;
                    isrightmove = false;
                    isleftmpove = false;
                    shot1.SetActive(false);
                    shot2.SetActive(false);
                }



            }
            
            // Distance grows by _curspeed * f1 per second of game time.
            traveldistance += _curspeed * f1 * Time.deltaTime;
            // The int cast drops only the reported fraction; the float keeps accumulating exactly.
            centerfpu.traveldistanceUpdate((int)traveldistance);
            if (Time.frameCount % 2 == 0)
            {
                IsBlock();
            }

        }
        else if (IsJieSuan)
        {
            _curspeed = _car._MaxSpeed * 2;
            rigidbody.velocity = moveforward * _curspeed;
            shot1.SetActive(false);
            shot2.SetActive(false);
            StartJieSuan();
        }
    }
    private float LastPostion_Z;
    private float LastPostion_X;
    private int curtrackindex;
    private Vector2 fristpoint;
	
	
	public void StopAutoLock()
	{
		CancelInvoke("CanAutoLockRecover");
		CanAutoLock = false;
		Invoke("CanAutoLockRecover",0);
	}
	void CanAutoLockRecover()
	{
		CanAutoLock=true;
	}
    /// <summary>
    /// When CenterFPU allows automatic attack, it starts a straight +z dash at double speed. For
    /// Enemy and Boss tags the lane index is copied from the target. A MonsterGreenhand target
    /// keeps the current index, and any other tag keeps the previous enemypoint.
    /// </summary>
    void AutoLock()
    {
        if (centerfpu.CanAutoATK())
        {
            IsMoveToPoint = false;
            IsMoveToEnemy = true;
            GameObject enemy = centerfpu.GetEnemyPoint();
            if (enemy.CompareTag("Enemy"))
            {
                enemypoint = enemy.GetComponent<MonsterControl>().GetPlayerpoint();
                curtrackindex = enemy.GetComponent<MonsterControl>().curTrackIndex;
            }
            else if (enemy.CompareTag("Boss"))
            {
                enemypoint = enemy.GetComponent<BossControl>().GetPlayerpoint();
                curtrackindex = enemy.GetComponent<BossControl>().CurtrackIndex;
            }
            else if (enemy.CompareTag("MonsterGreenhand"))
            {
                enemypoint = enemy.GetComponent<GreenHand_Monster>().GetPlayerpoint();
            }


            moveDirction = new Vector3(0, 0, 1);
            _curspeed = _car._MaxSpeed * 2;
            // Cancels any pending invincibility end and restarts the fire and speed effects by
            // toggling them off and then on.
            CancelInvoke("AttackWudirecover");
            fireeffect.SetActive(false);
            fireeffect.SetActive(true);
            _speedEffect.SetActive(false);
            _speedEffect.SetActive(true);


            _sf.distance = _sfDistace * 3;
            // The dash sound plays only when the game is not paused by its button and timeScale is
            // exactly 1.
            if (!centerfpu.ISGameStopBtn && Time.timeScale == 1)
            {
                Player.GetInstance().playeraudioplay("chaorenyidong");
            }
            Canfollow = false;
            CanLORMove = true;
        }
    }
    //由于手动向左向右移动 导致的 停止跟踪
    public void FollowStopByHand()
    {
        Canfollow = false;
        isrightmove = false;
        isleftmpove = false;
        CanLORMove = true;
        shot1.SetActive(false);
        shot2.SetActive(false);
    }

    #region 曲线移动时 角度调整
    private Quaternion LeftAngle_Curve_Car;//载具左移弯曲时应有旋转
    private Quaternion RightAngle_Curve_Car;//载具右移弯曲时应有旋转
    private Quaternion LeftAngle_Curve_Player;//角色左移弯曲时应有旋转
    private Quaternion RightAngle_Curve_Player;//角色右移弯曲时应有旋转
    /// <summary>
    /// SwerveStateUpdate clears this flag and RoationAngelByHand_Curve when swerving ends.
    /// </summary>
    private bool IsRoation_Curve = false;
    private bool RoationAngelByHand_Curve = false;
    #endregion
    #region 轨道移动
    private bool isleftslider = false;
    private bool IsSidetracked = false;//跟随轨道
    public bool IsgreenHand = false;//是绿手的误操作
    /// <summary>
    /// Target x for lane slides and rotation recovery. Lane moves, Setpoint and SwerveStateUpdate
    /// set it.
    /// </summary>
    private float Sidetracked_X;
    #endregion 

    #region 转弯 
        /// <summary>
        /// While set, OnTriggerEnter ignores ordinary waypoints that lie before WayPointPostion in
        /// z.
        /// </summary>
        private bool IsToWayPoint;
        private bool IsToWayPoint_x;
        private Vector3 WayPointPostion;
        private float WayPointPostion_X;
    #endregion



}  
