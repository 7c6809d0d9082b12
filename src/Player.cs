/// <summary>
/// Holds the player's game state as one Unity component that outlives scene loads: currencies,
/// three five-slot equipment pools, level star records, task lists and counters, daily date stamps
/// and purchase flags. The usual mutator pattern calls data.Load on the GameDataMange of the same
/// object, changes a public field together with the matching member of data.gameData, then calls
/// data.Save, so the two copies stay in step. Start allocates the arrays, copies saved state in
/// through LoadPlayer, turns the table loaders' rows into lookup lists in TxtDataInit and re-sorts
/// the pools. Half a second later it runs AttributeUpdate, which derives SkillHurt, MaxHP and Hurt
/// from the equipped items' levels. Item ids 1-9, 11-19 and 21-29 pick the chaoren, car and weapon
/// pools, whose table rows sit at id, id - 10 and id - 20. TaskSort rebuilds and reorders the three
/// task lists after finish marks and some counters change, and other scripts reach the object
/// through GetInstance.
/// </summary>
public class Player : UnityEngine.MonoBehaviour
{
public bool sdk_showKefu;
    [UnityEngine.HideInInspector]
    public bool canchoujiang;
    [UnityEngine.HideInInspector]
    public string imei;
    [UnityEngine.HideInInspector]
    public string imsi;
    [UnityEngine.HideInInspector]
    public string mac;
    [UnityEngine.HideInInspector]
    public string channelid;
    [UnityEngine.HideInInspector]
    public string verison;

    public bool Isstart;
    public bool IsStartScene;
	public AudioMange audiomange;
    /// <summary>
    /// Backing field for GetInstance, set in Awake; it points at the most recently awakened Player
    /// and stays null until one has awoken.
    /// </summary>
    static Player instance;
    /// <summary>
    /// Fetched in Start from the same GameObject; almost every method here goes through it, so
    /// nothing that touches data may run before Start has assigned it.
    /// </summary>
    GameDataMange data;
    public int chaorenid;//玩家当前装备的超人ID
    public int chaorenidtemp;
    public int carid;//玩家当前装备的座驾ID
    public int caridtemp;
    public int weaponid;//玩家当前装备的武器的ID
    public int weaponidtemp;
    public bool zuifeitaozhuantiyan;
    public bool IsBosskillyiyan;


    //玩家四种货币属性：金币、钻石、水晶、经验值
    public int gold;//数值
    /// <summary>
    /// Raised by zuanshiAdd and lowered only through Usezuanshi, which refuses the spend when the
    /// balance is short.
    /// </summary>
    public int zuanshi;
    /// <summary>
    /// Start allocates five slots per pool. A slot whose id is 0 or less counts as empty for
    /// getindexinplayeritems, and after chaorensort slot 0 holds the entry whose id equals
    /// chaorenid.
    /// </summary>
    public ItemData[] Playeritems_chaoren;//超人装备池（0到100）
    /// <summary>
    /// Same layout as the chaoren pool; carsort puts the entry matching carid in slot 0, and table
    /// rows for these ids are read at carDatas[id - 10].
    /// </summary>
    public ItemData[] Playeritems_car;//座驾装备池（10到110）
    /// <summary>
    /// Same layout again; weaponsort puts the entry matching weaponid first, and table rows are
    /// read at weapondatas[id - 20].
    /// </summary>
    public ItemData[] Playeritems_weapon;//武器装备池（20到120）
    public bool Musichave;//音乐设置

    public string GameModel;//玩家当前游戏模式，决定读取数据的方式
    public int curmaxlevel;//玩家当前的最大剧情关卡值
    /// <summary>
    /// Start allocates 32 entries, indexed by curtrackid - 1. guangkaireocrd only ever raises an
    /// entry and caps what it stores at 3.
    /// </summary>
    public int[] guankapassrecord;//关卡通关记录表，初值默认为0，代表还未打开,1代表打开但未通关,2+代表通关
    public int MaxHP;
    public int Hurt;
    public int SkillID;
    public int SkillHurt;
    /// <summary>
    /// The four item counts are capped at 99 by UseItemAdd; item3num and item4num are spent only
    /// after item3temp and item4temp run out.
    /// </summary>
    public int item1num;
    public int item2num;
    public int item3num;
    public int item4num;
    public bool item1xiaogouhave;//测试使用
    public bool item2xiaogouhave;//测试使用
    public int curselectitemtype;//当前需要赠送道具是的道具类型
    public int shuijin;//说明  此变量不再是经验购，现在是水晶

    //任务数据
    public int ChallengeModelCount;//玩家通过挑战模式的累计次数 4 -1 
    public int UnlimitedModelcount;//玩家通过无尽模式的累计次数  5 -1 
    public int StoryModelcount;//玩家通过剧情模式的累计次数 6 -1 
    public int equipintensifycount;//玩家装备强化的累计次数   7 -1 
    public int xingxinghave;//玩家拥有的所有星星的数量 3 -1 
    public int monsterkillcount;//击杀怪物的个数总和 8 -1 
    public int bosskillcount;//击杀BOSS个数总和   9 -1 
    /// <summary>
    /// TaskFinishJuge case 8 compares this counter with 1 rather than with the task's asknum, so
    /// one increment is enough.
    /// </summary>
    public int equipcount_20 ;//拥有的装备件数超过20件  10 - 1 
    /// <summary>
    /// Start allocates 17 slots. Task id n lives at index n - 1 (see finishtasksContain); -1 means
    /// not yet claimed, TaskSort writes 1 on a claim, and GuankatiaozhanCountClear_Day puts indices
    /// 4 to 6 back to -1.
    /// </summary>
    public int[] finishtasks;//完成成就任务数组 下标代表完成成就任务的ID 值代表是否完成 默认值为-1 

    /// <summary>
    /// Recomputed by TaskFinishAwardCountGet as the sum of the three Finishcount fields below.
    /// </summary>
    public int CurTaskAwardGetCount;//zhuangQi显示初领取的任务的总的数量

    // 0  新手任务
    // 1   每日任务
    // 2   成就任务
    public int[] Greenhandtasks;//新手任务id
    /// <summary>
    /// Start sizes these lists at 4 Greenhand, 3 Day and 4 Achievement slots, each holding a row
    /// index of taskdatas. LoadPlayer treats a negative DayTasks[0] as lists never built and
    /// schedules TaskInit.
    /// </summary>
    public int[] DayTasks;//每日任务id
    public int[] AchievementTasks;//成就任务id
    /// <summary>
    /// These three counts are zeroed and recounted by TaskFinishAwardCountGet: a task counts when
    /// it is not yet marked in finishtasks and TaskFinishJuge reports its target met.
    /// </summary>
    public int GreenhandtaskFinishcount;//可领取新手任务的数量
    public int DayTaskFinishcount;//可领取每日任务的数量
    public int AchievementFinishcount;//可领取成就任务的数量
    /// <summary>
    /// The three temp counters grow alongside the cumulative counters, feed TaskFinishJuge for the
    /// Day list, and are zeroed by GuankatiaozhanCountClear_Day while the cumulative ones keep
    /// growing.
    /// </summary>
    public int ChallengeModelCounttemp;//当日通过挑战模式的次数
    public int UnlimitedModelcounttemp;// 当日通过无尽模式的次数
    public int StoryModelcounttemp;// 当日 剧情模式的次数
    /// <summary>
    /// Date stamp written from the device clock by GuankatiaozhanCountClear_Day.
    /// </summary>
    public int lastyerar_task;//上次每日任务通关次数更新的时间（年）
    public int lastmonth_task;//上次每日任务通关次数更新的时间（月）
    public int lastday_task;//上次每日任务通关次数更新的时间（日）
    //玩家数据

    public int Logincout;//玩家登陆次数

    /// <summary>
    /// Advanced by one on each CheckTaskFinish call, together with the lastyear, lastmonth and
    /// lastday stamp below.
    /// </summary>
    public int CurDay;//玩家第几天登陆
    //convert the time struck to the data

    public int lastyear;//玩家上次改变数据的年月日值
    public int lastmonth;
    public int lastday;
    /// <summary>
    /// Set true by CheckTaskFinish; nothing in this class sets it back to false.
    /// </summary>
    public bool CheckAwardGet;//奖励领取状态的标志量 
    public bool ISbaoyue;
    public bool ISbaoyueawardget;
    public int Lastyear_baoyue;
    public int lastmonth_baoyue;


    public int CurDay_shuijin;//玩家水晶领取变量

    public int lastyear_shuijin;
    public int lastmonth_shuijin;
    public int lastday_shuijin;

    /// <summary>
    /// Set true by ShuijinGet when it stamps the date in the shuijin fields.
    /// </summary>
    public bool CheckAwardGet_shuijin;//奖励可领取挑战次数
    public int lastyear_ChouJiang;//玩家上次抽奖的年月日值
    public int lastmonth_ChouJiang;
    public int lastday_ChouJiang;

    /// <summary>
    /// ChouJiangFreeUpdate only bumps ChouJiangCount while this is true; apart from LoadPlayer
    /// nothing in this class assigns it.
    /// </summary>
    public bool CheckAwardGet_ChouJiang;//玩家免费抽奖开关

    public int SucessCount;//测试功能用

    /// <summary>
    /// Raised by ChouJiangFreeUpdate and reset to 0 by ChouJiangTimeUpdate.
    /// </summary>
    public int ChouJiangCount;//玩家转盘抽奖Count
    //convert the time struck to the data
    public int lastyear_OnLine;//玩家上次改变数据的年月日值
    public int lastmouth_OnLine;
    public int lastday_OnLine;
    /// <summary>
    /// Grows by 10 on each ten-second tick of OnLineTimeAdd, so it tracks seconds of play in steps
    /// of ten; ticking stops once it passes 7200.
    /// </summary>
    public float OnLineTime;// 玩家今日在线时间 和  玩家的在线时间的领奖
    /// <summary>
    /// OnLineCountUpdate persists whatever value the caller has put here; this class never changes
    /// it itself.
    /// </summary>
    public int Online_count;
    /// <summary>
    /// 1-based level number: guangkaireocrd indexes guankapassrecord[curtrackid - 1] and
    /// guankaijiesuo unlocks curtrackid + 1, so it must lie between 1 and 32 before those calls.
    /// </summary>
    public int curtrackid;


    public string CurSceneName;//当前剧情模式场景的ID
    //改变数据用到的上一次的记录2
    public int tiaozhanmoshiscore;//挑战模式最高分
    /// <summary>
    /// Both best scores only rise: wujinmoshirecord and tiaozhanmoshirecord write a score only when
    /// it beats the stored one.
    /// </summary>
    public int wujinmoshiscore;//无尽模式最高分
    //网络时间系列
    public bool LoopPlay;
    /// <summary>
    /// Network date. A zero in any part makes ShuijinGet and ChouJiangTimeUpdate fall back to
    /// System.DateTime.Now; baoyueawardget checks only month and year.
    /// </summary>
    public int CurYear_Net;
    public int CurMouth_Net;
    public int CurDay_Net;
    public bool libao1Buy;  //首充礼包购买状态
    public bool libao2buy;  //1日礼包购买状态
    public bool libao3buy; //永久资源礼包购买状态
    //无限模式和挑战模式可操作次数
    public int UnlimitedModelHave;
    public int ChallengeModelHave;
    public int lastyerar_taozhan;//玩家上次挑战模式次数恢复的时间（年月日）
    public int lastmonth_taozhan;
    public int lastday_taozhan;
    public bool ALLAttributeAdd;//套装效果生命和攻击力增加50%
    /// <summary>
    /// Set to 0 or 1 by SuitAddition, cleared by SuitCancel and spent by UseItemUse before item3num
    /// and item4num; they are never written to data.gameData.
    /// </summary>
    public int item3temp;
    public int item4temp;
    public bool Freeresurgence;//上帝之手的免费复活一次
    public bool GoldAdd;//超级赛亚人额外增加10%金币获取
    public bool IsGreenHandTishi;
    public bool IsGetGreenHandlibao;
    public bool ISqianghuanFirst;

    public bool IsSuipianTishi;
    public bool IsMonstrKillTishi;
    public bool IsBossKillTishi;
    public bool ISGreenHand_bossFrist;//剧情模式的第一个BOSS的新手引导的标志量
    /// <summary>
    /// TxtDataInit allocates 12, 4 and 12 entries for these three arrays and fills them from table
    /// rows 1 upward.
    /// </summary>
    public faipai []faipadatas;//翻牌预留
    public faipai_daoju[] faipai_daojudatas;  //翻牌预留
    public faipai_equip[] faipai_equipdatas; //翻牌预留
 
    //TXT数据
    [UnityEngine.SerializeField]
    LoadStoryModelGuanka loadstorymodel;
    /// <summary>
    /// Table loaders wired in the Inspector; TxtDataInit reads them only through GetSize and
    /// GetDataByRowAndCol.
    /// </summary>
    [UnityEngine.SerializeField]
    LoadCar loadcar;
    [UnityEngine.SerializeField]
    LoadChaoRen loadchaoren;
    [UnityEngine.SerializeField]
    LoadMonster loadmonster;
    [UnityEngine.SerializeField]
    LoadWeapon loadweapon;
    [UnityEngine.SerializeField]
    Loadtask loadtask;
    [UnityEngine.SerializeField]
    LoadCheck loadcheck;
    [UnityEngine.SerializeField]
    LoadFaiPai loadfaipai;
    [UnityEngine.SerializeField]
    LoadFaiPai_daoju loadfaipai_daoju;
    [UnityEngine.SerializeField]
    LoadFaiPai_equip loadfaipai_equip;
    [UnityEngine.SerializeField]
    LoadExchange loadexchange;
    [UnityEngine.SerializeField]
    LoadTurntable loadtruntable;


    /// <summary>
    /// Filled once by TxtDataInit. For these seven lists, row 0 becomes a placeholder so list index
    /// equals row number; chaorendatas is indexed by id, carDatas by id - 10 and weapondatas by id
    /// - 20, so car id 12 reads carDatas[2].
    /// </summary>
    public System.Collections.Generic.List<CarData> carDatas = new System.Collections.Generic.List<CarData>();
    public System.Collections.Generic.List<ChaoRenData> chaorendatas = new System.Collections.Generic.List<ChaoRenData>();
    public System.Collections.Generic.List<WeaponData> weapondatas = new System.Collections.Generic.List<WeaponData>();
    public System.Collections.Generic.List<TaskData> taskdatas = new System.Collections.Generic.List<TaskData>();
    public System.Collections.Generic.List<StoryModelData> storymodeldatas = new System.Collections.Generic.List<StoryModelData>();
    public System.Collections.Generic.List<MonsterData> monsterdatas = new System.Collections.Generic.List<MonsterData>();
    public System.Collections.Generic.List<CheckDate> checkdatas = new System.Collections.Generic.List<CheckDate>();
    /// <summary>
    /// Unlike the lists above, exchangedatas and truntabledatas start at table row 1 with no
    /// placeholder, so row r lands at index r - 1.
    /// </summary>
    public System.Collections.Generic.List<Exchange> exchangedatas = new System.Collections.Generic.List<Exchange>();
    public System.Collections.Generic.List<Truntable> truntabledatas = new System.Collections.Generic.List<Truntable>();
    public string sdk_name = string.Empty;
    public string sdk_number = string.Empty;
    public string sdk_banben = string.Empty;
    public string sdk_Company = string.Empty;
    public string sdk_type = "1";
    public string sdk_xianshi = "true";
    public string sdk_xingyun = "true";
    public string sdk_drop_B = "true";
    public string sdk_drop_A = "true";
    public string sdk_drop_C = "true";
    public string sdk_isbuy = "1";
    public string sak_isButtonSprite = "true";
    public string sdk_isshow = "true";
    public float sdk_ZiFeiScale = 1;
    public string sdk_istime = "true";
    public string sdk_isdonghua = "true";
    public string sdk_showchoujiag = "false";
    public string sdk_jiesuan = "false";
    public float sdk_yieldTime = 1;
    public string sdk_liantong = "false";

    /// <summary>
    /// Returns the Player stored by Awake, or logs and returns null when no Player has awoken yet,
    /// so callers during early startup must handle null.
    /// </summary>
    public static Player GetInstance()
    {
        if (instance == null)
        {
            UnityEngine.Debug.Log("can not get the player instance!");
            return null;
        }
        return instance;
    }

     /// <summary>
     /// Unity runs Awake before Start, so GetInstance works for other scripts' Start methods;
     /// DontDestroyOnLoad keeps this object and its state alive across scene changes.
     /// </summary>
     void Awake()
     {
		  
         instance = this;
         DontDestroyOnLoad(instance);
     }

     /// <summary>
     /// Start order matters: data must be fetched before LoadPlayer, arrays must be allocated
     /// before LoadPlayer copies into them, and TxtDataInit must follow LoadPlayer because its
     /// closing sorts read the loaded pools and equipped ids.
     /// </summary>
     void Start()
     {
         // Everything below that calls data.Load or data.Save relies on this assignment.
         data = GetComponent<GameDataMange>();
         // These sizes bound the saved data: LoadPlayer copies each saved array using the saved
         // array's length, so saved arrays longer than 32, 5, 17, 4, 3 or 4 entries would overrun
         // these fields.
         guankapassrecord = new int[32];//测试
         Playeritems_chaoren = new ItemData[5];
         Playeritems_car = new ItemData[5];
         Playeritems_weapon = new ItemData[5];
         finishtasks = new int[17];
         Greenhandtasks = new int[4];
         DayTasks = new int[3];
         AchievementTasks = new int[4];
         //装备奖励的初始化、、数据准备操作
         LoadPlayer();

       
         //打开游戏后间隔10秒垃圾回收一次
                                   base.InvokeRepeating("GCCollection", 10, 10);//垃圾回收垃圾回收
								   //在线游戏
         if (ISqianghuanFirst)
         {
                                       // The online-time ticker only starts here when
                                       // ISqianghuanFirst, just loaded by LoadPlayer, is true;
                                       // otherwise GreenHandOperation case 3 starts it later.
                                       base.InvokeRepeating("OnLineTimeAdd", 10, 10);//每隔十秒增加在线时间
         }
         // Must come after LoadPlayer, since its closing chaorensort, weaponsort and carsort read
         // the loaded pools and equipped ids and write the reordered pools back to data.
         TxtDataInit();//写入TXT的数据
         // Because of the delay, SkillHurt, MaxHP and Hurt keep their field defaults for the first
         // half second after Start.
         Invoke("AttributeUpdate", 0.5f);//在数据读取完之后在加载出来装备的属性信息防止读取数据读反     
     }
     //游戏大循环中  游戏得垃圾回收 每隔10s一次游戏垃圾回收操作
     private void GCCollection()
     {
         // Scheduled by Start to run every 10 seconds, first 10 seconds after Start; each run
         // forces a full collection and then logs the event.
         System.GC.Collect();

         LogWrite.Log("GCCollection...");
     }
    //更新玩家在线时间     
     private void OnLineTimeAdd()
     {
         // The check comes before the add, so a value of exactly 7200 still gains one more tick to
         // 7210; the next tick finds it above 7200 and cancels the repeating invoke.
         if (OnLineTime <= 7200)
         {
             data.Load();
             OnLineTime += 10;
             data.gameData.OnLineTime = OnLineTime;
             data.Save();
         }
         else
             base.CancelInvoke("OnLineTimeAdd");
     }
     //领取在线礼包时更新上线次数  2次时清空
     public void OnLineCountUpdate()
     {
         // Does not change Online_count; the caller sets the field first and this call only copies
         // it into data.gameData and saves.
         data.Load();
         data.gameData.Online_count = Online_count;

         data.Save();
     }
   //领取在线礼包时更新上线时间
     public void OnLineTimeUpdate()
     {
         // Copies the network date fields into the online stamp as they are, so an unset network
         // date stores zeros.
         data.Load();
         lastday_OnLine = CurDay_Net;
         lastmouth_OnLine = CurMouth_Net;
         lastyear_OnLine = CurYear_Net;

         data.gameData.lastday_OnLine = lastday_OnLine;
         data.gameData.lastmouth_OnLine = lastmouth_OnLine;
         data.gameData.lastyear_OnLine = lastyear_OnLine;
         data.Save();
     }

     //玩家数据本地化
     void SavePlayerData()
     {
         data.Save();
     }

     //玩家数据读取
     void LoadPlayer()
     {
         // Copies saved state from data.gameData into the fields one by one, then seeds tasks or
         // pools when the saved data shows they were never set up.
         data.Load();
         // Each copy loop runs to the saved array's length and writes into the arrays Start
         // allocated.
         for (int i = 0; i < data.gameData.Playeritems_car.Length; i++)
         {
             Playeritems_car[i] = data.gameData.Playeritems_car[i];
         }
         for (int i = 0; i < data.gameData.Playeritems_chaoren.Length; i++)
         {
             Playeritems_chaoren[i] = data.gameData.Playeritems_chaoren[i];
         }
         for (int i = 0; i < data.gameData.Playeritems_weapon.Length; i++)
         {
             Playeritems_weapon[i] = data.gameData.Playeritems_weapon[i];
         }

         chaorenid = data.gameData.chaorenid;
         carid = data.gameData.carid;
         weaponid = data.gameData.weaponid;
         gold = data.gameData.gold;
         zuanshi = data.gameData.zuanshi;

         Musichave = data.gameData.Musichave;

         curmaxlevel = data.gameData.curmaxlevel;
         for (int i = 0; i < data.gameData.guankapassrecord.Length; i++)
         {
             guankapassrecord[i] = data.gameData.guankapassrecord[i];
         }

         item1num = data.gameData.item1num;
         item2num = data.gameData.item2num;
         item3num = data.gameData.item3num;
         item4num = data.gameData.item4num;
         shuijin = data.gameData.shuijin;


         //任务数据
         ChallengeModelCount = data.gameData.ChallengeModelCount;
         UnlimitedModelcount = data.gameData.UnlimitedModelcount;
         StoryModelcount = data.gameData.StoryModelcount;
         equipintensifycount = data.gameData.equipintensifycount;
         xingxinghave = data.gameData.xingxinghave;
         monsterkillcount = data.gameData.monsterkillcount;
         bosskillcount = data.gameData.bosskillcount;
         equipcount_20 = data.gameData.equipcount_20;
         for (int i = 0; i < data.gameData.finishtasks.Length; i++)
         {
             finishtasks[i] = data.gameData.finishtasks[i];
         }

         CurTaskAwardGetCount = data.gameData.CurTaskAwardGetCount;



         for (int i = 0; i < data.gameData.Greenhandtasks.Length; i++)
         {
             Greenhandtasks[i] = data.gameData.Greenhandtasks[i];
         }
         for (int i = 0; i < data.gameData.DayTasks.Length; i++)
         {
             DayTasks[i] = data.gameData.DayTasks[i];
         }
         for (int i = 0; i < data.gameData.AchievementTasks.Length; i++)
         {
             AchievementTasks[i] = data.gameData.AchievementTasks[i];
         }

         CurDay = data.gameData.CurDay;
         lastday = data.gameData.lastday;
         lastmonth = data.gameData.lastmonth;
         lastyear = data.gameData.lastyear;
         CheckAwardGet = data.gameData.CheckAwardGet;

         tiaozhanmoshiscore = data.gameData.tiaozhanmoshiscore;
         wujinmoshiscore = data.gameData.wujinmoshiscore;

         Logincout = data.gameData.Logincout;

         StoryModelcounttemp = data.gameData.StoryModelcounttemp;
         ChallengeModelCounttemp = data.gameData.ChallengeModelCounttemp;
         UnlimitedModelcounttemp = data.gameData.UnlimitedModelcounttemp;
         lastyerar_task = data.gameData.lastyerar_task;
         lastmonth_task = data.gameData.lastmonth_task;
         lastday_task = data.gameData.lastday_task;

         UnlimitedModelHave = data.gameData.UnlimitedModelHave;
         ChallengeModelHave = data.gameData.ChallengeModelHave;
         lastyerar_taozhan = data.gameData.lastyerar_taozhan;
         lastday_taozhan = data.gameData.lastday_taozhan;
         lastmonth_taozhan = data.gameData.lastmonth_taozhan;

         CurDay_shuijin = data.gameData.CurDay_shuijin;
         lastday_shuijin = data.gameData.lastday_shuijin;
         lastmonth_shuijin = data.gameData.lastmonth_shuijin;
         lastyear_shuijin = data.gameData.lastyear_shuijin;
         CheckAwardGet_shuijin = data.gameData.CheckAwardGet_shuijin;

         lastday_ChouJiang = data.gameData.lastday_ChouJiang;
         lastmonth_ChouJiang = data.gameData.lastmonth_ChouJiang;
         lastyear_ChouJiang = data.gameData.lastyear_ChouJiang;
         CheckAwardGet_ChouJiang = data.gameData.CheckAwardGet_ChouJiang;

         ChouJiangCount = data.gameData.ChouJiangCount;
         lastday_OnLine = data.gameData.lastday_OnLine;
         lastmouth_OnLine = data.gameData.lastmouth_OnLine;
         lastyear_OnLine = data.gameData.lastyear_OnLine;
         OnLineTime = data.gameData.OnLineTime;
         Online_count = data.gameData.Online_count;
         libao1Buy = data.gameData.libao1Buy;
         libao2buy = data.gameData.libao2buy;
         libao3buy = data.gameData.libao3buy;

         // TaskInit needs taskdatas, which TxtDataInit fills later in this same Start; the
         // half-second Invoke defers TaskInit until after Start has returned.
         if (DayTasks[0] < 0)
         {
             Invoke("TaskInit", 0.5f);
         }
         // An empty first car slot is read as a fresh save, so all three pools are seeded with
         // their default items.
         if (Playeritems_car[0].id <= 0)
         {
             PlayitemsInit();
         }
         // These flags are read after the seeding checks; Start consults ISqianghuanFirst only
         // once LoadPlayer has returned, so it already holds the saved value there.
         IsGreenHandTishi = data.gameData.IsGreenHandTishi;
         IsGetGreenHandlibao = data.gameData.IsGetGreenHandlibao;
         ISqianghuanFirst = data.gameData.ISqianghuanFirst;
         IsSuipianTishi = data.gameData.IsSuipianTishi;
         IsMonstrKillTishi = data.gameData.IsMonstrKillTishi;
         IsBossKillTishi = data.gameData.IsBossKillTishi;
         ISbaoyue = data.gameData.ISbaoyue;
         ISbaoyueawardget = data.gameData.ISbaoyueawardget;
         Lastyear_baoyue = data.gameData.Lastyear_baoyue;
         lastmonth_baoyue = data.gameData.lastmonth_baoyue;

       
     }

     //玩家物品池的初始化
     void PlayitemsInit()
     {
         // Seeds ids 1-5, 11-15 and 21-25 at level 0, unlocking only the first of each kind; each
         // ItemAdd takes the first empty slot, so the ids land in slots 0 to 4 in this order.
         ItemAdd(1, 0, true, "chaoren");
         ItemAdd(2, 0, false, "chaoren");
         ItemAdd(3, 0, false, "chaoren");
         ItemAdd(4, 0, false, "chaoren");
         ItemAdd(5, 0, false, "chaoren");
         ItemAdd(11, 0, true, "car");
         ItemAdd(12, 0, false, "car");
         ItemAdd(13, 0, false, "car");
         ItemAdd(14, 0, false, "car");
         ItemAdd(15, 0, false, "car");
         ItemAdd(21, 0, true, "weapon");
         ItemAdd(22, 0, false, "weapon");
         ItemAdd(23, 0, false, "weapon");
         ItemAdd(24, 0, false, "weapon");
         ItemAdd(25, 0, false, "weapon");
     }

     //玩家物品的增添
     void ItemAdd(int id, int level, bool isunlock, string type)
     {
         // Builds a fresh item and stores it in the first empty slot of the pool named by type,
         // writing both the field and data.gameData; a full pool only logs, and an unknown type
         // stores nothing, yet data.Save runs in every case.
         data.Load();
         ItemData playeritem;
         playeritem = new ItemData();//临时存储需要添加的物品
         playeritem.id = id;
         playeritem.level = level;
         playeritem.unlock = isunlock;
         playeritem.type = type;
         //寻找玩家物品池中的可操作位置
         if (type == "chaoren")
         {
             int itemindex = getindexinplayeritems(type);
             if (itemindex >= 0)
             {
                 data.gameData.Playeritems_chaoren[itemindex] = playeritem;
                 Playeritems_chaoren[itemindex] = playeritem;
             }
             else
             {
                 LogWrite.Log("物品添加失败");
             }
         }
         else if (type == "car")
         {
             int itemindex = getindexinplayeritems(type);
             if (itemindex >= 0)
             {
                 data.gameData.Playeritems_car[itemindex] = playeritem;
                 Playeritems_car[itemindex] = playeritem;
             }
             else
             {
                 LogWrite.Log("物品添加失败");
             }
         }
         else if (type == "weapon")
         {
             int itemindex = getindexinplayeritems(type);
             if (itemindex >= 0)
             {
                 data.gameData.Playeritems_weapon[itemindex] = playeritem;
                 Playeritems_weapon[itemindex] = playeritem;
             }
             else
             {
                 LogWrite.Log("物品添加失败");
             }
         }
         data.Save();
     }

     /// <summary>
     /// Returns the index of the first slot whose id is 0 or less in the named pool, or -1 when the
     /// pool is full or the type string is not one of the three.
     /// </summary>
     int getindexinplayeritems(string type)//遍历对应的玩家物品池中那个位置为以装备或者是未解锁的标志
     {
         if (type == "chaoren")
         {
             for (int i = 0; i < Playeritems_chaoren.Length; i++)
             {
                 if (Playeritems_chaoren[i].id <= 0)
                 {
                     return i;
                 }
             }
         }
         else if (type == "car")
         {
             for (int i = 0; i < Playeritems_car.Length; i++)
             {
                 if (Playeritems_car[i].id <= 0)
                 {
                     return i;
                 }
             }
         }
         else if (type == "weapon")
         {
             for (int i = 0; i < Playeritems_weapon.Length; i++)
             {
                 if (Playeritems_weapon[i].id <= 0)
                 {
                     return i;
                 }
             }
         }
         return -1;
     }

     void itemclear()
     {
         data.Load();
         ItemData playeritem;
         playeritem = new ItemData();
         playeritem.id = -1;
         playeritem.level = 0;
         playeritem.type = null;
         playeritem.unlock = false;
         for (int i = 0; i < Playeritems_car.Length; i++)
         {
             data.gameData.Playeritems_car[i] = playeritem;
             data.gameData.Playeritems_chaoren[i] = playeritem;
             data.gameData.Playeritems_weapon[i] = playeritem;
         }
         data.Save();
     }

     /// <summary>
     /// Linear search for the first slot holding id in the named pool; -1 means absent.
     /// equipreplace(int), equipunlock(int), EquipLockState and AttributeUpdate use the result
     /// directly as an index, so the id must already be in its pool.
     /// </summary>
     public int GetPointByIDInPlayeritems(int id, string type)//遍历对应的玩家物品池中那个位置为以装备或者是未解锁的标志
     {
         if (type == "chaoren")
         {
             for (int i = 0; i < Playeritems_chaoren.Length; i++)
             {
                 if (Playeritems_chaoren[i].id == id)
                 {
                     return i;
                 }
             }
         }
         else if (type == "car")
         {
             for (int i = 0; i < Playeritems_car.Length; i++)
             {
                 if (Playeritems_car[i].id == id)
                 {
                     return i;
                 }
             }
         }
         else if (type == "weapon")
         {
             for (int i = 0; i < Playeritems_weapon.Length; i++)
             {
                 if (Playeritems_weapon[i].id == id)
                 {
                     return i;
                 }
             }
         }
         return -1;
     }


     //装载TXT文件数据表
     void TxtDataInit()
     {
         // Each table is read from row 0 up to GetSize() - 2, so the last row GetSize reports is
         // never read.
         for (int i = 0; i < loadcar.GetSize() - 1; ++i)
         {
             CarData item;
             item = new CarData();
             // Row 0 becomes a zero placeholder with moneykind -1, keeping list index equal to row
             // number for later lookups by id.
             if (i == 0)
             {
                 item.id = i;
                 item.iconame = null;
                 item.ico = null;
                 item.HP_Base = i;
                 item.HPAdd = i;
                 item.UPmoney = i;
                 item.UnlockMoney = i;
                 item.moneykind = -1;
             }
             else
             {
                 item.id = i;
                 // Column 0 is never read for cars; the id is the row index. A cell that int.Parse
                 // cannot read throws FormatException and aborts the rest of Start.
                 item.iconame = loadcar.GetDataByRowAndCol(i, 7);
                 item.ico = loadcar.GetDataByRowAndCol(i, 1);
                 item.HP_Base = int.Parse(loadcar.GetDataByRowAndCol(i, 2));
                 item.HPAdd = int.Parse(loadcar.GetDataByRowAndCol(i, 3));
                 item.UPmoney = int.Parse(loadcar.GetDataByRowAndCol(i, 4));
                 item.UnlockMoney = int.Parse(loadcar.GetDataByRowAndCol(i, 5));
                 item.moneykind = int.Parse(loadcar.GetDataByRowAndCol(i, 6));
             }
             carDatas.Add(item);
         }
         for (int i = 0; i < loadchaoren.GetSize() - 1; ++i)
         {
             ChaoRenData item;
             item = new ChaoRenData();
             if (i == 0)
             {
                 item.id = i;
                 item.chaorenico = null;
                 item.skilliconame = null;
                 item.skillhurt_base = i;
                 item.skillhurtAdd = i;
                 item.UPmoney = i;
                 item.UnlockMoney = i;
                 item.moneykind = -1;
                 item.iconame_game = null;
                 item.iconame = null;
             }
             else
             {
                 item.id = i;
                 item.chaorenico = loadchaoren.GetDataByRowAndCol(i, 1);
                 item.skilliconame = loadchaoren.GetDataByRowAndCol(i, 3);
                 item.skillhurt_base = int.Parse(loadchaoren.GetDataByRowAndCol(i, 4));
                 item.skillhurtAdd = int.Parse(loadchaoren.GetDataByRowAndCol(i, 5));
                 item.UPmoney = int.Parse(loadchaoren.GetDataByRowAndCol(i, 6));
                 item.UnlockMoney = int.Parse(loadchaoren.GetDataByRowAndCol(i, 7));
                 item.moneykind = int.Parse(loadchaoren.GetDataByRowAndCol(i, 8));
                 item.iconame_game = loadchaoren.GetDataByRowAndCol(i, 2);
                 item.iconame = loadchaoren.GetDataByRowAndCol(i, 9);
             }
             chaorendatas.Add(item);
         }
         for (int i = 0; i < loadweapon.GetSize() - 1; ++i)
         {
             WeaponData item;
             item = new WeaponData();
             if (i == 0)
             {
                 item.id = i;//i是变化的
                 item.iconame = null;
                 item.ico = null;
                 item.Hurt_Base = i;
                 item.HurtAdd = i;
                 item.UPmoney = i;
                 item.UnlockMoney = i;
                 item.moneykind = -1;
             }
             else
             {
                 item.id = i;
                 item.iconame = loadweapon.GetDataByRowAndCol(i, 1);
                 item.ico = loadweapon.GetDataByRowAndCol(i, 2);
                 item.Hurt_Base = int.Parse(loadweapon.GetDataByRowAndCol(i, 3));
                 item.HurtAdd = int.Parse(loadweapon.GetDataByRowAndCol(i, 4));
                 item.UPmoney = int.Parse(loadweapon.GetDataByRowAndCol(i, 5));
                 item.UnlockMoney = int.Parse(loadweapon.GetDataByRowAndCol(i, 6));
                 item.moneykind = int.Parse(loadweapon.GetDataByRowAndCol(i, 7));
             }
             weapondatas.Add(item);
         }
         // kind, ForId and NextId drive how TaskInit and TaskSort choose list entries;
         // taskfinishType and asknum drive TaskFinishJuge.
         for (int i = 0; i < loadtask.GetSize() - 1; ++i)
         {
             TaskData item;
             item = new TaskData();
             if (i == 0)
             {
                 item.id = i;
                 item.kind = i;
                 item.tasknameico = null;
                 item.asknum = i;
                 item.awardnum = i;
                 item.recovertime = null;
                 item.ForId = i;
                 item.NextId = i;
                 item.taskfinishType = i;
                 item.taskintroduce = null;
                 item.Awardkind = -1;
             }
             else
             {
                 item.id = i;
                 item.kind = int.Parse(loadtask.GetDataByRowAndCol(i, 1));
                 item.tasknameico = loadtask.GetDataByRowAndCol(i, 2);
                 item.asknum = int.Parse(loadtask.GetDataByRowAndCol(i, 3));
                 item.awardnum = int.Parse(loadtask.GetDataByRowAndCol(i, 4));
                 item.Awardkind = int.Parse(loadtask.GetDataByRowAndCol(i, 5));
                 item.recovertime = loadtask.GetDataByRowAndCol(i, 6);
                 item.ForId = int.Parse(loadtask.GetDataByRowAndCol(i, 7));
                 item.NextId = int.Parse(loadtask.GetDataByRowAndCol(i, 8));
                 item.taskfinishType = int.Parse(loadtask.GetDataByRowAndCol(i, 9));
                 item.taskintroduce = loadtask.GetDataByRowAndCol(i, 10);
             }
             taskdatas.Add(item);
         }
         // type comes from column 4 and sceneid from column 5, column 6 is not read, and the
         // placeholder row leaves sceneid, monster and spawn fields at their defaults.
         for (int i = 0; i < loadstorymodel.GetSize() - 1; ++i)
         {
             StoryModelData item;
             item = new StoryModelData();
             if (i == 0)
             {
                 item.id = i;//i是变化的
                 item.Starlevel1num = i;
                 item.Starlevel2num = i;
                 item.Starlevel3num = i;
                 item.type = i;
             }
             else
             {
                 item.id = i;
                 item.Starlevel1num = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 1));
                 item.Starlevel2num = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 2));
                 item.Starlevel3num = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 3));
                 item.sceneid = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 5));
                 item.type = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 4));
                 item.monster1 = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 7));
                 item.monster2 = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 8));
                 item.boss = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 9));
                 item.AtkORHud = float.Parse(loadstorymodel.GetDataByRowAndCol(i, 10));
                 item.MonsterCreateTime = float.Parse(loadstorymodel.GetDataByRowAndCol(i, 11));
                 item.MonsterNum = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 12));
                 item.Obstaclenum = int.Parse(loadstorymodel.GetDataByRowAndCol(i, 13));
             }
             storymodeldatas.Add(item);
         }
         // Column 2 of the monster table is not read; GetMonsterHPById and GetMonsterHurtById
         // search this list by id.
         for (int i = 0; i < loadmonster.GetSize() - 1; ++i)
         {
             MonsterData item;
             item = new MonsterData();
             if (i == 0)
             {
                 item.id = i;//i是变化的
                 item.monstername = null;
                 item.HP = i;
                 item.Hurt = i;
             }
             else
             {
                 item.id = i;
                 item.monstername = loadmonster.GetDataByRowAndCol(i, 1);
                 item.HP = int.Parse(loadmonster.GetDataByRowAndCol(i, 3));
                 item.Hurt = int.Parse(loadmonster.GetDataByRowAndCol(i, 4));
             }
             monsterdatas.Add(item);
         }
         // The placeholder row gets days -1 and awardtype -1 so it cannot match a real day count.
         for (int i = 0; i < loadcheck.GetSize() - 1; ++i)
         {
             CheckDate item;
             item = new CheckDate();
             if (i == 0)
             {

                 item.days = -1;
                 item.award = 0;
                 item.awardtype = -1;
             }
             else
             {
                 item.days = int.Parse(loadcheck.GetDataByRowAndCol(i, 0));
                 item.award = int.Parse(loadcheck.GetDataByRowAndCol(i, 1));
                 item.awardtype = int.Parse(loadcheck.GetDataByRowAndCol(i, 2));
             }
             checkdatas.Add(item);
         }

         for (int i = 1; i < loadexchange.GetSize() - 1; ++i)
         {
             Exchange item;
             item = new Exchange();
             item.id = int.Parse(loadexchange.GetDataByRowAndCol(i,0));
             item.Neednum = int.Parse(loadexchange.GetDataByRowAndCol(i,1));
             exchangedatas.Add(item);
         }

         // Row i covers min (i - 1) * 45 up to max i * 45: row 1 gives 0 to 45, row 3 gives 90 to
         // 135.
         for (int i = 1; i < loadtruntable.GetSize() - 1; ++i)
         {
             Truntable item;
             item = new Truntable();
             item.id = int.Parse(loadtruntable.GetDataByRowAndCol(i, 0));
             item.probability = float.Parse(loadtruntable.GetDataByRowAndCol(i, 1));
             item.max = i * 45;
             item.min = (i - 1) * 45;
             truntabledatas.Add(item);
         }
        //翻牌数据表初始化
         faipadatas = new faipai[12];
         faipai_daojudatas = new faipai_daoju[4];
         faipai_equipdatas = new faipai_equip[12];
         for (int i = 0; i < faipadatas.Length; i++)
         {
             faipai item;
             item = new faipai();
             item.type = int.Parse(loadfaipai.GetDataByRowAndCol(i+1, 1));
             item.awardtype = int.Parse(loadfaipai.GetDataByRowAndCol(i+1, 3));
             item.awardnum = int.Parse(loadfaipai.GetDataByRowAndCol(i + 1, 4));
             item.awardper = float.Parse(loadfaipai.GetDataByRowAndCol(i + 1, 5));
             faipadatas[i] = item;
         }
         for (int i = 0; i < faipai_daojudatas.Length; i++)
         {
             faipai_daoju item;
             item = new faipai_daoju();
             item.id = int.Parse(loadfaipai_daoju.GetDataByRowAndCol(i + 1, 0));
             item.awardper = float.Parse(loadfaipai_daoju.GetDataByRowAndCol(i + 1, 2));
             item.ico = loadfaipai_daoju.GetDataByRowAndCol(i + 1, 3);
             faipai_daojudatas[i] = item;
         }
         for (int i = 0; i < faipai_equipdatas.Length; i++)
         {
             faipai_equip item;
             item = new faipai_equip();
             item.id = int.Parse(loadfaipai_equip.GetDataByRowAndCol(i + 1, 0));
             item.nameico = loadfaipai_equip.GetDataByRowAndCol(i + 1, 1);
             item.ico = loadfaipai_equip.GetDataByRowAndCol(i + 1, 2);
             item.awardper = float.Parse(loadfaipai_equip.GetDataByRowAndCol(i + 1, 3));
             item.zhuanshi = int.Parse(loadfaipai_equip.GetDataByRowAndCol(i + 1, 4));
             faipai_equipdatas[i] = item;
         }
         // Reorders all three pools so the equipped item sits in slot 0 before any UI reads them.
         chaorensort();
         weaponsort();
         carsort();
     }





     //玩家金币属性改变
     public void goldAdd(int num)
     {
         // Adds num to gold and persists it at once; a negative num lowers gold with no floor
         // check.
         data.Load();
         gold += num;
         data.gameData.gold = gold;
         data.Save();
     }
     //玩家金币临时添加
     public void goldAdd_Temp(int num)
     {
         // Changes only the in-memory gold; the amount is lost unless goldSave or another
         // persisting call runs afterwards.
         gold += num;
     }
     //玩家金币保存
     public void goldSave()
     {
         // Persists the current in-memory gold, committing any goldAdd_Temp changes.
         data.Load();
         data.gameData.gold = gold;
         data.Save();
     }
     //玩家金币消耗
     public bool UseGold(int num)
     {
         // Returns false and leaves gold untouched when the balance is short: gold 100 with num
         // 150 fails, while num 100 succeeds and leaves 0.
         data.Load();
         if (gold < num)
         {
             return false;
         }
         else
         {
             gold -= num;
             data.gameData.gold = gold;
             data.Save();
             return true;
         }
     }

     //玩家钻石属性改变
     public void zuanshiAdd(int num)
     {
         // Same as goldAdd for zuanshi: adds and persists immediately.
         data.Load();
         zuanshi += num;
         data.gameData.zuanshi = zuanshi;
         data.Save();
     }
     //玩家钻石消耗
     public bool Usezuanshi(int num)
     {
         // Returns false without a change when zuanshi is below num, otherwise subtracts and
         // saves.
         data.Load();
         if (zuanshi < num)
         {
             return false;
         }
         else
         {
             zuanshi -= num;
             data.gameData.zuanshi = zuanshi;
             data.Save();
             return true;
         }
     }

     //玩家水晶属性改变
     public void shuijinadd(int num)
     {
         // Adds num to shuijin and persists it.
         data.Load();
         shuijin += num;
         data.gameData.shuijin = shuijin;
         data.Save();
     }
     //玩家水晶消耗
     public bool shuijinreduce(int num)
     {
         // Returns false without a change when shuijin is below num; on success subtracts and
         // saves.
         if (shuijin < num)
         {
             return false;
         }
         else
         {
             data.Load();
             shuijin -= num;
             data.gameData.shuijin = shuijin;
             data.Save();
             return true;
         }
     }

     //装备替换
     //同类替换
     public void equipreplace(int point, string type)
     {
         // Makes the item at slot point of the named pool the equipped one, taking the persisted
         // id from data.gameData and the field id from the in-memory pool, then recomputes combat
         // values through AttributeUpdate before saving.
         data.Load();
         if (type == "chaoren")
         {
             data.gameData.chaorenid = data.gameData.Playeritems_chaoren[point].id;
             chaorenid = Playeritems_chaoren[point].id;
         }
         else if (type == "weapon")
         {
             data.gameData.weaponid = data.gameData.Playeritems_weapon[point].id;
             weaponid = Playeritems_weapon[point].id;
         }
         else if (type == "car")
         {
             data.gameData.carid = data.gameData.Playeritems_car[point].id;
             carid = Playeritems_car[point].id;
         }
         AttributeUpdate();
         data.Save();
     }
     //不同类型
     public void equipreplace(int id)
     {
         // Routes by id range: 1-9 chaoren, 11-19 car, 21-29 weapon, so id 13 equips the car slot
         // holding 13; 0, 10, 20 and 30 or more do nothing.
         if (id > 0 && id < 10)
         {
             equipreplace(GetPointByIDInPlayeritems(id, "chaoren"), "chaoren");
         }
         else if (id > 10 && id < 20)
         {
             equipreplace(GetPointByIDInPlayeritems(id, "car"), "car");
         }
         else if (id > 20 && id < 30)
         {
             equipreplace(GetPointByIDInPlayeritems(id, "weapon"), "weapon");
         }
     }

     //装备强化
     //第一个参数表示玩家物品池的下标
     //第二个参数表示类型
     //第三参数表示等级变化值
     //包括装备升级
     public void EquipUP(int point, string type, int addlevel)
     {
         // Adds addlevel to the level of the item at slot point in both copies, then recomputes
         // combat values so an upgrade of the equipped item takes effect at once.
         data.Load();
         ItemData itemdata;
         if (type == "chaoren")//装备升级操作
         {
             itemdata = Playeritems_chaoren[point];
             itemdata.level += addlevel;
             Playeritems_chaoren[point] = itemdata;
             data.gameData.Playeritems_chaoren[point] = itemdata;
         }
         else if (type == "weapon")
         {
             itemdata = Playeritems_weapon[point];
             itemdata.level += addlevel;
             Playeritems_weapon[point] = itemdata;
             data.gameData.Playeritems_weapon[point] = itemdata;
         }
         else if (type == "car")
         {
             itemdata = Playeritems_car[point];
             itemdata.level += addlevel;
             Playeritems_car[point] = itemdata;
             data.gameData.Playeritems_car[point] = itemdata;
         }
         AttributeUpdate();
         data.Save();
     }
     //最大化升级 
     public void EquipUpMax(int point, string type)
     {
         // Sets the level to 10 outright rather than adding, then recomputes combat values and
         // saves.
         data.Load();
         ItemData itemdata;
         if (type == "chaoren")
         {
             itemdata = Playeritems_chaoren[point];
             itemdata.level = 10;
             Playeritems_chaoren[point] = itemdata;
             data.gameData.Playeritems_chaoren[point] = itemdata;
         }
         else if (type == "weapon")
         {
             itemdata = Playeritems_weapon[point];
             itemdata.level = 10;
             Playeritems_weapon[point] = itemdata;
             data.gameData.Playeritems_weapon[point] = itemdata;
         }
         else if (type == "car")
         {
             itemdata = Playeritems_car[point];
             itemdata.level = 10;
             Playeritems_car[point] = itemdata;
             data.gameData.Playeritems_car[point] = itemdata;
         }
         AttributeUpdate();
         data.Save();
     }

     //装备属性更新技术
     public void AttributeUpdate()
     {
         // Derives SkillHurt, MaxHP and Hurt as base plus per-level gain times the equipped item's
         // level: skillhurt_base 100, skillhurtAdd 20 at level 3 gives 160. Needs the three data
         // lists from TxtDataInit and each equipped id present in its pool.
         SkillID = chaorenid;
         int equipPointInplayer = GetPointByIDInPlayeritems(chaorenid, "chaoren");
         int level = Playeritems_chaoren[equipPointInplayer].level;
         SkillHurt = chaorendatas[chaorenid].skillhurt_base + (chaorendatas[chaorenid].skillhurtAdd) * level;
         equipPointInplayer = GetPointByIDInPlayeritems(carid, "car");
         level = Playeritems_car[equipPointInplayer].level;
         // Car rows are stored from index 0 while car ids start at 11, hence carid - 10; carid 12
         // reads carDatas[2].
         MaxHP = carDatas[carid - 10].HP_Base + level * (carDatas[carid - 10].HPAdd);
         equipPointInplayer = GetPointByIDInPlayeritems(weaponid, "weapon");
         level = Playeritems_weapon[equipPointInplayer].level;
         Hurt = weapondatas[weaponid - 20].Hurt_Base + level * (weapondatas[weaponid - 20].HurtAdd);
     }

     //UI操作获得装备升级金币消耗类型
     public int GetEquipUpMoneyKind(int point, string type)
     {
         // Returns the moneykind of the item's table row, or -1 for an unknown type;
         // GetEquipUnlockMoneyKind reads the same column.
         if (type == "chaoren")
         {
             int id = Playeritems_chaoren[point].id;
             return chaorendatas[id].moneykind;
         }
         else if (type == "weapon")
         {
             int id = Playeritems_weapon[point].id;
             return weapondatas[id - 20].moneykind;
         }
         else if (type == "car")
         {
             int id = Playeritems_car[point].id;
             return carDatas[id - 10].moneykind;
         }

         return -1;
     }

     //UI操作获得装备升级相应的金币数量
     public int GetEquipUPMonyNeed(int point, string type)
     {
         // Cost is UPmoney times level plus UPmoney, that is UPmoney * (level + 1): UPmoney 50 at
         // level 2 costs 150, and at level 0 just 50. Unknown type gives -1.
         if (type == "chaoren")
         {
             int id = Playeritems_chaoren[point].id;
             int level = Playeritems_chaoren[point].level;
             return (chaorendatas[id].UPmoney) * level + chaorendatas[id].UPmoney;
         }
         else if (type == "weapon")
         {
             int id = Playeritems_weapon[point].id;
             int level = Playeritems_weapon[point].level;
             return (weapondatas[id - 20].UPmoney) * level + weapondatas[id - 20].UPmoney;
         }
         else if (type == "car")
         {
             int id = Playeritems_car[point].id;
             int level = Playeritems_car[point].level;
             return (carDatas[id - 10].UPmoney) * level + carDatas[id - 10].UPmoney;
         }
         return -1;
     }

     //解锁物品
     //point 当前的下标
     //type  物品类型
     public void equipunlock(int point, string type)
     {
         // Marks the item at slot point of the named pool as unlocked in both copies and saves;
         // combat values are not recomputed because unlocking does not equip.
         data.Load();
         ItemData itemdata;
         if (type == "chaoren")
         {
             //玩家当前超人池中的物品状态变量转换为已经解锁
             itemdata = Playeritems_chaoren[point];
             itemdata.unlock = true;
             Playeritems_chaoren[point] = itemdata;
             data.gameData.Playeritems_chaoren[point] = itemdata;
         }
         else if (type == "weapon")
         {
             //玩家武器物品池中的物品状态变量转换成已解锁
             itemdata = Playeritems_weapon[point];
             itemdata.unlock = true;
             Playeritems_weapon[point] = itemdata;
             data.gameData.Playeritems_weapon[point] = itemdata;
         }
         else if (type == "car")
         {
             //玩家座驾物品池中的物品状态变量转换成已解锁
             itemdata = Playeritems_car[point];
             itemdata.unlock = true;
             Playeritems_car[point] = itemdata;
             data.gameData.Playeritems_car[point] = itemdata;
         }
         data.Save();
     }

     //id判断 超人 武器 座驾 类型 用一个函数
     public void equipunlock(int id)
     {
         // Same id routing as equipreplace(int): 1-9 chaoren, 11-19 car, 21-29 weapon; other ids
         // do nothing.
         if (id > 0 && id < 10)
         {
             equipunlock(GetPointByIDInPlayeritems(id, "chaoren"), "chaoren");
         }
         else if (id > 10 && id < 20)
         {
             equipunlock(GetPointByIDInPlayeritems(id, "car"), "car");
         }
         else if (id > 20 && id < 30)
         {
             equipunlock(GetPointByIDInPlayeritems(id, "weapon"), "weapon");
         }
     }

     //获取一件装备的解锁状态0是锁住 1 是解锁
     public bool EquipLockState(int id)
     {
         // Reads the unlock flag of the item with this id; ids outside the three ranges return
         // false.
         if (id > 0 && id < 10)
         {
             int Point = GetPointByIDInPlayeritems(id, "chaoren");
             return Playeritems_chaoren[Point].unlock;
         }
         else if (id > 10 && id < 20)
         {
             int Point = GetPointByIDInPlayeritems(id, "car");
             return Playeritems_car[Point].unlock;
         }
         else if (id > 20 && id < 30)
         {
             int Point = GetPointByIDInPlayeritems(id, "weapon");
             return Playeritems_weapon[Point].unlock;
         }
         return false;
     }
     //装备解锁UI界面获得解锁金币消耗类型
     public int GetEquipUnlockMoneyKind(int point, string type)
     {

         // Same lookup as GetEquipUpMoneyKind; unlocking and upgrading share the one moneykind
         // column.
         if (type == "chaoren")
         {
             int id = Playeritems_chaoren[point].id;
             return chaorendatas[id].moneykind;
         }
         else if (type == "weapon")
         {
             int id = Playeritems_weapon[point].id;
             return weapondatas[id - 20].moneykind;
         }
         else if (type == "car")
         {
             int id = Playeritems_car[point].id;
             return carDatas[id - 10].moneykind;
         }
         return -1;
     }

     //装备解锁UI界面获得解锁所需要的金币数量
     public int GetEquipUnlockMonyNeed(int point, string type)
     {
         // Returns the flat UnlockMoney from the item's table row, independent of level; -1 for an
         // unknown type.
         if (type == "chaoren")
         {
             int id = Playeritems_chaoren[point].id;
             return chaorendatas[id].UnlockMoney;
         }
         else if (type == "weapon")
         {
             int id = Playeritems_weapon[point].id;
             return weapondatas[id - 20].UnlockMoney;
         }
         else if (type == "car")
         {
             int id = Playeritems_car[point].id;
             return carDatas[id - 10].UnlockMoney;
         }
         return -1;
     }

     //道具的增加和消耗
     public void UseItemAdd(int type, int num)
     {
         // The gate reads the saved count, so adding happens only while it is 98 or less; a
         // negative in-memory count is raised to 0 first and the result is clamped at 99: 95 plus
         // 10 stores 99. Types outside 1 to 4 change nothing.
         data.Load();
         if (type == 1)
         {
             if (data.gameData.item1num + 1 <= 99)
             {
                 if (item1num < 0)
                 {
                     item1num = 0;
                 }
                 item1num += num;
                 //数据保护
                 if (item1num > 99)
                 {
                     item1num = 99;
                 }
                 data.gameData.item1num = item1num;
             }
         }
         else if (type == 2)
         {
             if (data.gameData.item2num + 1 <= 99)
             {
                 if (item2num < 0)
                 {
                     item2num = 0;
                 }
                 item2num += num;
                 if (item2num > 99)
                 {
                     item2num = 99;
                 }
                 data.gameData.item2num = item2num;
             }
         }
         else if (type == 3)
         {
             if (data.gameData.item3num + 1 <= 99)
             {
                 if (item3num < 0)
                 {
                     item3num = 0;
                 }
                 item3num += num;
                 if (item3num > 99)
                 {
                     item3num = 99;
                 }
                 data.gameData.item3num = item3num;
             }
         }
         else if (type == 4)
         {
             if (data.gameData.item4num + 1 <= 99)
             {
                 if (item4num < 0)
                 {
                     item4num = 0;
                 }
                 item4num += num;
                 if (item4num > 99)
                 {
                     item4num = 99;
                 }
                 data.gameData.item4num = item4num;
             }
         }
         data.Save();
     }
     //道具的使用
     //增加次数剩余性的保险装置
     public bool UseItemUse(int type, int num)
     {
         // num is only the stock required for the check; a successful call removes one unit. Types
         // 3 and 4 count the suit bonus item3temp or item4temp as stock and spend it before the
         // saved count.
         data.Load();
         if (type == 1)
         {
             if (item1num < num)
             {
                 data.Save();
                 return false;
             }
             else
             {
                 item1num--;
                 data.gameData.item1num--;
                 item1xiaogouhave = true;
             }

         }
         else if (type == 2)
         {
             if (item2num < num)
             {
                 data.Save();
                 return false;
             }
             else
             {
                 item2num--;
                 data.gameData.item2num--;
                 item2xiaogouhave = true;
             }

         }
         else if (type == 3)
         {
             if ((item3num + item3temp) < num)
             {

                 data.Save();
                 return false;

             }
             else
             {

                 if (item3temp > 0)
                 {
                     item3temp--;
                 }
                 else
                 {
                     item3num--;
                 }
                 data.gameData.item3num = item3num;


             }

         }
         else if (type == 4)
         {
             if ((item4num + item4temp) < num)
             {

                 data.Save();
                 return false;

             }
             else
             {
                 if (item4temp > 0)
                 {
                     item4temp--;
                 }
                 else
                 {
                     item4num--;
                 }
                 data.gameData.item4num = item4num;
             }

         }
         data.Save();
         return true;
     }

     //超人球中  当前装备超人的位置排在第一位，后面的会使用插入排序的方式 按照上手时间排序
     public void chaorensort()
     {
         // Rebuilds the chaoren pool as equipped item first, then unlocked items, then locked
         // ones, each group in descending id order. Empty slots carry id -1 and unlock false, so
         // they fall in the locked group and end up last.
         data.Load();
         ItemData itemdata;
         itemdata = new ItemData();
         System.Collections.Generic.List<ItemData> unlocklist;
         System.Collections.Generic.List<ItemData> locklist;
         unlocklist = new System.Collections.Generic.List<ItemData>();
         locklist = new System.Collections.Generic.List<ItemData>();
         for (int i = 0; i < Playeritems_chaoren.Length; i++)
         {
             if (Playeritems_chaoren[i].id == chaorenid)
             {
                 itemdata = Playeritems_chaoren[i];
             }
             else if (Playeritems_chaoren[i].unlock == false)
             {
                 locklist.Add(Playeritems_chaoren[i]);
             }
             else
             {
                 unlocklist.Add(Playeritems_chaoren[i]);
             }
         }
         // For each i the inner loop swaps any larger id into position i, so each group ends in
         // descending id order: unlocked [2,4,3] becomes [4,3,2].
         ItemData swap;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < unlocklist.Count; j++)
             {
                 if (unlocklist[j].id > unlocklist[p].id)
                 {
                     swap = unlocklist[j];
                     unlocklist[j] = unlocklist[p];
                     unlocklist[p] = swap;
                 }
             }
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < locklist.Count; j++)
             {
                 if (locklist[j].id > locklist[p].id)
                 {
                     swap = locklist[j];
                     locklist[j] = locklist[p];
                     locklist[p] = swap;
                 }
             }
         }
         // Every slot is overwritten with an empty marker before refilling, so no stale entry
         // survives. Example: chaorenid 3 with pool [3,1,5,-1,2], where 1 and 5 are unlocked,
         // becomes [3,5,1,2,-1].
         ItemData recover;
         recover = new ItemData();
         recover.id = -1;
         recover.level = 0;
         recover.type = null;
         recover.unlock = false;
         for (int i = 0; i < Playeritems_chaoren.Length; i++)
         {
             Playeritems_chaoren[i] = recover;
             data.gameData.Playeritems_chaoren[i] = recover;
         }
         Playeritems_chaoren[0] = itemdata;
         data.gameData.Playeritems_chaoren[0] = itemdata;
         int ii = 1;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             Playeritems_chaoren[ii] = unlocklist[i];
             ii++;
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             Playeritems_chaoren[ii] = locklist[i];
             ii++;
         }
         for (int i = 0; i < Playeritems_chaoren.Length; i++)
         {
             data.gameData.Playeritems_chaoren[i] = Playeritems_chaoren[i];
         }
         data.Save();
     }
     //武器球的展示规则
     public void weaponsort()
     {
         // Same ordering as chaorensort, applied to the weapon pool with weaponid as the equipped
         // id.
         data.Load();
         ItemData itemdata;
         itemdata = new ItemData();
         System.Collections.Generic.List<ItemData> unlocklist;
         System.Collections.Generic.List<ItemData> locklist;
         unlocklist = new System.Collections.Generic.List<ItemData>();
         locklist = new System.Collections.Generic.List<ItemData>();
         for (int i = 0; i < Playeritems_weapon.Length; i++)
         {
             if (Playeritems_weapon[i].id == weaponid)
             {
                 itemdata = Playeritems_weapon[i];
             }
             else if (Playeritems_weapon[i].unlock == false)
             {
                 locklist.Add(Playeritems_weapon[i]);
             }
             else
             {
                 unlocklist.Add(Playeritems_weapon[i]);
             }
         }
         ItemData swap;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < unlocklist.Count; j++)
             {
                 if (unlocklist[j].id > unlocklist[p].id)
                 {
                     swap = unlocklist[j];
                     unlocklist[j] = unlocklist[p];
                     unlocklist[p] = swap;
                 }
             }
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < locklist.Count; j++)
             {
                 if (locklist[j].id > locklist[p].id)
                 {
                     swap = locklist[j];
                     locklist[j] = locklist[p];
                     locklist[p] = swap;
                 }
             }
         }
         ItemData recover;
         recover = new ItemData();
         recover.id = -1;
         recover.level = 0;
         recover.type = null;
         recover.unlock = false;
         for (int i = 0; i < Playeritems_weapon.Length; i++)
         {
             Playeritems_weapon[i] = recover;
             data.gameData.Playeritems_weapon[i] = recover;
         }
         Playeritems_weapon[0] = itemdata;
         data.gameData.Playeritems_weapon[0] = itemdata;
         int ii = 1;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             Playeritems_weapon[ii] = unlocklist[i];
             ii++;
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             Playeritems_weapon[ii] = locklist[i];
             ii++;
         }
         for (int i = 0; i < Playeritems_weapon.Length; i++)
         {
             data.gameData.Playeritems_weapon[i] = Playeritems_weapon[i];
         }
         data.Save();
     }
     //座驾球的展示规则
     public void carsort()
     {
         // Same ordering as chaorensort, applied to the car pool with carid as the equipped id.
         data.Load();
         ItemData itemdata;
         itemdata = new ItemData();
         System.Collections.Generic.List<ItemData> unlocklist;
         System.Collections.Generic.List<ItemData> locklist;
         unlocklist = new System.Collections.Generic.List<ItemData>();
         locklist = new System.Collections.Generic.List<ItemData>();
         for (int i = 0; i < Playeritems_car.Length; i++)
         {
             if (Playeritems_car[i].id == carid)
             {
                 itemdata = Playeritems_car[i];
             }
             else if (Playeritems_car[i].unlock == false)
             {
                 locklist.Add(Playeritems_car[i]);
             }
             else
             {
                 unlocklist.Add(Playeritems_car[i]);
             }
         }
         ItemData swap;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < unlocklist.Count; j++)
             {
                 if (unlocklist[j].id > unlocklist[p].id)
                 {
                     swap = unlocklist[j];
                     unlocklist[j] = unlocklist[p];
                     unlocklist[p] = swap;
                 }
             }
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             int p = i;
             int j = i;
             for (; j < locklist.Count; j++)
             {
                 if (locklist[j].id > locklist[p].id)
                 {
                     swap = locklist[j];
                     locklist[j] = locklist[p];
                     locklist[p] = swap;
                 }
             }
         }
         ItemData recover;
         recover = new ItemData();
         recover.id = -1;
         recover.level = 0;
         recover.type = null;
         recover.unlock = false;
         for (int i = 0; i < Playeritems_car.Length; i++)
         {
             Playeritems_car[i] = recover;
             data.gameData.Playeritems_car[i] = recover;
         }
         Playeritems_car[0] = itemdata;
         data.gameData.Playeritems_car[0] = itemdata;
         int ii = 1;
         for (int i = 0; i < unlocklist.Count; i++)
         {
             Playeritems_car[ii] = unlocklist[i];
             ii++;
         }
         for (int i = 0; i < locklist.Count; i++)
         {
             Playeritems_car[ii] = locklist[i];
             ii++;
         }
         for (int i = 0; i < Playeritems_car.Length; i++)
         {
             data.gameData.Playeritems_car[i] = Playeritems_car[i];
         }
         data.Save();
     }

     //任务相关的操作
     public void equipintensifycountAdd()//强化装备任务数
     {
         // Counts one upgrade in both copies, then calls TaskSort so any task whose target this
         // reaches moves up among the claimable entries.
         data.Load();
         equipintensifycount++;
         data.gameData.equipintensifycount++;
         data.Save();
         TaskSort();
     }
     /// <summary>
     /// Counts one more owned item and refreshes the task order, as equipintensifycountAdd does.
     /// </summary>
     public void equipcount_20Add()//拥有装备个数任务数
     {
         data.Load();
         equipcount_20++;
         data.gameData.equipcount_20++;
         data.Save();
         TaskSort();
     }
     /// <summary>
     /// Builds the three task lists from scratch for a save that has none, then orders them and
     /// persists lists and finish marks; LoadPlayer schedules it so taskdatas is already filled.
     /// </summary>
     private void TaskInit()
     {
         data.Load();
         int taskcount = taskdatas.Count;
         int Greenhandtaskpoint = 0;
         int Daytaskpoint = 0;
         int Achievementpoint = 0;
         // Row 0 of taskdatas is the placeholder, so scanning starts at 1; kind 1 goes to
         // Greenhand, kind 2 to Day, kind 3 to Achievement, written in row order.
         for (int i = 1; i < taskcount; i++)
         {

             if (taskdatas[i].kind == 1)
             {
                 Greenhandtasks[Greenhandtaskpoint] = i;
                 Greenhandtaskpoint++;
             }
             else if (taskdatas[i].kind == 2)
             {
                 DayTasks[Daytaskpoint] = i;
                 Daytaskpoint++;
             }
             else if (taskdatas[i].kind == 3)
             {
                 // An achievement enters the list when it has no prerequisite (ForId -1) or its
                 // prerequisite is already marked finished.
                 if (taskdatas[i].ForId == -1)
                 {
                     AchievementTasks[Achievementpoint] = i;
                     Achievementpoint++;
                 }
                 else if (finishtasksContain(taskdatas[i].ForId))
                 {
                     AchievementTasks[Achievementpoint] = i;
                     Achievementpoint++;
                 }
             }
         }

         int templength = Greenhandtasks.Length;
         int taskid;//任务的ID
         int Finishlength = 0;
         //新手任务数据排序
         for (int i = 0; i < templength; i++)
         {
             taskid = Greenhandtasks[i];
             // A finished task is moved to the last slot; i-- makes the next pass look at the
             // entry that slid into slot i, and shrinking templength stops the moved task from
             // being visited again. [A,B,C,D] with B finished becomes [A,C,D,B].
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Greenhand", i, Greenhandtasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Greenhand"))
             {
                 Arrayinsert("Greenhand", i, Finishlength);
                 Finishlength++;
             }
         }
         Finishlength = 0;
         templength = DayTasks.Length;
         for (int i = 0; i < templength; i++)
         {
             taskid = DayTasks[i];
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Day", i, DayTasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Day"))
             {
                 Arrayinsert("Day", i, Finishlength);
                 Finishlength++;
             }
         }

         Finishlength = 0;
         templength = AchievementTasks.Length;
         for (int i = 0; i < templength; i++)
         {
             taskid = AchievementTasks[i];
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Achievement", i, Greenhandtasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Achievement"))
             {
                 Arrayinsert("Achievement", i, Finishlength);
                 Finishlength++;
             }
         }
         for (int i = 0; i < AchievementTasks.Length; i++)
         {
             data.gameData.AchievementTasks[i] = AchievementTasks[i];
         }
         for (int i = 0; i < DayTasks.Length; i++)
         {
             data.gameData.DayTasks[i] = DayTasks[i];
         }
         for (int i = 0; i < Greenhandtasks.Length; i++)
         {
             data.gameData.Greenhandtasks[i] = Greenhandtasks[i];
         }

         for (int i = 0; i < finishtasks.Length; i++)
         {
             data.gameData.finishtasks[i] = finishtasks[i];
         }
         data.Save();
     }

     /// <summary>
     /// Moves the entry at curpoint to targetpoint and shifts the ones between by a slot:
     /// [7,8,9,10] from 1 to 3 gives [7,9,10,8], from 2 to 0 gives [9,7,8,10]. Equal positions or a
     /// target past the list's end leave it unchanged.
     /// </summary>
     private void Arrayinsert(string type, int curpoint, int targetpoint)//插入排序
     {
         int taskid;
         if (type == "Greenhand")
         {
             if (targetpoint >= Greenhandtasks.Length)
             {
                 return;
             }
             if (curpoint == targetpoint)
             {
                 return;
             }
             taskid = Greenhandtasks[curpoint];
             if (curpoint > targetpoint)
             {
                 for (int i = curpoint; i > targetpoint; i--)
                 {
                     Greenhandtasks[i] = Greenhandtasks[i - 1];
                 }
                 Greenhandtasks[targetpoint] = taskid;
             }
             else
             {
                 for (int i = curpoint; i < targetpoint; i++)
                 {
                     Greenhandtasks[i] = Greenhandtasks[i + 1];
                 }
                 Greenhandtasks[targetpoint] = taskid;
             }
         }
         else if (type == "Day")
         {
             if (targetpoint >= DayTasks.Length)
             {
                 return;
             }
             if (curpoint == targetpoint)
             {
                 return;
             }
             taskid = DayTasks[curpoint];
             if (curpoint > targetpoint)
             {
                 for (int i = curpoint; i > targetpoint; i--)
                 {
                     DayTasks[i] = DayTasks[i - 1];
                 }
                 DayTasks[targetpoint] = taskid;
             }
             else
             {
                 for (int i = curpoint; i < targetpoint; i++)
                 {
                     DayTasks[i] = DayTasks[i + 1];
                 }
                 DayTasks[targetpoint] = taskid;
             }
         }
         else if (type == "Achievement")
         {
             if (targetpoint >= AchievementTasks.Length)
             {
                 return;
             }
             if (curpoint == targetpoint)
             {
                 return;
             }
             taskid = AchievementTasks[curpoint];
             if (curpoint > targetpoint)
             {
                 for (int i = curpoint; i > targetpoint; i--)
                 {
                     AchievementTasks[i] = AchievementTasks[i - 1];
                 }
                 AchievementTasks[targetpoint] = taskid;
             }
             else
             {
                 for (int i = curpoint; i < targetpoint; i++)
                 {
                     AchievementTasks[i] = AchievementTasks[i + 1];
                 }
                 AchievementTasks[targetpoint] = taskid;
             }
         }
     }

     /// <summary>
     /// Task ids are 1-based here: id 3 checks finishtasks[2]. Any value other than -1 counts as
     /// finished, so ids must lie between 1 and 17.
     /// </summary>
     public bool finishtasksContain(int id)//判断是否存在某个值
     {
         if (finishtasks[id - 1] != -1)//从 0 开始
         {
             return true;
         }
         else
         {
             return false;
         }

     }

     /// <summary>
     /// With ("Taskfinish", id) it first marks that task finished in both copies; then it rebuilds
     /// all three lists from taskdatas, orders them like TaskInit and persists lists and finish
     /// marks. With no arguments it only rebuilds and reorders.
     /// </summary>
     public void TaskSort(params object[] args)//任务排序行为
     {//第一个行为类型 下面可以扩展其他行为

         data.Load();
         if (args.Length >=2)
         {
             if ((string)args[0] == "Taskfinish")
             {
                 finishtasks[(int)args[1] - 1] = 1;
                 data.gameData.finishtasks[(int)args[1] - 1] = 1;
             }
             
            
         }

         int taskcount = taskdatas.Count;
         int Greenhandtaskpoint = 0;
         int Daytaskpoint = 0;
         int Achievementpoint = 0;
         // Greenhand and Day lists are rewritten in row order from index 0 on each call, so their
         // slot count must match the number of rows of each kind.
         for (int i = 1; i < taskcount; i++)
         {
             if (taskdatas[i].kind == 1)
             {
                 Greenhandtasks[Greenhandtaskpoint] = i;
                 Greenhandtaskpoint++;
             }
             else if (taskdatas[i].kind == 2)
             {
                 DayTasks[Daytaskpoint] = i;
                 Daytaskpoint++;
             }
             else if (taskdatas[i].kind == 3)
             {
                 // An unfinished achievement is listed once its prerequisite is finished or it has
                 // none. With chain 8 (ForId -1, NextId 9) and 9 (ForId 8, NextId -1): first 8
                 // shows; after 8 is claimed, 9 replaces it.
                 if (taskdatas[i].ForId == -1 || finishtasksContain(taskdatas[i].ForId))
                 {
                     if (!finishtasksContain(i))
                     {
                         AchievementTasks[Achievementpoint] = i;
                         Achievementpoint++;
                         continue;
                     }
                 }
                 // A finished achievement stays listed only when it ends its chain (NextId -1), so
                 // after 9 is claimed it remains visible in its finished state.
                 if (taskdatas[i].NextId == -1 && finishtasksContain(i))
                 {
                     AchievementTasks[Achievementpoint] = i;
                     Achievementpoint++;
                 }
             }
         }

         // Same three-pass ordering as TaskInit: claimable tasks move to the front in encounter
         // order, finished ones to the back.
         int templength = Greenhandtasks.Length;
         int taskid;//任务的ID
         int Finishlength = 0;
         //新手任务数据排序
         for (int i = 0; i < templength; i++)
         {
             taskid = Greenhandtasks[i];
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Greenhand", i, Greenhandtasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Greenhand"))
             {
                 Arrayinsert("Greenhand", i, Finishlength);
                 Finishlength++;
             }
         }
         Finishlength = 0;
         templength = DayTasks.Length;
         for (int i = 0; i < templength; i++)
         {
             taskid = DayTasks[i];
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Day", i, DayTasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Day"))
             {
                 Arrayinsert("Day", i, Finishlength);
                 Finishlength++;
             }
         }

         Finishlength = 0;
         templength = AchievementTasks.Length;
         for (int i = 0; i < templength; i++)
         {
             taskid = AchievementTasks[i];
             if (finishtasksContain(taskid))
             {
                 Arrayinsert("Achievement", i, Greenhandtasks.Length - 1);
                 i--;
                 templength = templength - 1;
             }
             else if (TaskFinishJuge(taskid, "Achievement"))
             {
                 Arrayinsert("Achievement", i, Finishlength);
                 Finishlength++;
             }
         }
         // The finish marks are persisted too, because the Taskfinish branch above may have
         // changed one.
         for (int i = 0; i < AchievementTasks.Length; i++)
         {
             data.gameData.AchievementTasks[i] = AchievementTasks[i];
         }
         for (int i = 0; i < DayTasks.Length; i++)
         {
             data.gameData.DayTasks[i] = DayTasks[i];
         }
         for (int i = 0; i < Greenhandtasks.Length; i++)
         {
             data.gameData.Greenhandtasks[i] = Greenhandtasks[i];
         }
         
         for (int i = 0; i < finishtasks.Length; i++)
         {
             data.gameData.finishtasks[i] = finishtasks[i];
         }
         data.Save();
     }
     /// <summary>
     /// Compares a counter chosen by taskfinishType with the task's asknum: for a non-Day list,
     /// type 1 with asknum 5 is met once StoryModelcount reaches 5. Unknown types are never met.
     /// </summary>
     private bool TaskFinishJuge(int id, string type)//判断任务达成的状态
     {
         int finishType = taskdatas[id].taskfinishType;
         int num = taskdatas[id].asknum;
         if (type != "Day")
         {
             switch (finishType)
             {
                 case 1:
                     if (StoryModelcount >= num)
                         return true;
                     else
                         return false;
                 case 2:
                     if (UnlimitedModelcount >= num)
                         return true;
                     else
                         return false;
                 case 3:
                     if (ChallengeModelCount >= num)
                         return true;
                     else
                         return false;
                 case 4:
                     if (equipintensifycount >= num)
                         return true;
                     else
                         return false;
                 case 5:
                     if (xingxinghave >= num)
                         return true;
                     else
                         return false;
                 case 6:
                     if (monsterkillcount >= num)
                         return true;
                     else
                         return false;
                 case 7:
                     if (bosskillcount >= num)
                         return true;
                     else
                         return false;
                 case 8:
                     if (equipcount_20 >= 1)
                         return true;
                     else
                         return false;
                 default:
                     return false;
             }

         }
         else    //下面就是每天都可以重置完成次数的任务
         {

             // Day tasks read the daily temp counters, which GuankatiaozhanCountClear_Day zeroes,
             // and only types 1 to 3 can be met.
             switch (finishType)
             {
                 case 1:
                     if (StoryModelcounttemp >= num)
                         return true;
                     else
                         return false;
                 case 2:
                     if (UnlimitedModelcounttemp >= num)
                         return true;
                     else
                         return false;
                 case 3:
                     if (ChallengeModelCounttemp >= num)
                         return true;
                     else
                         return false;
                 default:
                     return false;
             }

         }

     }

     /// <summary>
     /// The three accepted type strings all mark the task finished through TaskSort; any other
     /// string does nothing.
     /// </summary>
     public void TaskFnishAwardGet(string type, int id)//任务达成后的奖励领取
     {
         if (type == "Greenhandtask")
         {
             TaskSort("Taskfinish", id);
         }
         else if (type == "DayTask")
         {
             TaskSort("Taskfinish", id);
         }
         else if (type == "AchievementTask")
         {
             TaskSort("Taskfinish", id);
         }

     }

     /// <summary>
     /// Recounts claimable tasks per list, reorders the lists, then publishes the total in
     /// CurTaskAwardGetCount.
     /// </summary>
     public void TaskFinishAwardCountGet()//改变特殊标记位获取对应条件的任务数量
     {
         //清空上一次调用的数量
         GreenhandtaskFinishcount = 0;
         DayTaskFinishcount = 0;
         AchievementFinishcount = 0;
         //读取数据
         for (int i = 0; i < Greenhandtasks.Length; i++)
         {
             if (!finishtasksContain(Greenhandtasks[i]))
                 if (TaskFinishJuge(Greenhandtasks[i], "Greenhand"))
                     GreenhandtaskFinishcount++;
         }
         for (int i = 0; i < DayTasks.Length; i++)
         {
             if (!finishtasksContain(DayTasks[i]))
                 if (TaskFinishJuge(DayTasks[i], "Day"))
                     DayTaskFinishcount++;
         }
         for (int i = 0; i < AchievementTasks.Length; i++)
         {
             if (!finishtasksContain(AchievementTasks[i]))
                 if (TaskFinishJuge(AchievementTasks[i], "Achievement"))
                     AchievementFinishcount++;
         }

         //进行排序
         TaskSort();
         //读取数据
         CurTaskAwardGetCount = GreenhandtaskFinishcount + DayTaskFinishcount + AchievementFinishcount;
     }

     //读取怪物的HP/Attack
     public int GetMonsterHPById(int id)
     {
         // Linear search by id; an unknown id returns 0, as does id 0, which matches the
         // placeholder row.
         for (int i = 0; i < monsterdatas.Count; i++)
         {
             if (monsterdatas[i].id == id)
             {
                 return monsterdatas[i].HP;
             }
         }
         return 0;
     }
     /// <summary>
     /// Same search as GetMonsterHPById, returning the Hurt column.
     /// </summary>
     public int GetMonsterHurtById(int id)
     {
         for (int i = 0; i < monsterdatas.Count; i++)
         {
             if (monsterdatas[i].id == id)
             {
                 return monsterdatas[i].Hurt;
             }
         }
         return 0;
     }
     //数字转换成Sting类型
     public string NumberToString(int num)//将int 变量 转变成 string
     {
         return num.ToString();
     }
     //装备等级表达式
     public string LevelNumToString(int level)//将级别 1到9 的级别 显示成 001 到 009，10到99级别表现成010到099，100到999表现成100到999
     {
         // Pads to three digits: 7 gives "007", 42 gives "042", 512 gives "512"; 0, negatives and
         // 1000 or more return null.
         if (level < 10 && level > 0)
         {
             return "00" + level;
         }
         else if (level >= 10 && level < 100)
         {
             return "0" + level;
         }
         else if (level >= 100 && level < 1000)
         {
             return level.ToString();
         }
         return null;

     }


	/// <summary>
	/// Weighs distance six times as much as damage: hurtout 5 and traveldistance 10 give 50 + 600 =
	/// 650.
	/// </summary>
	public int scoreGet(int hurtout,int traveldistance)
	{
		int score = hurtout*10 + traveldistance*60;
		return score;
     }


    /* 
  * 每日签到重置次数 
 */
     public void CheckTaskFinish()
     {
         // Counts one more check-in day, stamps today's device date and raises CheckAwardGet,
         // persisting all five values together.
         data.Load();
         CurDay++;
         lastyear = System.DateTime.Now.Year;
         lastmonth = System.DateTime.Now.Month;
         lastday = System.DateTime.Now.Day;
         CheckAwardGet = true;
         data.gameData.CurDay = CurDay;
         data.gameData.lastyear = lastyear;
         data.gameData.lastmonth = lastmonth;
         data.gameData.lastday = lastday;
         data.gameData.CheckAwardGet = CheckAwardGet;
         data.Save();
     }



     /* 
       * 通关记录，当前关卡剧情模式通关，玩家取得相应的星星资源，改变相应的计数器 
       * 不能通过无尽模式和挑战模式获得相应的次数 
      */

     public void guangkaireocrd(int num)//把数据写进数据文件
     {
         // Only a better result is written. curtrackid 4, stored 1, num 5: num is clamped to 3,
         // xingxinghave gains 2 and 3 is stored. The clamp follows the comparison, so a stored 3
         // with num 5 rewrites 3 and adds nothing.
         if (guankapassrecord[curtrackid - 1] < num)
         {
             data.Load();
             // A negative stored value is raised to 0 first, so the star gain counts from zero.
             if (guankapassrecord[curtrackid - 1] < 0)
             {
                 guankapassrecord[curtrackid - 1] = 0;//重置

             }
             if (num > 3)
             {
                 num = 3;
             }
             xingxinghave += (num - guankapassrecord[curtrackid - 1]);
             guankapassrecord[curtrackid - 1] = num;
             data.gameData.guankapassrecord[curtrackid - 1] = num;
             data.gameData.xingxinghave = xingxinghave;
             data.Save();
         }
     }
     /* 
     * 通关剧情模式后解锁关卡关卡数累加
     * 不能通过无尽模式和挑战模式获得相应的次数 
    */
     public void guankaijiesuo()
     {
         // Unlocks the next level only when the current one is at or beyond the highest reached:
         // curmaxlevel 4 with curtrackid 4 gives 5. curtrackid 32 or more leaves it unchanged,
         // since the record has 32 entries.
         if (curmaxlevel <= curtrackid && curtrackid < 32)
         {
             data.Load();
             curmaxlevel = curtrackid + 1;
             data.gameData.curmaxlevel = curtrackid + 1;
             data.Save();
         }
     }
     /* 
    * 通关无尽模式记分
    * 不能通过无尽模式和挑战模式获得任务相应的次数 
   */
     public void wujinmoshirecord(int score)//把无尽模式的得分记录在游戏数据中
     {
         // Saves only a new best; equal or lower scores are ignored without touching data.
         if (score > wujinmoshiscore)
         {
             data.Load();
             wujinmoshiscore = score;
             data.gameData.wujinmoshiscore = score;
             data.Save();
         }
     }
     /* 
	 * 通关挑战模式记分
	 * 不能通过无尽模式和挑战模式获得任务相应的次数 
	*/
     public void tiaozhanmoshirecord(int score)//把挑战模式的得分记录在游戏数据中
     {
         // Same as wujinmoshirecord, for the challenge-mode best.
         if (score > tiaozhanmoshiscore)
         {
             data.Load();
             tiaozhanmoshiscore = score;
             data.gameData.tiaozhanmoshiscore = score;
             data.Save();
         }
     }

     /* 
    * 通关剧情模式后计数器累加
    * 不能通过无尽模式和挑战模式获得任务相应的次数 
   */
     public void StoryModeltiaozhan_Add()//通过一局剧情模式次数加一 并且记录相应的数量
     {
         // Raises both the cumulative and the daily story counter in both copies; it does not call
         // TaskSort, so task order refreshes on the next TaskSort or TaskFinishAwardCountGet.
         data.Load();
         StoryModelcount++;
         StoryModelcounttemp++;
         data.gameData.StoryModelcount++;
         data.gameData.StoryModelcounttemp++;
         data.Save();
     }
     /* 
    * 通关挑战模式后计数器累加
    * 不能通过无尽模式和挑战模式获得任务相应的次数 
   */
     public void ChallengeModeltiaozhan_Add()//通过一局挑战次数加1 并且记录相应的数量
     {
         // Challenge-mode counterpart of StoryModeltiaozhan_Add.
         data.Load();
         ChallengeModelCount++;
         ChallengeModelCounttemp++;
         data.gameData.ChallengeModelCount++;
         data.gameData.ChallengeModelCounttemp++;
         data.Save();
     }
     /* 
   * 通关无尽模式后计数器累加
   * 不能通过无尽模式和挑战模式获得任务相应的次数 
  */
     public void UnlimitedModeltiaozhan_Add()//通过一局无尽模式 并且记录挑战的相应数量
     {
         // Unlimited-mode counterpart of StoryModeltiaozhan_Add.
         data.Load();
         UnlimitedModelcount++;
         UnlimitedModelcounttemp++;
         data.gameData.UnlimitedModelcount++;
         data.gameData.UnlimitedModelcounttemp++;
         data.Save();
     }
     /* 
   * 更新击杀怪物个数
   * 修改任务完成的条件，在完成任务可以点击领奖之前都需要实时更新记录
  */

     public void MonsterKillNumUpdate(int num)//击杀所有怪物的次数
     {
         // Adds num kills to both copies; task order is not refreshed here.
         data.Load();
         monsterkillcount += num;
         data.gameData.monsterkillcount += num;
         data.Save();
     }
     public void BossKillNumUpdate(int num)//击杀所有Boss的次数
     {
         // Boss counterpart of MonsterKillNumUpdate.
         data.Load();
         bosskillcount += num;
         data.gameData.bosskillcount += num;
         data.Save();
     }
     //每日挑战模式次数清空
     public void GuankatiaozhanCountClear_Day()
     {
         // Starts a new day for daily tasks: zeroes the three temp counters and stamps the device
         // date.
         StoryModelcounttemp = 0;
         ChallengeModelCounttemp = 0;
         UnlimitedModelcounttemp = 0;
         lastyerar_task = System.DateTime.Now.Year;
         lastmonth_task = System.DateTime.Now.Month;
         lastday_task = System.DateTime.Now.Day;
         data.Load();
         data.gameData.StoryModelcounttemp = 0;
         data.gameData.ChallengeModelCounttemp = 0;
         data.gameData.UnlimitedModelcounttemp = 0;
         data.gameData.lastday_task = lastday_task;
         data.gameData.lastmonth_task = lastmonth_task;
         data.gameData.lastyerar_task = lastyerar_task;
         // Indices 4 to 6 are the finish marks of task ids 5 to 7 under finishtasksContain's id -
         // 1 rule; putting them back to -1 lets those tasks be claimed again.
         finishtasks[4] = -1;
         finishtasks[5] = -1;
         finishtasks[6] = -1;
         data.gameData.finishtasks[4] = -1;
         data.gameData.finishtasks[5] = -1;
         data.gameData.finishtasks[6] = -1;
         data.Save();
     }



     //战役进出次数恢复
     public void taozhancountRecover()
     {
         // Refills both entry counts to their caps of 3 and 10 and stamps the device date.
         data.Load();
         ChallengeModelHave = 3;
         UnlimitedModelHave = 10;
         data.gameData.ChallengeModelHave = 3;
         data.gameData.UnlimitedModelHave = 10;
         lastyerar_taozhan = System.DateTime.Now.Year;
         lastmonth_taozhan = System.DateTime.Now.Month;
         lastday_taozhan = System.DateTime.Now.Day;
         data.gameData.lastday_taozhan = lastday_taozhan;
         data.gameData.lastmonth_taozhan = lastmonth_taozhan;
         data.gameData.lastyerar_taozhan = lastyerar_taozhan;
         data.Save();
     }

     //战役进入次数添加
     public void taozhancountadd(int type, int num)
     {
         // Type 1 adds to the challenge count, type 2 to the unlimited one; both are then clamped,
         // so 2 plus 5 challenge entries stores 3. Other types only re-clamp and save.
         data.Load();
         if (type == 1)
         {
             ChallengeModelHave += num;
         }
         else if (type == 2)
         {
             UnlimitedModelHave += num;
         }
         if (ChallengeModelHave > 3)
         {
             ChallengeModelHave = 3;
         }
         if (UnlimitedModelHave > 10)
         {
             UnlimitedModelHave = 10;
         }
         data.gameData.ChallengeModelHave = ChallengeModelHave;
         data.gameData.UnlimitedModelHave = UnlimitedModelHave;
         data.Save();
     }
     //战役进入次数消耗
     public bool taozhancountuse(int type)
     {
         // Spends one entry of the chosen type and returns true; returns false without saving when
         // none are left or the type is neither 1 nor 2.
         data.Load();
         if (type == 1)
         {
             if (ChallengeModelHave > 0)
             {
                 ChallengeModelHave--;
                 data.gameData.ChallengeModelHave = ChallengeModelHave;
                 data.Save();
                 return true;
             }
         }
         else if (type == 2)
         {
             if (UnlimitedModelHave > 0)
             {
                 UnlimitedModelHave--;
                 data.gameData.UnlimitedModelHave = UnlimitedModelHave;
                 data.Save();
                 return true;
             }
         }
         return false;
     }
     //新手引导操作
     public void GreenHandOperation(int type)
     {

         // Each case sets one guide flag in both copies and saves; unknown types do nothing.
         switch (type)
         {
             case 1:
                 data.Load();
                 IsGreenHandTishi = true;
                 data.gameData.IsGreenHandTishi = true;
                 data.Save();
                 break;
             case 2:
                 data.Load();
                 IsGetGreenHandlibao = true;
                 data.gameData.IsGetGreenHandlibao = true;
                 data.Save();
                 break;
             case 3:
                 data.Load();
                 ISqianghuanFirst = true;
                 data.gameData.ISqianghuanFirst = true;
                 // Starts the online-time ticker that Start skips while this flag is false.
                 base.InvokeRepeating("OnLineTimeAdd", 10, 10);//每隔十秒增加在线时间
                 data.Save();
                 break;
             case 4:
                 data.Load();
                 IsSuipianTishi = true;
                 data.gameData.IsSuipianTishi = true;
                 data.Save();
                 break;
             case 5:
                 data.Load();
                 IsMonstrKillTishi = true;
                 data.gameData.IsMonstrKillTishi = true;
                 data.Save();
                 break;
             case 6:
                 data.Load();
                 IsBossKillTishi = true;
                 data.gameData.IsBossKillTishi = true;
                 data.Save();
                 break;
         }
     }
     /// <summary>
     /// Counts one login in both copies.
     /// </summary>
     public void GameLoginCoutAdd()//玩家登陆游戏总的计数次数
     {
         data.Load();
         Logincout++;
         data.gameData.Logincout++;
         data.Save();
     }
     /*
        音乐接口
    */ 
     public void AudioSet(bool open)
     {
         // Stores the setting in both copies and stops or starts audiomange accordingly; the field
         // is set before data.Load, so reading it stays consistent even if Load touches
         // data.gameData.
         Musichave = open;
         data.Load();
         data.gameData.Musichave = open;
         if (!open)
         {
             audiomange.Stop();
         }
         else
         {
             audiomange.Play();
         }
         data.Save();
     }
     public void playeraudioplay(string audioname)
     {
	        // This and the following audio methods forward straight to audiomange and keep no
	        // state of their own.
	        audiomange.PlayerPlay(audioname);
     }
     public void shengjiaudioplay(string audioname)
     {
	        audiomange.shengjiplay(audioname);
     }
     public void AudioPlay(string audioname)
     {
         audiomange.Play(audioname);
     }
     public void AudioPlayLoopStop()
     {
         audiomange.AudioPlayLoopStop();
     }
     public void AudioStop()
     {
         audiomange.Stop();
     }


     public void AudioPlayBgm(string bgmname)
     {
         audiomange.BGMPlay(bgmname);
     }

     public void Bgmvolume(float volume)
     {
         audiomange.Bgmvolume(volume);
     }
     public void NotimePlay()
     {
         audiomange.NotimePlayer();
     }

     public void NotimeStop()
     {
         audiomange.NoTimeStop();
     }
     /*
        音乐接口
    */ 
     /* 
    * 玩家装备出现套装加成取消套装效果
     * 函数的作用就是超人 装备 武器套装集齐的时候的属性翻倍，或者对应装备的属性翻倍，没有集齐取消该属性翻倍的属性
   */
     public void SuitAddition()
     {
         // A set is complete when chaoren, car and weapon share a final digit: 3, 13 and 23 set
         // item4temp to 1. An incomplete set changes nothing, so SuitCancel must be called to
         // clear an old bonus.
         if (chaorenid == carid - 10 && chaorenid == weaponid - 20)
         {
             if (chaorenid == 1)
             {
                 ALLAttributeAdd = true;
                 GoldAdd = false;
                 item3temp = 0;
                 item4temp = 0;
                 Freeresurgence = false;
             }
             else if (chaorenid == 2)///物理武器
             {
                 ALLAttributeAdd = false;
                 GoldAdd = false;
                 item3temp = 1;
                 item4temp = 0;
                 Freeresurgence = false;
             }
             else if (chaorenid == 3)
             {
                 ALLAttributeAdd = false;
                 GoldAdd = false;
                 item3temp = 0;
                 item4temp = 1;
                 Freeresurgence = false;
             }
             else if (chaorenid == 4)
             {
                 ALLAttributeAdd = false;
                 GoldAdd = true;
                 item3temp = 0;
                 item4temp = 0;
                 Freeresurgence = false;
             }
             else if (chaorenid == 5)
             {
                 ALLAttributeAdd = false;
                 GoldAdd = false;
                 item3temp = 0;
                 item4temp = 0;
                 Freeresurgence = true;
             }
         }
     }

     //套装解除 装备过度 的时候执行
     public void SuitCancel()
     {
         // Clears every suit bonus that SuitAddition can set.
         ALLAttributeAdd = false;
         GoldAdd = false;
         item3temp = 0;
         item4temp = 0;
         Freeresurgence = false;
     }
     /* 
    * 礼包购买相关
    * 
  */
     public void LibaoBuy(int type)
     {
         // Types 1 to 3 set one purchase flag in both copies; other types only save.
         data.Load();
         switch (type)
         {
             case 1:
                 //首充礼包
                 libao1Buy = true;
                 data.gameData.libao1Buy = true;
                 data.Save();
                 break;
             case 2://1日礼包
                 libao2buy = true;
                 data.gameData.libao2buy = true;
                 data.Save();
                 break;
             case 3://永久资源礼包
                 libao3buy = true;
                 data.gameData.libao3buy = true;
                 data.Save();
                 break;
             default:
                 data.Save();
                 break;
         }

     }


     //水晶领取情况
     public void ShuijinGet()
     {
         // Prefers the network date when all three parts are non-zero, else the device date, then
         // stamps it and raises CheckAwardGet_shuijin.
         data.Load();
         if (CurDay_Net != 0 && CurMouth_Net != 0 && CurYear_Net != 0)
         {
             lastday_shuijin = CurDay_Net;
             lastmonth_shuijin = CurMouth_Net;
             lastyear_shuijin = CurYear_Net;
         }
         else
         {
             lastday_shuijin = System.DateTime.Now.Day;
             lastmonth_shuijin = System.DateTime.Now.Month;
             lastyear_shuijin = System.DateTime.Now.Year;
         }
         data.gameData.lastday_shuijin = lastday_shuijin;
         data.gameData.lastmonth_shuijin = lastmonth_shuijin;
         data.gameData.lastyear_shuijin = lastyear_shuijin;
         CheckAwardGet_shuijin = true;
         data.gameData.CheckAwardGet_shuijin = true;
         data.Save();
     }

     //更新玩家抽奖时间
     public void ChouJiangTimeUpdate()
     {
         // Stamps the draw date with the same network-or-device choice as ShuijinGet and resets
         // ChouJiangCount to 0.
         data.Load();
         if (CurDay_Net != 0 && CurMouth_Net != 0 && CurYear_Net != 0)
         {
             lastday_ChouJiang = CurDay_Net;
             lastmonth_ChouJiang = CurMouth_Net;
             lastyear_ChouJiang = CurYear_Net;
         }
         else
         {
             lastday_ChouJiang = System.DateTime.Now.Day;
             lastmonth_ChouJiang = System.DateTime.Now.Month;
             lastyear_ChouJiang = System.DateTime.Now.Year;
         }
         data.gameData.lastday_ChouJiang = lastday_ChouJiang;
         data.gameData.lastmonth_ChouJiang = lastmonth_ChouJiang;
         data.gameData.lastyear_ChouJiang = lastyear_ChouJiang;
         ChouJiangCount = 0;
         data.gameData.ChouJiangCount = ChouJiangCount;
         data.Save();
     }

     //验证是否免费抽奖
     public void ChouJiangFreeUpdate()
     {

         // Counts a free draw while CheckAwardGet_ChouJiang is true; the flag itself is written
         // back unchanged.
         data.Load();

         if (CheckAwardGet_ChouJiang)
         {
             ChouJiangCount++;
             data.gameData.ChouJiangCount = ChouJiangCount;
         }
         data.gameData.CheckAwardGet_ChouJiang = CheckAwardGet_ChouJiang;
         data.Save();

     }

     /*
         获取月卡
     */
     public void baoyuebuy(bool state)
     {
         // Sets the month-card flag in both copies to the given state.
         data.Load();
         ISbaoyue = state;
         data.gameData.ISbaoyue = state;
         data.Save();
     }
     //更新记录领取时间
     public void baoyueawardget()
     {
         // Uses the network month and year when both are non-zero, else the device clock, then
         // marks the reward taken and saves.
         data.Load();
         if (CurMouth_Net != 0 && CurYear_Net != 0) {
             Lastyear_baoyue = CurYear_Net;
             lastmonth_baoyue = CurMouth_Net;
         } else {
             lastmonth_baoyue = System.DateTime.Now.Month;
             Lastyear_baoyue = System.DateTime.Now.Year;
         }

         ISbaoyueawardget = true;
         data.gameData.ISbaoyueawardget = true;
         data.gameData.lastmonth_baoyue = lastmonth_baoyue;
         data.gameData.Lastyear_baoyue = Lastyear_baoyue;
         data.Save();
     }

     static string GetDataPath()
     {
         return UnityEngine.Application.persistentDataPath + "/";
     }
}
