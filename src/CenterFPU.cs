/*
 * Acts as the scene-wide hub for a track run. Other components reach it through the static
 * Getinstance property, and it forwards their calls to the TrackMange on the same object, the
 * player's CarControl, the two camera followers and UI components read from the UI root. Start
 * reads Player.GameModel and, in "StoryModel", the current track's storymodeldatas entry to pick
 * at most one goal and its target, then enables play five seconds later. Progress reports
 * (distance, kills, fragments, boss kill, timer) each check their goal and, latched by EndCreate,
 * stop spawning, clear the track and stop the player. jiesuan(bool) then either calls jiesuan() to
 * open mainui.openui or first runs a chain of LiBaoCenter.ShowLiBao calls whose voiddel callbacks
 * are swapped step by step.
 */
using UnityEngine;
using System.Collections.Generic;

public class CenterFPU : MonoBehaviour {

    /// <summary>
    /// If left unassigned, Awake finds it by name. HpAndItemUdateEffect, RaceRecord and
    /// FightSceneMainUI are all read from this object, so it must carry all three.
    /// </summary>
    public GameObject UIRoot;
    /// <summary>
    /// Read from UIRoot in Awake. It receives HP changes and gold and zuanshi gains, and holds the
    /// invincible flag.
    /// </summary>
    private HpAndItemUdateEffect hpAndItemUdateEffect;
    public SmoothFollow smoothFollow;
    public CameraFollow camerafollow;
    /// <summary>
    /// Read from UIRoot in Awake. Holds the run's counters (distance, damage dealt, kills,
    /// fragments, boss HP, gold), which scores and star levels are computed from.
    /// </summary>
    private RaceRecord racecount;
    private FightSceneMainUI mainui;
    public CarControl playercontrol;
    [SerializeField]
    private Camera UIcamera;
    [SerializeField]
    private bool isSwerve;

    [SerializeField]
    private SkillRelease skillrelease; 
    /// <summary>
    /// Taken from this same GameObject in Awake, so a TrackMange must sit next to this component.
    /// Most clearing, spawning and pausing calls are forwarded to it.
    /// </summary>
    private TrackMange trackmange;

    [SerializeField]
    private int fragmentCount;
    [SerializeField]
    private bool IsSuipianModel;
    [SerializeField]
    private bool IsHaveFinaldistanceModel;
    [SerializeField]
    private bool IsScoreModel;
    [SerializeField]
    private bool IsBossKillModel;
    [SerializeField]
    private bool IsMonsterKillmodel;
    [SerializeField]
    private int Monsterkillnum;
    [SerializeField]
    private TaskTipUI tasktipui;
    [SerializeField]
    private GreenHandPanel_Track GreenhandPanel;
    /// <summary>
    /// Seconds left on the story timer. gametimeUpdate counts it down; GameTiemRecover resets it to
    /// 120.
    /// </summary>
    private float GameSucessTime=120f;

    /// <summary>
    /// Latch set by whichever end condition fires first (timer, score, kills, fragments, boss). It
    /// keeps the stop-spawn-and-clear sequence to one run per game.
    /// </summary>
    private bool EndCreate = false;

    private static CenterFPU instance ;
    /// <summary>
    /// Logs a line when called before any Awake has run, but still returns the null instance, so
    /// early callers must handle null.
    /// </summary>
    public static CenterFPU Getinstance
    {
        get
        {
            if (instance == null)
            {
                Debug.Log("CenterFPU is no init");
            }
            return CenterFPU.instance;
        }
    }
  
    public GameObject jinbi;
    public GameObject item3;
    public GameObject item4;

    public GameObject NormaleDeatheffect;
    public GameObject zuanshi;
    public int CurTrackIndex_player=0;

    /// <summary>
    /// GameStart sets this five seconds after Start. Until then Update does nothing, so neither the
    /// timer nor the combo countdowns run.
    /// </summary>
    private bool ISGameStart;
    /// <summary>
    /// Resolves every dependency before any Start runs. Inspector assignments take precedence over
    /// the lookups. Each Find path must match the scene hierarchy, because a missing object makes
    /// the chained GetComponent throw.
    /// </summary>
    void Awake()
    {
        if (UIRoot == null)
        {
            this.UIRoot = GameObject.Find("UI Root_Tracks");
        }
        hpAndItemUdateEffect= this.UIRoot.GetComponent<HpAndItemUdateEffect>();
        racecount = this.UIRoot.GetComponent<RaceRecord>();
        mainui = this.UIRoot.GetComponent<FightSceneMainUI>();
        // Set after the UI components are read. The last CenterFPU to wake becomes the instance.
        instance = this;
        trackmange = this.GetComponent<TrackMange>();
        if (camerafollow == null)
        {
            // Camera.main needs a camera tagged MainCamera in the scene.
            camerafollow = Camera.main.GetComponent<CameraFollow>();
        }
        if (skillrelease == null)
        {
            skillrelease =GameObject.Find("UI Root_Tracks/Panel_popup/Skill").GetComponent<SkillRelease>();
        }
        if (tasktipui == null)
        {
            tasktipui =GameObject.Find("UI Root_Tracks/Panel_main/takstip").GetComponent<TaskTipUI>();
        }
        if (UIcamera == null)
        {
            UIcamera = GameObject.Find("UI Root_Tracks/Camera").GetComponent<Camera>();
        }
    }

	// Use this for initialization
	void Start () {
        // The player is looked up at Start rather than Awake, and this replaces any Inspector
        // value.
        playercontrol = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>();
        Player t=Player.GetInstance();
        // Story tracks clear every goal flag, then set one by storymodeldatas[curtrackid].type: 1
        // score, 2 fragments, 3 monster kills, 4 boss. Any other type leaves only the timer goal.
        if (t.GameModel == "StoryModel")
        {
            IsBossKillModel= false;
            IsSuipianModel= false;
            IsMonsterKillmodel= false;
            IsScoreModel= false;

            IsHaveFinaldistanceModel = true;
           
            
            if (t.storymodeldatas[t.curtrackid].type == 1)
            {
                IsScoreModel = true;
            }
            else if (t.storymodeldatas[t.curtrackid].type == 2)
            {
                IsSuipianModel = true;
                // For fragment and kill goals, Starlevel3num is also the count that ends the run
                // early. For example, Starlevel3num 30 on a type 3 track makes the 30th kill
                // finish it.
                fragmentCount = t.storymodeldatas[t.curtrackid].Starlevel3num;
            }
            else if (t.storymodeldatas[t.curtrackid].type == 3)
            {
                IsMonsterKillmodel = true;
                Monsterkillnum = t.storymodeldatas[t.curtrackid].Starlevel3num;
            }
            else if (t.storymodeldatas[t.curtrackid].type == 4)
            {
                IsBossKillModel = true;
            }

            // The tip panel gets a mode code matching the track type. Every goal except the boss
            // also passes its three-star target as the single argument.
            if (IsScoreModel)
            {
                tasktipui.init(1, new object[] { t.storymodeldatas[t.curtrackid].Starlevel3num });
            }
            else if (IsMonsterKillmodel)
            {
                tasktipui.init(3, new object[] { t.storymodeldatas[t.curtrackid].Starlevel3num });
            }
            else if (IsBossKillModel)
            {
                tasktipui.init(4, new object[] { });
            }
            else if (IsSuipianModel)
            {
                tasktipui.init(2, new object[] { t.storymodeldatas[t.curtrackid].Starlevel3num });
            }
        }
        else
        {
            // Non-story modes get code -1 and no goal flag, so the timer never ends the run and
            // GetStarLevel returns 0.
            tasktipui.init(-1, new object[] { });
            IsBossKillModel = false;
            IsHaveFinaldistanceModel = false;
            IsSuipianModel = false;
            IsMonsterKillmodel = false;
            IsScoreModel = false;
        }
        // Invoke runs on scaled time, so a timeScale of 0 holds back GameStart.
        Invoke("GameStart", 5f);
	}

    private void GameStart()
    {
        ISGameStart = true;
    }

    /// <summary>
    /// Set once the end sequence begins (jiesuan(bool), greenHandJiesuan or the GreenhandPanel
    /// branch of gametimeUpdate). While set, BeATK ignores damage and the timer label stops
    /// refreshing.
    /// </summary>
    private bool isjiesuan;
    [HideInInspector]
    public bool ISGameStopBtn = false;
    /// <summary>
    /// Applies damage through HPUpdate unless isjiesuan is set. It returns true either way, so
    /// callers cannot tell whether damage landed.
    /// </summary>
    public bool BeATK(int hurt)
    {
        if (!isjiesuan)
        {
            hpAndItemUdateEffect.HPUpdate(hurt, false);
        }

        return true;
    }

    public bool Isinvincible()
    {
        return hpAndItemUdateEffect.invincible;
    }

    public void CameraShake_Obscale()
    {
        smoothFollow.ShakeStart_obstacle();
    }
    public void CameraShakeStop_Obscale()
    {
        smoothFollow.ShakeStop_obstacle();
    }
    public void CameraShake()
    {
        smoothFollow.StartShake();
    }
    /// <summary>
    /// Shares HPUpdate with BeATK. The two differ only in the flag: true here, false there.
    /// </summary>
    public void HPAdd(int num)
    {
        hpAndItemUdateEffect.HPUpdate(num, true);
    }
    /// <summary>
    /// Stores the player's HP on racecount. The boss branch of jiesuan() later passes
    /// racecount.PlayerHp to openui.
    /// </summary>
    public void HpUpdate(float hp)
    {
        racecount.PlayerHp = hp;
    }

    public void Playerrecover()
    {
        playercontrol.Recover();
    }
    /// <summary>
    /// Only types 3 and 4 reach the UI; any other type is ignored.
    /// </summary>
    public void itemAdd(int type, int num)
    {
        if (type == 3)
        {
            mainui.Item3Add(num);
        }
        else if (type == 4)
        {
            mainui.Item4Add(num);
        }
    }

    /// <summary>
    /// Combo state. ComboTimetemp holds game-time seconds until the count resets; ComboTSHideTime
    /// holds seconds until ComboTsHide is called.
    /// </summary>
    private int combocount = 0;
    private float ComboTimetemp = 0;
    private float ComboTSHideTime = 0;
    /// <summary>
    /// Keeps the new-best notice in traveldistanceUpdate to at most one per run.
    /// </summary>
    private bool ScoreNewIsShow;
    void Update()
    {
        if (ISGameStart)
        {
            if (Player.GetInstance().GameModel == "StoryModel")
            {
                gametimeUpdate();
            }

            // ComboTimetemp shrinks by Time.deltaTime, which is 0 while timeScale is 0.
            // ComboTSHideTime shrinks by RealTime.deltaTime instead.
            ComboTimetemp -= Time.deltaTime;

            ComboTSHideTime -= RealTime.deltaTime; 

            // With no ComboStart for 3 seconds, the count drops to 0 and the timer rearms at 3.
            // ComboHide is therefore repeated every 3 seconds while idle.
            if (ComboTimetemp <= 0)
            {
                combocount = 0;
                ComboTimetemp = 3;
                mainui.ComboHide();
            }

            // ComboStart sets this to 0.1, so ComboTsHide follows about 0.1 s after a hit. After
            // that it repeats every 4 seconds.
            if (ComboTSHideTime <= 0)
            {
                ComboTSHideTime = 4;
                mainui.ComboTsHide();
            }

        }
    }

    /// <summary>
    /// Each hit within 3 seconds of the last extends the combo. For example, hits at 0 s, 2 s and 4
    /// s show 1, 2 and 3. A hit at 7.5 s shows 1 again, because Update reset the count at 7 s.
    /// </summary>
    public void ComboStart()
    {
        ComboTimetemp = 3;
        ComboTSHideTime = 0.1f ;
        combocount++;
        mainui.ComboShow(combocount);
    }
    /// <summary>
    /// Counts GameSucessTime down by scaled time each frame. The label shows the truncated seconds,
    /// so 57.8 shows 57.
    /// </summary>
    public void gametimeUpdate()
    {
        GameSucessTime -= Time.deltaTime;
        if (Player.GetInstance().GameModel == "StoryModel")
        {
            if (isjiesuan == false)
            {
                mainui.GameTimeShow((int)GameSucessTime);
            }
            else
            {
                // Once isjiesuan is set, GameTimeScaleRecover is called every frame instead of
                // refreshing the label.
                mainui.GameTimeScaleRecover();
            }
        }
        // Both nested conditions must hold: the timer goal is on and time has run out. EndCreate
        // then keeps this to one pass.
        if(IsHaveFinaldistanceModel==true)
        if (GameSucessTime <= 0&&EndCreate==false)
        {
            // On track 4, while IsBossKillTishi and ISGreenHand_bossFrist are both false, time-out
            // hands over to GreenhandPanel.Resure. The track is not cleared here, but isjiesuan
            // stops further damage.
            if (Player.GetInstance().curtrackid == 4 && Player.GetInstance().IsBossKillTishi == false
                && Player.GetInstance().ISGreenHand_bossFrist == false)
            {
                GreenhandPanel.Resure();        //新手引导
                EndCreate = true;
                isjiesuan = true;

            }
            else
            {
                // Ordinary time-out: stop creating track content, clear Zidan, enemies and
                // obstacles, show the time tip and stop the player.
                EndCreate = true;
                trackmange.StartCreateEnd = true;
                trackmange.IsGameFinish = true;
                ZidanClear();
                EnemyDeath();
                trackmange.ObscaleClear();
                mainui.TimeTipshow();
                mainui.GameJieSu();
                playercontrol.GameOver();
            }
        }


    }

    /// <summary>
    /// The score always comes from Player.scoreGet of damage dealt and distance, so hurtoutUpdate
    /// must have kept racecount._hurtout current.
    /// </summary>
    public void traveldistanceUpdate(int distance)
    {
        racecount._traveldistance = distance;
        Player t = Player.GetInstance();
        if (IsScoreModel == false)
        {
            int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
            mainui.ScoreShow(score);
            // The notice fires once, when the score first exceeds the stored best for the mode:
            // tiaozhanmoshiscore in ChallengeModel, wujinmoshiscore in every other non-score mode.
            // A stored best of 0 never triggers it.
            if (t.GameModel == "ChallengeModel")
            {
                if (score > t.tiaozhanmoshiscore && ScoreNewIsShow == false && t.tiaozhanmoshiscore != 0)
                {
                    mainui.TA_ScoreShow();
                    ScoreNewIsShow = true;
                }
            }
            else
            {
                if (score > t.wujinmoshiscore && ScoreNewIsShow == false && t.wujinmoshiscore != 0)
                {
                    mainui.TA_ScoreShow();
                    ScoreNewIsShow = true;
                }
            }
        }
        else
        {
            // In score mode the main score label is not updated. The tip panel gets the score only
            // while IsGreenHandTishi is set, and reaching Starlevel3num ends the run with the
            // success tip.
            int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);

            if (Player.GetInstance().IsGreenHandTishi)
            {
                tasktipui.scoreupdate(score);
            }

            if (score >= t.storymodeldatas[t.curtrackid].Starlevel3num && EndCreate == false)
            {
                EndCreate = true;
                trackmange.StartCreateEnd = true;
                trackmange.IsGameFinish = true;
                ZidanClear();
                EnemyDeath();
                trackmange.ObscaleClear();
                mainui.SucessTipShow();
                mainui.GameJieSu();
                playercontrol.GameOver();
            }
        }
    }



    /// <summary>
    /// Falls back to the same Find path as Awake when skillrelease is still null.
    /// </summary>
    public void SkillFabSet(GameObject g)
    {
        if (skillrelease == null)
        {
            skillrelease = GameObject.Find("UI Root_Tracks/Panel_popup/Skill").GetComponent<SkillRelease>();

        }
        skillrelease.skillprefab = g;
        
        
    }

    #region æ磁伨敲?
    
    /// <summary>
    /// Moves a world position into the UI camera's space: world to screen through Camera.main, then
    /// screen to world through UIcamera. z is zeroed so the effect lies on the UI plane.
    /// </summary>
    public void goldgetUpdate(int gold, Vector3 p)
    {
        racecount._goldget += gold;
        p = Camera.main.WorldToScreenPoint(p);
        p = UIcamera.ScreenToWorldPoint(p);
        p.z = 0;
        hpAndItemUdateEffect.GoldAdd(gold, p);
    }

    void GoldGetSave()
    {
        Player.GetInstance().goldSave();
    }
    /// <summary>
    /// Unlike the positional overload, this one does not add to racecount._goldget.
    /// </summary>
    public void goldgetUpdate( int gold)
    {
        hpAndItemUdateEffect.GoldAdd(gold);
    }

    /// <summary>
    /// Same conversion as goldgetUpdate(int, Vector3), but nothing is added to racecount.
    /// </summary>
    public void zuanshigetUpdate(int zuanshi, Vector3 p)
    {
        p = Camera.main.WorldToScreenPoint(p);
        p=UIcamera.ScreenToWorldPoint(p);
        p.z = 0; 
        hpAndItemUdateEffect.ZuanshiAdd(zuanshi, p);
    }
    #endregion

    public void hurtoutUpdate(int hurt)
    {
        racecount._hurtout += hurt;
    }
    
    /// <summary>
    /// hud is a fraction of boss HP. The tip panel gets a truncated percent, so 0.456 becomes 45.
    /// </summary>
    public void BossHudUpdate(float hud)
    {
        racecount.BossHud = hud;

        if (IsBossKillModel == true)
        {
            tasktipui.bosshudupdate((int)(hud * 100));
        }
    }

    /// <summary>
    /// Sets timeScale to 0 before showing either GreenhandPanel.Resure on track 4 or the resurgence
    /// UI. Nothing here restores timeScale.
    /// </summary>
    public void ResurgenceUiShow()
    {
        Time.timeScale = 0f;
        Player t = Player.GetInstance();
        if (t.curtrackid == 4 && t.IsBossKillTishi == false)
        {
            GreenhandPanel.Resure();
        }
        else
        {
            mainui.ResurgenceUIShow();
        }
    }

    /// <summary>
    /// Opens mainui.openui for the current mode and records the outcome. It is reached through
    /// Invoke or the ShowLiBao chain started by jiesuan(bool). Each array starts with a success
    /// flag and a mode name, followed by the mode's figure and star count.
    /// </summary>
    void jiesuan()
    {
        Player t = Player.GetInstance();
        // GreenHandOperation(4) runs when IsSuipianTishi is false and curmaxlevel is 2, whatever
        // the mode.
        if (!t.IsSuipianTishi && t.curmaxlevel == 2)
        {
            t.GreenHandOperation(4);
        }

        int StarLevel = GetStarLevel();
        
        // Unlimited runs always open with success and 3 stars and record the score. Every third
        // success resets SucessCount and calls ChouJiangFreeUpdate while ChouJiangCount is below
        // 8. For example, SucessCount 2 becomes 3 and then returns to 0.
        if (t.GameModel == "UnlimitedModel")
        {
            int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
            mainui.openui(new object[] { true, "UnlimitedModel", racecount._gametime,3 });
            Player.GetInstance().BossKillNumUpdate(racecount._bosskillnum);
            t.wujinmoshirecord(score);
            t.SucessCount++;
            if(t.SucessCount>=3&&t.ChouJiangCount<8)
            {
                t.SucessCount = 0;
                t.CheckAwardGet_ChouJiang = false;
                t.ChouJiangFreeUpdate();
            }
            CloseShow();
        }
        else if (t.GameModel == "ChallengeModel")
        {
            int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
            mainui.openui(new object[] { true, "ChallengeModel", racecount._hurtout,3 });

            // A boss kill is counted only if the stored boss HP fraction has reached 0 or below.
            if (racecount.BossHud <= 0)
            {
                Player.GetInstance().BossKillNumUpdate(1);
            }
            
            t.tiaozhanmoshirecord(score);
            CloseShow();
        }
        else if (IsBossKillModel == true)
        {
            // A story goal with 0 stars opens the failure variant and skips StoryModeltiaozhan_Add
            // and CloseShow. A 3-star boss run also adds one boss kill.
            if (StarLevel <= 0)
            {
                mainui.openui(new object[] { false, "BossKillModel", racecount._gametime });
            }
            else
            {
                mainui.openui(new object[] { true, "BossKillModel", racecount.PlayerHp, StarLevel});
                Player.GetInstance().StoryModeltiaozhan_Add();
                if(StarLevel>=3)
                {
                    Player.GetInstance().BossKillNumUpdate(1);
                }
                if (t.curtrackid == 4 && t.IsBossKillTishi == false)
                {
                    t.GreenHandOperation(6);
                }
                CloseShow();
            }

            // Runs for boss tracks whether or not stars were earned.
            t.AttributeUpdate();
        }
        else if (IsScoreModel == true)
        {
            if (StarLevel <= 0)
            {
                mainui.openui(new object[] { false, "GameTimemodel", racecount._gametime });
            }
            else
            {
                mainui.openui(new object[] { true, "GameTimemodel", racecount._gametime, StarLevel});
                Player.GetInstance().StoryModeltiaozhan_Add();

                CloseShow();
            }
        }
        else if (IsMonsterKillmodel == true)
        {
            if (StarLevel <= 0)
            {
                // string.Empty fills the star slot, so the target stays at the same array index as
                // in the success variant.
                mainui.openui(new object[] { false, "MonsterKillmodel", racecount._monsterkill, string.Empty, t.storymodeldatas[t.curtrackid].Starlevel3num });
            }
            else
            {
                mainui.openui(new object[] { true, "MonsterKillmodel", racecount._monsterkill, StarLevel, t.storymodeldatas[t.curtrackid].Starlevel3num});
                Player.GetInstance().StoryModeltiaozhan_Add();
                Player.GetInstance().MonsterKillNumUpdate(racecount._monsterkill);
                CloseShow();
            }
        }
        else if (IsSuipianModel == true)
        {
            if (StarLevel <= 0)
            {
                mainui.openui(new object[] { false, "SuipianModel", racecount._fragmentget });
            }
            else
            {
                mainui.openui(new object[] { true, "SuipianModel", racecount._fragmentget, StarLevel });
                Player.GetInstance().StoryModeltiaozhan_Add();
                CloseShow();
            }
        }
    }

    /// <summary>
    /// Passes an id string to the Android activity's finishlevel method: the track id in
    /// StoryModel, 33 in UnlimitedModel, 34 in ChallengeModel, and null in any other mode. The
    /// using blocks release both JNI references after the call.
    /// </summary>
    void CloseShow()
    {
        string curtrackid=null;
        if (Player.GetInstance().GameModel == "StoryModel")
        {
                curtrackid =Player.GetInstance().curtrackid.ToString();
        }
        else if (Player.GetInstance().GameModel == "UnlimitedModel")
        {
            curtrackid = 33.ToString();
        }
        else if (Player.GetInstance().GameModel == "ChallengeModel")
        {
            curtrackid = 34.ToString();
        }
   
        using (AndroidJavaClass playerActivityContext_cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject activity = playerActivityContext_cls.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                activity.Call("finishlevel", new object[] { curtrackid });
            }
        }
    }

    /// <summary>
    /// One-shot guard. The first jiesuan(bool) call clears it, so later calls only save gold and
    /// call Recover.
    /// </summary>
    bool canshowjiesuan = true;
    /// <summary>
    /// Entry point for ending a run. GoldGetSave and Recover run on every call; the rest runs once.
    /// invincible is set so no damage lands while the end UI shows.
    /// </summary>
    public void jiesuan(bool iswin)
    {
        GoldGetSave();
        playercontrol.Recover();
        if (canshowjiesuan)
        {
            canshowjiesuan = !canshowjiesuan;
            mainui.HideBossTip();
            trackmange.IsStartJiesuan = true;
            isjiesuan = true;
            trackmange.IsGameFinish = true;
            ZidanClear();
            EnemyDeath();
            trackmange.ObscaleClear();
            mainui.GameJieSu();
            bosstiphide();
            hpAndItemUdateEffect.invincible = true;
            Player t = Player.GetInstance();
            if (iswin == false)
            {
                // On a loss, Unlimited and Challenge record the score, clear the track and restore
                // timeScale 1 before starting the ShowLiBao chain. Story goals open the failure
                // variant and leave timeScale at 0.
                Time.timeScale = 0f;
                if (Player.GetInstance().GameModel == "UnlimitedModel")
                {
                    LiBaoCenter.Getinstance.ShowLiBao(21);
                    LiBaoCenter.Getinstance.voiddel = tanchuan_free1;
                    // A count of 2 takes the chain through all three steps: tanchuan_free1 (2 to
                    // 1), tanchuan_free2 (1 to 0), then tanchuanfree3 (0 to -1) and finally
                    // tanchuanbuyjuge.
                    tanchuancount = 2;
                    int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
                    Player.GetInstance().wujinmoshirecord(score);
                    Player.GetInstance().UnlimitedModeltiaozhan_Add();
                    trackmange.IsGameFinish = true;
                    ZidanClear();
                    EnemyDeath();
                    trackmange.ObscaleClear();
                    mainui.GameJieSu();
                    Time.timeScale = 1f;
                }
                else if (Player.GetInstance().GameModel == "ChallengeModel")
                {
                    int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
                    Player.GetInstance().tiaozhanmoshirecord(score);

                    Player.GetInstance().ChallengeModeltiaozhan_Add();
                    trackmange.IsGameFinish = true;
                    ZidanClear();
                    EnemyDeath();
                    trackmange.ObscaleClear();
                    mainui.GameJieSu();
                    Time.timeScale = 1f;
                    
                    LiBaoCenter.Getinstance.ShowLiBao(21);
                    LiBaoCenter.Getinstance.voiddel = tanchuan_free1;
                    tanchuancount = 2;
                }
                else if (IsBossKillModel == true)
                {
                    mainui.openui(new object[] { false, "BossKillModel", racecount._gametime });
                }
                else if (IsScoreModel == true)
                {
                    mainui.openui(new object[] { false, "GameTimemodel", racecount._gametime });
                }
                else if (IsMonsterKillmodel == true)
                {
                    mainui.openui(new object[] { false, "MonsterKillmodel", racecount._monsterkill, string.Empty, 0 });
                }
                else if (IsSuipianModel == true)
                {
                    mainui.openui(new object[] { false, "SuipianModel", racecount._fragmentget });
                }
            }
            else
            {
                // Win. Track spawning pauses while smoothFollow turns the camera; GetStarLevel is
                // read after clearing.
                StartJieSuanRoation();
                trackmange.ObscaleClear();
                trackmange.ZidanClear();
                int StarLevel = GetStarLevel();

                // The chain starts for story tracks with at least one star and for any non-story
                // mode, unless curtrackid is a multiple of 4. Those cases, and starless story
                // wins, go to jiesuan() after 1 second.
                if (StarLevel > 0 || t.GameModel != "StoryModel")
                {

                    if (t.curtrackid % 4 != 0)
                    {
                        LiBaoCenter.Getinstance.ShowLiBao(21);
                        LiBaoCenter.Getinstance.voiddel = tanchuan_free1;
                        // Stars set the chain length. One star gives 0, so tanchuan_free1 drops it
                        // to -1 and goes straight to tanchuanbuyjuge. Three stars give 2, so all
                        // three steps run. Non-story modes have StarLevel 0, giving -1 and a
                        // single step.
                        tanchuancount = StarLevel - 1;
                    }
                    else
                    {
                        // Invoke by name reaches the parameterless jiesuan(), since Invoke calls
                        // methods without arguments.
                        Invoke("jiesuan", 1f);
                    }
                }
                else
                {
                    Invoke("jiesuan", 1f);
                }
            }
        }
    }

    int tanchuancount = 0;
    /// <summary>
    /// First chain step: adds 3 through shuijinadd, then either shows ShowLiBao(18) or moves on to
    /// tanchuanbuyjuge.
    /// </summary>
    void tanchuan_free1()
    {
        Player.GetInstance().shuijinadd(3);
        tanchuancount--;
        if (tanchuancount >= 0)
        {
            LiBaoCenter.Getinstance.ShowLiBao(18);
            // voiddel is swapped to tanchuan_free2 0.1 s later by tanchuan_free1_1, not inside
            // this callback. Invoke uses scaled time, so the swap needs timeScale above 0.
            Invoke("tanchuan_free1_1", 0.1f);
        }
        else
        {
            tanchuanbuyjuge();
        }
    }
    void tanchuan_free1_1()
    {
        LiBaoCenter.Getinstance.voiddel = tanchuan_free2;
    }
    /// <summary>
    /// Second step: 100 gold, then ShowLiBao(19) with tanchuanfree3 installed 0.1 s later, or
    /// tanchuanbuyjuge when the count is spent.
    /// </summary>
    void tanchuan_free2()
    {
        hpAndItemUdateEffect.GoldAdd(100);
        tanchuancount--;
        if (tanchuancount >= 0)
        {
            LiBaoCenter.Getinstance.ShowLiBao(19);
            Invoke("tanchuanfree2_1", 0.1f);
        }
        else
        {
            tanchuanbuyjuge();
        }
    }
    void tanchuanfree2_1()
    {
        LiBaoCenter.Getinstance.voiddel = tanchuanfree3;
    }
    /// <summary>
    /// Last step: 200 gold. Both branches end in tanchuanbuyjuge.
    /// </summary>
    void tanchuanfree3()
    {
         hpAndItemUdateEffect.GoldAdd(200);
        tanchuancount--;
        if (tanchuancount >= 0)
        {
            LogWrite.Log("error");
            tanchuanbuyjuge();
        }
        else
        {
            tanchuanbuyjuge();
        }
        }
    /// <summary>
    /// Installs tanchuan1_1, so the next voiddel call from LiBaoCenter runs jiesuan().
    /// </summary>
    void tanchuan1()
    {
        LiBaoCenter.Getinstance.voiddel = tanchuan1_1;
    }
    void tanchuan1_1()
    {
        jiesuan();
    }
    /// <summary>
    /// Decides whether one more ShowLiBao comes before jiesuan(). Story tracks up to 2 check
    /// sdk_drop_A; all others check sdk_drop_B, each compared with the string "true". For example,
    /// story track 7 with sdk_drop_B "true" has 7 % 4 = 3 and gets ShowLiBao(13); track 2 with
    /// sdk_drop_A "true" gets 14.
    /// </summary>
    void tanchuanbuyjuge()
    {
        Player t = Player.GetInstance();

        if (t.curtrackid <= 2 && t.GameModel == "StoryModel")
        {
            if (t.sdk_drop_A == "true")
            {
                if (t.curtrackid % 4 == 1)
                {
                    LiBaoCenter.Getinstance.ShowLiBao(14);
                    Invoke("tanchuan1", 0.1f);
                }
                else if (t.curtrackid % 4 == 2)
                {
                    LiBaoCenter.Getinstance.ShowLiBao(14);
                    Invoke("tanchuan1", 0.1f);
                }
                else
                {
                    jiesuan();
                }
            }
            else
            {
                jiesuan();
            }
        }
        else
        {
            if (t.sdk_drop_B == "true")
            {
                if (t.GameModel != "StoryModel")
                {
                    LiBaoCenter.Getinstance.ShowLiBao(14);
                    Invoke("tanchuan1", 0.1f);
                }
                else if (t.curtrackid % 4 == 1)
                {
                    LiBaoCenter.Getinstance.ShowLiBao(14);
                    Invoke("tanchuan1", 0.1f);
                }
                else if (t.curtrackid % 4 == 2)
                {
                    LiBaoCenter.Getinstance.ShowLiBao(14);
                    Invoke("tanchuan1", 0.1f);
                }
                else if (t.curtrackid % 4 == 3)
                {
                    LiBaoCenter.Getinstance.ShowLiBao(13);
                    Invoke("tanchuan1", 0.1f);
                }
                else
                {
                    jiesuan();
                }
            }
            else
            {
                jiesuan();
            }
        }
    }

    /// <summary>
    /// Sets curtrackid to 1 and marks the run as ending. It starts the StartJieSuanRoation camera
    /// turn, and greenHandJiesuan1 follows one second later.
    /// </summary>
    public void greenHandJiesuan()
    {
        trackmange.IsStartJiesuan = true;
        isjiesuan = true; 
        Player.GetInstance().curtrackid=1;
        StartJieSuanRoation();
        Invoke("greenHandJiesuan1", 1);
    }

    void greenHandJiesuan1()
    {
        // timeScale is restored first, because the following steps are driven by Invoke, which
        // runs on scaled time.
        Time.timeScale = 1f;
        Player.GetInstance().guangkaireocrd(3);
        Player.GetInstance().guankaijiesuo();
        Player.GetInstance().StoryModeltiaozhan_Add();
        Player.GetInstance().GreenHandOperation(1);
        
        Invoke("greenHandlibaoshow", 1f);

    }
    void greenHandlibaoshow()
    {
        LiBaoCenter.Getinstance.ShowLiBao(18);
        // Uses += rather than =, so libao18 is added to whatever voiddel already holds instead of
        // replacing it.
        LiBaoCenter.Getinstance.voiddel += libao18;
    }

    /// <summary>
    /// Chain of this path: 100 gold and ShowLiBao(19), then libao19 with 200 gold, then
    /// ShowLiBao(14) when sdk_drop_A is "true", or straight to GreenEnd.
    /// </summary>
    void libao18()
    {
        hpAndItemUdateEffect.GoldAdd(100);
        LiBaoCenter.Getinstance.ShowLiBao(19);
        Invoke("libao18_1", 0.1f);
    }
    void libao18_1()
    {
        LiBaoCenter.Getinstance.voiddel += libao19;
    }

    void libao19()
    {
        hpAndItemUdateEffect.GoldAdd(200);
        if (Player.GetInstance().sdk_drop_A == "true")
        {
            LiBaoCenter.Getinstance.ShowLiBao(14);
            Invoke("libao19_1", 0.1f);
        }
        else
        {
            Invoke("GreenEnd", 0.1f);
        }
    }
    void libao19_1()
    {
        LiBaoCenter.Getinstance.voiddel += GreenEnd;
    }
    /// <summary>
    /// Calls mainui.loadingpanel.Startloading with "MainUI".
    /// </summary>
    void GreenEnd()
    {
     mainui.loadingpanel.Startloading("MainUI");
    }

 

    /// <summary>
    /// Returns 0 to 3 by comparing the goal's measure with the track's three thresholds, from 3
    /// down. For example, kill thresholds 10, 20 and 30 with 25 kills give 2. Score, kills and
    /// fragments must reach a threshold; the boss check passes at or below it. Unlimited, Challenge
    /// and story tracks without a goal give 0.
    /// </summary>
    int GetStarLevel()
    {
        // Computed before the mode checks but read only by the score branch.
        int score = Player.GetInstance().scoreGet(racecount._hurtout, racecount._traveldistance);
        if (Player.GetInstance().GameModel == "UnlimitedModel")
        {
            return 0;
        }
        if (Player.GetInstance().GameModel == "ChallengeModel")
        {
            return 0;
        }
        if (IsBossKillModel == true)
        {
            
            Player t=Player.GetInstance();
            // In the boss stage each threshold is the boss's remaining HP in percent (BossHud*100).
            if(t.storymodeldatas[t.curtrackid].Starlevel3num>=racecount.BossHud*100)
            {
                return 3;
            }
            else if(t.storymodeldatas[t.curtrackid].Starlevel2num>=racecount.BossHud*100)
            {
                return 2;
            }
            else if(t.storymodeldatas[t.curtrackid].Starlevel1num>=racecount.BossHud*100)
            {
                return 1;
            }
            return 0;


        }
        else if (IsScoreModel == true)
        {
            Player t = Player.GetInstance();
            if (score >= t.storymodeldatas[t.curtrackid].Starlevel3num)
            {
                return 3;
            }
            else if (score >= t.storymodeldatas[t.curtrackid].Starlevel2num)
            {
                return 2;
            }
            else if (score >= t.storymodeldatas[t.curtrackid].Starlevel1num)
            {
                return 1;
            }
            return 0;
        }
        else if (IsMonsterKillmodel == true)
        {
            Player t = Player.GetInstance();
            if (racecount._monsterkill >= t.storymodeldatas[t.curtrackid].Starlevel3num)
            {
                return 3;
            }
            else if (racecount._monsterkill >= t.storymodeldatas[t.curtrackid].Starlevel2num)
            {
                return 2;
            }
            else if (racecount._monsterkill >= t.storymodeldatas[t.curtrackid].Starlevel1num)
            {
                return 1;
            }
            return 0;
        }
        else if (IsSuipianModel == true)
        {
            Player t = Player.GetInstance();
            if (racecount._fragmentget >= t.storymodeldatas[t.curtrackid].Starlevel3num)
            {
                return 3;
            }
            else if (racecount._fragmentget >= t.storymodeldatas[t.curtrackid].Starlevel2num)
            {
                return 2;
            }
            else if (racecount._fragmentget >= t.storymodeldatas[t.curtrackid].Starlevel1num)
            {
                return 1;
            }
            return 0;
        }
        else
        {
            return 0;
        }
    }
    public int GetGametime()
    {
        return racecount._gametime;
    }
    /// <summary>
    /// Resets the timer to 120 seconds however much had run.
    /// </summary>
    public void GameTiemRecover()
    {
        GameSucessTime = 120;
    }

    /// <summary>
    /// Adds to the kill count in every mode. Only kill tracks compare it with Monsterkillnum and
    /// refresh the tip. Reaching the target ends the run once, through EndCreate.
    /// </summary>
    public void monsterkillUpdate(int num, int id)
    {
        racecount._monsterkill += num;
        if (IsMonsterKillmodel == true)
        {
            if (racecount._monsterkill >= Monsterkillnum && EndCreate == false)
            {
                EndCreate = true;
                trackmange.StartCreateEnd = true;
                trackmange.IsGameFinish = true;
                ZidanClear();
                EnemyDeath();
                trackmange.ObscaleClear();
                mainui.SucessTipShow();
                playercontrol.GameOver();
                mainui.GameJieSu();
            }
        }
        if (IsMonsterKillmodel == true)
        {
            tasktipui.monsterkillnumupdate(racecount._monsterkill);
        }

    }

    /// <summary>
    /// Same pattern for fragments. For example, with fragmentCount 12, the fragment that brings the
    /// total to 12 or more ends the run, unless another goal already set EndCreate.
    /// </summary>
    public void fragmentnumupdate(int num)
    {
        racecount._fragmentget += num;
        if (racecount._fragmentget >= fragmentCount && IsSuipianModel == true && EndCreate == false)
        {
            EndCreate = true;
            trackmange.StartCreateEnd = true;
            trackmange.IsGameFinish = true;
            ZidanClear();
            EnemyDeath();
            trackmange.ObscaleClear();
            mainui.SucessTipShow();
            playercontrol.GameOver();
            mainui.GameJieSu();

        }
        if (IsSuipianModel == true)
        {
            tasktipui.suipianupdate(racecount._fragmentget);
        }
    }

    /// <summary>
    /// While IsBossKillTishi is false in StoryModel, runs GreenHandOperation(6) and AttributeUpdate
    /// and calls GreenhandPanel.ShowTip1 a second later, whatever flag is. For boss tracks and
    /// ChallengeModel, a true flag then ends the run once.
    /// </summary>
    public void BosskillUpdate(bool flag)
    {
        if (Player.GetInstance().IsBossKillTishi == false && Player.GetInstance().GameModel == "StoryModel")
        {
            Player.GetInstance().GreenHandOperation(6);
            Player.GetInstance().AttributeUpdate();
            Invoke("GreenhandPanelShow", 1);
        }
        racecount._bosskill = flag;
        if (IsBossKillModel == true || Player.GetInstance().GameModel == "ChallengeModel")
        {
            if (flag == true && EndCreate == false)
            {
                EndCreate = true;
                trackmange.StartCreateEnd = true;
                trackmange.IsGameFinish = true;
                ZidanClear();
                EnemyDeath();
                ObscaleClear();
                if (IsBossKillModel == true)
                {
                    tasktipui.bosshudupdate(0);
                }
                mainui.SucessTipShow();
                playercontrol.GameOver();
                mainui.GameJieSu();

            }
        }
    }

    public void ObscaleClear()
    {
        trackmange.ObscaleClear();
    }
    void GreenhandPanelShow()
    {
        GreenhandPanel.ShowTip1();
    }

    /// <summary>
    /// In UnlimitedModel every boss kill calls StartCreateBoss and allows obstacles again.
    /// </summary>
    public void BossKillNumUpdate(int num)
    {
        racecount._bosskillnum += num;
        if (Player.GetInstance().GameModel == "UnlimitedModel")
        {
            trackmange.StartCreateBoss();
            Getinstance.CanCreateObstacle(true);
        }
    }

    public void enemyReduce(GameObject g)
    {
        trackmange.ReduceEnemy(g);
    }
    public void CanCreateObstacle(bool state)
    {
        trackmange.CanCreateZhangai = state;
    }

    /// <summary>
    /// Removes the object directly from trackmange.enemys instead of going through ReduceEnemy.
    /// </summary>
    public void enemyReduce_greenhand(GameObject g)
    {
        trackmange.enemys.Remove(g);
    }

    public void enemyAdd(GameObject g)
    {
        trackmange.enemys.Add(g);
    }

    public void BossAdd(GameObject g)
    {
        trackmange.curboss = g;
    }
    public bool CanAutoATK()
    {
        return trackmange.CanAutoATK();
    }
    public GameObject GetEnemyPoint()
    {
        return trackmange.GetEnemyPoint();
    }

    public void CreateHurtNum(Transform t, int num)
    {
       hpAndItemUdateEffect.createHurtLabel(t, num);
    }

    #region Center
    public void SwerveStateUpdate(bool flag)
    {
        isSwerve = flag;
    }

    public bool GetSwerveState()
    {
        return isSwerve;
    }
    #region TrackMange
    public void TrackReplace(Transform t, float length, string kind)
    {
        trackmange.TrackReplace(t, length, kind);
    }
    /// <summary>
    /// Pauses everything, runs Cameraswitch step 1 and clears Zidan. voiddel is called once and
    /// then cleared, so a callback set before the skill runs only on this call.
    /// </summary>
    public void StartFinalSkill()
    {
        GameStop(true);
        Cameraswitch(1);
        ZidanClear();
        if (voiddel != null)
        {
            voiddel();
            voiddel = null;
        }
        
    }

    public void SkilFinalAnimfinish()
    {
        Cameraswitch(3);
    }
    public Vector3 GetCenterEnemyPostion()
    {
        return Vector3.zero;
    }
    /// <summary>
    /// Bonuses stack on the raised value and each truncates. For example, 1000 becomes 1200 with
    /// item1xiaogouhave, then 1260 with ALLAttributeAdd.
    /// </summary>
    void StartFinalSkill1()
    {
        int skillHurt = Player.GetInstance().SkillHurt;
        if (Player.GetInstance().item1xiaogouhave)
        {
            skillHurt += (int)(skillHurt * 0.2f);
        }
        if (Player.GetInstance().ALLAttributeAdd)
        {
            skillHurt += (int)(skillHurt * 0.05f);
        }
        trackmange.EnemysAtk(skillHurt);
    }

    public void EnemyDeath()
    {
        trackmange.EnemyDeath();
    }

    public void ZidanClear()
    {
        trackmange.ZidanClear();
    }

    public void ZidanAdd(GameObject g)
    {
        trackmange.ZidanAdd(g);
    }

    public void ZidanReduce(GameObject g)
    {
        trackmange.ZidanReduce(g);
    }

    public void ObstacleAdd(GameObject g)
    {
        trackmange.ObscaleAdd(g);
    }

    private Transform SkillCamera;

    /// <summary>
    /// Steps of the final skill sequence, chosen by number. Case 5 recovers the player and camera,
    /// then calls case 6 to unpause through GameStop(false). Unlisted numbers do nothing.
    /// </summary>
    public void Cameraswitch(int type)
    {
        switch (type)
        {
            case 1:
                trackmange.ObscaleClear();
                playercontrol.StartMove();
                break;
            case 2:
                ZidanClear();
                SkillCamera = skillrelease.StartSkill();
                playercontrol.PostionInZero();
                break;
            case 3:
                skillrelease.SkillFinish();
                // Relies on the SkillCamera transform saved by case 2, so case 2 must have run
                // first.
                camerafollow.SeconCamerSwitch(SkillCamera);
                break;
            case 4:
                StartFinalSkill1();
                break;
            case 5:
                playercontrol.PostionRecover();
                playercontrol.Recover();
                trackmange.ObscaleClear();
                smoothFollow.SkillOver();
                Cameraswitch(6);
                mainui.SetBtnCanClick();
                break;
            case 6:
                GameStop(false);
                break;
            default:
                
                break;

        }
    }
    public delegate void vioddelegate();

    /// <summary>
    /// Single-shot callback that StartFinalSkill calls and then clears.
    /// </summary>
    public vioddelegate voiddel;

    /// <summary>
    /// Forwards the same pause state to both camera followers, the track and the player. Only the
    /// player also gets args, such as "stop" from bosstipShow.
    /// </summary>
    public void GameStop(bool state, params string[] args)
    {
        camerafollow.GameStopState(state);
        playercontrol.GameStopState(state, args);
        trackmange.GameStopState(state);
        smoothFollow.GameStopState(state);
    }

    public void CanShowSpeedLins(bool state)
    {
        playercontrol.CanShowSpeedline = state;
    }

    /// <summary>
    /// Pauses the track, then explicitly unpauses smoothFollow after StartRoation, so the camera
    /// follower keeps running while the player enters JieSuanState.
    /// </summary>
    void StartJieSuanRoation()
    {
        trackmange.GameStopState(true);
        smoothFollow.StartRoation();
        smoothFollow.GameStopState(false);
        playercontrol.JieSuanState(true);
        smoothFollow.ShakeStop_obstacle();
        CanShowSpeedLins(false);
    }

    public void wudihudunOpen()
    {
        playercontrol.wudihudunOpen();
    }
    public void wudihudunClose()
    {
        playercontrol.wudihudunClose();
    }
    #endregion
    #endregion

    /// <summary>
    /// Kills enemies from the last index down, which stays valid if Death removes entries from
    /// trackmange.enemys. Every enemy needs a MonsterLife component.
    /// </summary>
    public void bosstipShow()
    {
        ZidanClear();
        GameStop(true, "stop");
        mainui.ShowBossTip();
        for (int i = trackmange.enemys.Count-1; i >=0;i-- )
        {
            trackmange.enemys[i].GetComponent<MonsterLife>().Death();
        }
        smoothFollow.BossShow();
    }

    public void bosstiphide()
    {
        GameStop(false);
        mainui.HideBossTip();
    }

    public void bosstiphidenew()
    {
        mainui.HideBossTipnew();
    }

    public void LeftMove(float MoveScale)
    {
        smoothFollow.StartRoation(false, MoveScale);
    }

    public void RightMove(float MoveScale)
    {
        smoothFollow.StartRoation(true, MoveScale);
    }

    public void StopMove()
    {
        smoothFollow.StopRoation();
    }

    public void SetCurTrackHpPer(float hpper)
    {
        trackmange.CurMonsterHpAdd = hpper;
    }

    public void SetCurTrackAtkPer(float AtkPer)
    {
        trackmange.CurAtkPer = AtkPer;
    }

    public void SetSkillPostion(Vector3 p)
    {
        skillrelease.SetSkillPostion(p);
    }

    bool CanLibaoStart = true;
    /// <summary>
    /// One-shot: only the first call reaches trackmange.libaoStart.
    /// </summary>
    public void LibaoStart()
    {
        if (CanLibaoStart)
        {
            CanLibaoStart = false;
            trackmange.libaoStart();
        }
    }

    public bool GetSkill2Can()
    {
        return mainui.skill2can;
    }
    public void SetSkill2Can(bool flag)
    {
        mainui.skill2can = flag;
    }

    public void PlayerFollowStop()
    {
        playercontrol.FollowStopByHand();
    }

    public void CameraStartShake(float _ShakeTime)
    {
        smoothFollow.StartShake(_ShakeTime);
    }

    public void StopAutoLock()
    {
        playercontrol.StopAutoLock();
    }

    public bool IsAttackWudi()
    {
        return playercontrol.IsAttackWudi;
    }

    public GameObject ObstacleDestoryEffect1;
    public GameObject ObstacleDestoryEffect2;
    /// <summary>
    /// Queue of handed-out effects in hand-out order. Each entry is released by the
    /// ObstacleDestoryEffectDestory call scheduled with it.
    /// </summary>
    private List<GameObject> ObstacleDestoryEffecttemp = new List<GameObject>();

    /// <summary>
    /// Hands out the first inactive one of the two pooled effects. If both are active, it hands out
    /// a new copy of ObstacleDestoryEffect1. Callers must activate the object, or the same pooled
    /// effect can be handed out twice.
    /// </summary>
    public GameObject GetObstacleDestoryEffect()
    {
        if (!ObstacleDestoryEffect1.activeInHierarchy)
        {
            ObstacleDestoryEffecttemp.Add(ObstacleDestoryEffect1); 
            Invoke("ObstacleDestoryEffectDestory", 2);
            return ObstacleDestoryEffect1;
        }
        else if (!ObstacleDestoryEffect2.activeInHierarchy)
        {
            ObstacleDestoryEffecttemp.Add(ObstacleDestoryEffect2);
            Invoke("ObstacleDestoryEffectDestory", 2);
            return ObstacleDestoryEffect2;
        }
        else
        {
            GameObject effect = Instantiate(ObstacleDestoryEffect1);
            // The copy starts inactive, matching the state of a pooled effect when it is handed
            // out.
            effect.SetActive(false);
            ObstacleDestoryEffecttemp.Add(effect);
            Invoke("ObstacleDestoryEffectDestory", 2);
            return effect;
        }
    }

    /// <summary>
    /// Releases the oldest entry: pooled objects are deactivated and kept, copies are destroyed.
    /// Because every hand-out schedules the same 2 s delay, entries are released in the order they
    /// were handed out.
    /// </summary>
    void ObstacleDestoryEffectDestory()
    {
        if (ObstacleDestoryEffecttemp[0] == ObstacleDestoryEffect1 || ObstacleDestoryEffecttemp[0] == ObstacleDestoryEffect2)
        {
            ObstacleDestoryEffecttemp[0].SetActive(false);
            ObstacleDestoryEffecttemp.RemoveAt(0); 
        }
        else
        {
            Destroy(ObstacleDestoryEffecttemp[0]);
            ObstacleDestoryEffecttemp.RemoveAt(0);
        }
    }
}
