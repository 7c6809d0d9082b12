/*
 * Drives a boss that runs along the track ahead of the player's car. init places it relative to
 * the player and starts the intro timer. Until ShowEnd runs, CanRun stays false and FixedUpdate
 * does not move the boss. After that, each fixed step steers the rigidbody toward the last
 * waypoint target. It also scales the speed so the boss settles about distcane units ahead of the
 * player in z. GameStop and Swerve each pause this movement, and CamerShow and cameraHide switch
 * the intro camera on and off.
 */
using UnityEngine;

public class BossControl : MonoBehaviour {

    public enum BossType
    {
        boss1,
        boss2
    }

    public BossType bosstype;

    /// <summary>
    /// Set only in init, by finding the object tagged Player. Start reads it for boss1, so init
    /// must have run before Start.
    /// </summary>
    private Car player;

    public float boss1postion_Y;

    public float boss1Createspeed;

    public int CurtrackIndex;

    /// <summary>
    /// Target lead over the player along z. Start replaces it once with a random value between
    /// distcane and distcane + distancefactor, so 10 and 4 give somewhere from 10 to 14.
    /// </summary>
    public float distcane;

    public float distancefactor;



    public float curspeed;

    public float maxspeed;

    private Vector3 moveforward;

    [SerializeField]
    private bool GameStop;

    public bool Swerve;

    /// <summary>
    /// Base speed. Each fixed step sets curspeed to this times a factor taken from the z gap to the
    /// player.
    /// </summary>
    private float _origalSpeed;

    private Rigidbody rightbody;

    /// <summary>
    /// Waypoint to steer toward. Vector3.zero means there is none yet, and the boss then moves
    /// straight along +z.
    /// </summary>
    private Vector3 target;

    private MonsterLife life;

    private BossAI ai;

    [SerializeField]
    private Transform Playerpoint;

    [SerializeField]
    private GameObject ShowCamera;

    public Animator anim;

    /// <summary>
    /// Set only in ShowEnd. Until then FixedUpdate does not move the boss.
    /// </summary>
    private bool CanRun;

    public GameObject shadow;

    public bool IsshadowHide;

    //出场时间
    [SerializeField]
    private float BossShowtime = 5.1f;

    public GameObject ShowAnim;

    public GameObject[] Showeffects;

    bool isrun = true;


	// Use this for initialization
	void Start () {

        distcane = Random.Range(distcane, distcane + distancefactor);
        moveforward = new Vector3(0, 0, 1);
      

        if (bosstype == BossType.boss2) {
            // boss2 creeps in at speed 2 during the intro, and ShowEnd raises it to the player's
            // top speed.
            maxspeed = 2;
        }
        else if (bosstype == BossType.boss1)
        {
            maxspeed = player._MaxSpeed;
        }
        curspeed = maxspeed;
        _origalSpeed = curspeed;
        life = GetComponent<MonsterLife>();
        rightbody = GetComponent<Rigidbody>();
        ai = GetComponent<BossAI>();
        if (Playerpoint == null)
        {
            Playerpoint = transform.Find("Playerpoint");
        }
        
        if (ShowAnim != null)
        {
            ShowAnim.SetActive(true);
        }

        // The intro objects are switched on here and switched off again in ShowEnd.
        for (int i = 0; i < Showeffects.Length; i++)
        {
            Showeffects[i].SetActive(true);
        }
	}

    public void init()
    {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<Car>();



        if (bosstype == BossType.boss2)
        {
            // boss2 starts level with the player in z, and boss1 starts distcane ahead. Both are
            // put on x = 0 and keep their height.
            transform.position = new Vector3(0, transform.position.y, player.transform.position.z );
        }
        else if (bosstype == BossType.boss1)
        {
            transform.position = new Vector3(0, transform.position.y, player.transform.position.z + distcane);
        }
        CenterFPU.Getinstance.bosstiphidenew();
        // The intro always ends after BossShowtime seconds through ShowEnd.
        TimeHelper.GetInstance.AddTimer(BossShowtime, () => { ShowEnd(); });

        if (IsshadowHide)
        {
            shadow.SetActive(false);
        }

        // Boss id 6 starts with its model scaled to zero and is restored after 0.1 s. For id 8,
        // the scale is only set to one after 0.2 s.
        if (GetComponent<MonsterLife>().GetId() == 6)
        {
            anim.transform.localScale = Vector3.zero;
            TimeHelper.GetInstance.AddTimer(0.1f, () => { Scalerecover(); });
        }
        if (GetComponent<MonsterLife>().GetId() == 8)
        {
            TimeHelper.GetInstance.AddTimer(0.2f, () => { Scalerecover(); });
        }
    }

    /// <summary>
    /// Ends the intro: enables attacks, hides the intro camera and effects, and lets FixedUpdate
    /// start moving the boss. CanRun is set only here. isrun is cleared first, so boss2 takes the
    /// player's top speed here rather than in Boss2run's intro check.
    /// </summary>
    private void ShowEnd() {
        if (bosstype == BossType.boss2)
        {
            maxspeed = player._MaxSpeed;
            curspeed = maxspeed;
            _origalSpeed = curspeed;
        }
        isrun = false;
        ai.StartAtk = true;
        cameraHide();
        CanRun = true;
        shadow.SetActive(true);
        LogWrite.Log("test2");

        if (ShowAnim != null)
        {
            ShowAnim.SetActive(false);
        }

        for (int i = 0; i < Showeffects.Length; i++)
        {
            Showeffects[i].SetActive(false);
        }


    }


    private void Scalerecover()
    {

        anim.transform.localScale = Vector3.one;


    }

	void FixedUpdate () {

        if (!GameStop)
        {

            // While swerving, the fixed step leaves the rigidbody's velocity as it was.
            if (!Swerve)
            {
                switch (bosstype)
                {

                    case BossType.boss1:
                        if (CanRun)
                        {
                            Boss1Run();
                        }
                        break;
                    case BossType.boss2:
                        if (CanRun)
                        {
                            Boss2run();
                            
                        }
                        break;
                }
            }


        }
	}

    /// <summary>
    /// 参照boss2
    /// </summary>
    private void Boss1Run()
    {

        if (target != Vector3.zero)
        {
            moveforward = (target - transform.position).normalized;
        }
        else
        {
            moveforward = new Vector3(0, 0, 1);
        }
        // This velocity uses curspeed from the previous fixed step, because the speed factor below
        // is worked out after it is applied.
        rightbody.velocity = moveforward * curspeed;

        if (isrun)
        {
            transform.position = Vector3.Slerp(transform.position, new Vector3(transform.position.x, boss1postion_Y, transform.position.z), Time.deltaTime * boss1Createspeed);

            if (Mathf.Abs(transform.position.y - boss1postion_Y) <= 0.5f)
            {
                isrun = false;

                ai.StartAtk = true;
                cameraHide();
            }
        }
       

        // Inside the one-unit band just past distcane ahead of the player, the boss holds its base
        // speed and skips the scaling.
        if (transform.position.z > player.transform.position.z + distcane)
        {
            if (transform.position.z < player.transform.position.z + distcane + 1)
            {
                curspeed = _origalSpeed;
                return;
            }
        }


        // Further ahead, the factor falls by 1 per 20 units past the band and stops at 0. With
        // distcane 10 and the player at z 0, a boss at z 21 gets 1 - (21 - 11) / 20 = 0.5, so half
        // speed, and at z 31 or beyond it stops.
        if (transform.position.z > player.transform.position.z + distcane + 1)
        {
            float dist = ((transform.position.z - player.transform.position.z - distcane - 1) / 20);
            dist = 1 - dist;
            if (dist < 0)
                dist = 0;
            curspeed = _origalSpeed * dist;

        }
        else
        {
            // At or behind the target lead, the factor grows by 1 per 20 units short of it, so a
            // boss at z 5 gets 1 + 5/20 = 1.25. A factor under 1, such as 0.95 at z exactly 11, is
            // raised to 1.2. The HUD is hidden on every step in this branch.
            float dist = ((player.transform.position.z + distcane - transform.position.z) / 20);
            dist = 1 + dist;
            if (dist < 1)
                dist = 1.2f;


            curspeed = _origalSpeed * dist;
            life.HudHide();
        }




    }

    /// <summary>
    /// Uses the same steering and speed rule as Boss1Run. The only difference is that its intro
    /// check compares the z distance to the player rather than the height.
    /// </summary>
    private void Boss2run() {

        if (target != Vector3.zero)
        {
            moveforward = (target - transform.position).normalized;
        }
        else
        {
            moveforward = new Vector3(0, 0, 1);
        }
        rightbody.velocity = moveforward * curspeed;

        if (isrun)
        {
            if (Mathf.Abs(transform.position.z - player.transform.position.z) >= distcane)
            {
                if (transform.position.z > player.transform.position.z)
                {
                    maxspeed = player._MaxSpeed;
                    curspeed = maxspeed;
                    _origalSpeed = curspeed;
                    isrun = false;
                    ai.StartAtk = true;
                   
                    cameraHide();
                }
            }
        }

        if (transform.position.z > player.transform.position.z + distcane)
        {
            if (transform.position.z < player.transform.position.z + distcane+1)
            {
                curspeed = _origalSpeed;
                return;
            }
        }


        if (transform.position.z > player.transform.position.z + distcane + 1)
        {
            float dist = ((transform.position.z - player.transform.position.z - distcane - 1) / 20);
            dist = 1 - dist;
            if (dist < 0)
                dist = 0;
            curspeed = _origalSpeed * dist;

        }
        else
        {
            float dist = ((player.transform.position.z + distcane - transform.position.z) / 20);
            dist = 1 + dist;
            if (dist < 1)
                dist = 1.2f;


            curspeed = _origalSpeed * dist;
            life.HudHide();
        }

    }


    void OnTriggerEnter(Collider other) {

        // Only waypoint triggers change the target. Any other trigger just reapplies the height
        // clamp below.
        if (other.tag == "waypoint")
        {
            target = other.GetComponent<WayPoint>().GetNextpoint();
        }
        // The target's height is flattened so steering stays level: boss2 keeps its current y, and
        // boss1 uses boss1postion_Y.
        if (target != Vector3.zero)
            if (bosstype == BossType.boss2)
            {
                target = new Vector3(target.x, transform.position.y, target.z);
            }
            else if (bosstype == BossType.boss1)
            {
                target = new Vector3(target.x, boss1postion_Y, target.z);
            }
    }

    public void GameStopState(bool State) {
        GameStop = State;
        // Velocity is zeroed once on stop. After that, FixedUpdate writes no velocity until
        // GameStop is cleared.
        if (GameStop)
            GetComponent<Rigidbody>().velocity = moveforward * 0;
    }

    public void StopSwerve() {
        Swerve = false;
    }

    public Transform GetPlayerpoint() {
        return Playerpoint;
    }

    public void DestoryPlayerPoint() {
        // After this, GetPlayerpoint returns null.
        Destroy(Playerpoint.gameObject);
        Playerpoint = null;
    }

    public void CamerShow()
    {

        // The Start flag is held for 0.5 s and then cleared by StartAnimEnd.
        anim.SetBool("Start",true);
       
        ShowCamera.SetActive(true);

        TimeHelper.GetInstance.AddTimer(0.5f, () => { StartAnimEnd(); });

    }

    private void StartAnimEnd() {
        anim.SetBool("Start", false);
        LogWrite.Log("test1  "+System.DateTime.Now);
    }

    /// <summary>
    /// Called from ShowEnd and from the intro checks in the run methods. It also hides the boss tip
    /// on the HUD.
    /// </summary>
    private void cameraHide() {
        ShowCamera.SetActive(false);
        CenterFPU.Getinstance.bosstiphide();
    }
}
