/*
 * Save record for player progress: equipment inventories, currencies, level and task progress,
 * daily counters and last-seen dates for each timed reward. The constructor fills in the state of
 * a new player, and GameDataMange hands the whole object to its XML saver.
 */
using UnityEngine;

public class GameData {
    /// <summary>
    /// GameDataMange fills this with the device identifier, and a loaded file whose key differs is
    /// discarded.
    /// </summary>
    public string key;
    public ItemData[] Playeritems_chaoren;
    public ItemData[] Playeritems_car;
    public ItemData[] Playeritems_weapon;
    public int chaorenid;
    public int carid;
    public int weaponid;
    public int gold;//硕石数量
    public int zuanshi;
    public bool Musichave;
    public int curmaxlevel;
    public int[] guankapassrecord;
    public int item1num;
    public int item2num;
    public int item3num;
    public int item4num;
    public int shuijin;//水晶数量
    public int ChallengeModelCount;
    public int UnlimitedModelcount;
    public int StoryModelcount;
    public int equipintensifycount;//今日装备强化次数。
    public int xingxinghave;//拥有的角色星星数量。
    public int monsterkillcount;//每日杀死小怪数量
    public int bosskillcount;//每日杀死精英怪数量
    public int equipcount_20;//每日20级装备数量
    //-----任务系统相关-----------------------------
    public int[] finishtasks;//历史可完成任务列表，如果为-1，则代表未开启任务，否则都可开。
    public int CurTaskAwardGetCount;//3次开启奖励领取。
    public int[] Greenhandtasks;
    public int[] DayTasks;
    public int[] AchievementTasks;
    public int GreenhandtaskFinishcount;
    public int DayTaskFinishcount;
    public int AchievementFinishcount;
    public int ChallengeModelCounttemp;//每日挑战模式关卡数
    public int UnlimitedModelcounttemp;//每日无尽模式关卡数
    public int StoryModelcounttemp;//每日故事模式关卡数
    public int lastyerar_task;
    public int lastmonth_task;
    public int lastday_task;
    public int Logincout;
    //-----任务系统相关-----------------------------
    public int CurDay;//当前游戏天数，控制奖励，每登陆0.5天加1
    public int lastyear;
    public int lastmonth;
    public int lastday;
    public bool CheckAwardGet;
    public int tiaozhanmoshiscore;
    public int wujinmoshiscore;
    public bool ISbaoyue;
    public bool ISbaoyueawardget;
    public int Lastyear_baoyue;
    public int lastmonth_baoyue;

    public int CurDay_shuijin;//当前游戏天数，控制领取每日水晶奖励，每登陆0.5天加1
    public int lastyear_shuijin;
    public int lastmonth_shuijin;
    public int lastday_shuijin;
    public bool CheckAwardGet_shuijin;

    public int lastyear_ChouJiang;
    public int lastmonth_ChouJiang;
    public int lastday_ChouJiang;
    public bool CheckAwardGet_ChouJiang;
    public int ChouJiangCount;

    public int lastyear_OnLine;
    public int lastmouth_OnLine;
    public int lastday_OnLine;
    public float OnLineTime;
    public int Online_count;

    public int UnlimitedModelHave;
    public int ChallengeModelHave;

    public int lastyerar_taozhan;
    public int lastmonth_taozhan;
    public int lastday_taozhan;

    public bool libao1Buy;
    public bool libao2buy;
    public bool libao3buy;

    public bool IsGreenHandTishi;
    public bool IsGetGreenHandlibao;
    public bool ISqianghuanFirst;
    public bool IsSuipianTishi;

    public bool IsMonstrKillTishi;
    public bool IsBossKillTishi;
    /// <summary>
    /// Fields not assigned here, such as shuijin, the kill counts and the libao flags, keep the
    /// language defaults of 0 and false.
    /// </summary>
    public GameData()
    {
        this.chaorenid = 1;
        this.carid = 11;
        this.weaponid = 21;
        //------初始化装备信息----------------------------------------------
        Playeritems_car = new ItemData[5];
        Playeritems_chaoren = new ItemData[5];
        Playeritems_weapon = new ItemData[5];
        // Each slot of the three five-slot equipment arrays receives this placeholder with id -1
        // and unlock false, marking it empty.
        ItemData INIT_Item = new ItemData();
        INIT_Item.id = -1;
        INIT_Item.level = 0;
        INIT_Item.type = null;
        INIT_Item.unlock = false;
        // A single loop fills all three arrays, which relies on them sharing the length 5.
        for (int i = 0; i < Playeritems_car.Length; i++)
        {
            Playeritems_car[i] = INIT_Item;
            Playeritems_chaoren[i] = INIT_Item;
            Playeritems_weapon[i] = INIT_Item;
        }
        //------初始化装备信息----------------------------------------------
        this.gold = 1000;
        this.zuanshi = 0;
        this.Musichave = true;
        this.curmaxlevel = 1;//当前解锁到的关卡值
        // New int arrays start at 0, so the loops further down are what put the -1 markers in
        // place for levels and task lists.
        this.guankapassrecord = new int[32];//记录每个关卡是否通过过，默认为-1
        this.item1num = 0;
        this.item2num = 0;
        this.item3num = 0;
        this.item4num = 0;
        this.finishtasks = new int[17];
        // Each group of last-seen date fields starts from a fixed past date rather than the
        // current time.
        this.lastyear = 2015;
        this.lastmonth = 11;
        this.lastday = 8;
        this.lastday_task = 1;
        this.lastmonth_task = 1;
        this.lastyerar_task = 2015;
        lastyerar_taozhan = 2015;
        lastday_taozhan = 1;
        lastmonth_taozhan = 1;
        this.CurDay = 1;
        this.CheckAwardGet = false;
        this.CurDay_shuijin = 1;
        this.lastday_shuijin = 1;
        this.lastmonth_shuijin = 1;
        this.lastyear_shuijin = 2015;
        this.CheckAwardGet_shuijin = false;
        this.lastday_ChouJiang = 1;
        this.lastmonth_ChouJiang = 1;
        this.lastyear_ChouJiang = 2015;
        this.lastday_OnLine = 1;
        this.lastmouth_OnLine = 1;
        this.lastyear_OnLine = 2015;
        this.Online_count = 0;
        this.OnLineTime = 0;
        this.CheckAwardGet_ChouJiang = false;
        this.CheckAwardGet_shuijin = false;
        // The task lists hold 4 green-hand, 3 daily and 4 achievement slots, each set to -1 like
        // finishtasks.
        this.Greenhandtasks = new int[4];
        this.DayTasks = new int[3];
        this.AchievementTasks = new int[4];
        Logincout = 0;
        for (int i = 0; i < guankapassrecord.Length; i++)
        {
            guankapassrecord[i] = -1;
        }
        for (int i = 0; i < finishtasks.Length; i++)
        {
            finishtasks[i] = -1;
        }
        for (int i = 0; i < Greenhandtasks.Length; i++)
        {
            Greenhandtasks[i] = -1;
        }
        for (int i = 0; i < DayTasks.Length; i++)
        {
            DayTasks[i] = -1;
        }
        for (int i = 0; i < AchievementTasks.Length; i++)
        {
            AchievementTasks[i] = -1;
        }
        UnlimitedModelHave = 10;
        ChallengeModelHave = 3;
        Lastyear_baoyue = 2015;
        lastmonth_baoyue = 1;
    }
}
