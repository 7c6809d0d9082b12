// Issue 6's jobs: tasks, the daily check-in, online-time rewards and the crystal exchange.
using System;
using UnityEngine;
using Xunit;

public class TaskTests
{
    static GameObject At(string path) { return Host.GameHost.AtPath(path); }
    static bool On(string path) { return At(path).activeInHierarchy; }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }

    static GameServer.Server Server { get { return Host.GameHost.Server; } }

    [Fact]
    public void TasksShowProgressPayThroughHeaderMoveChainsAndDailyOnesStartOver()
    {
        GameRun run = new GameRun();
        using (run)
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.StoryModeltiaozhan_Add();
            p.MonsterKillNumUpdate(100);
            run.Do("call MainUI_MenuBtnClick.Init", "call MainUI_MenuBtnClick.TaskClick", "wait 1");
            // Claimable: starter 1 (a stage won) and achievement 11 (100 monsters); the menu's badge counts them.
            Transform badge = ((GameObject)Host.SceneKit.Get(run.Find<MainUI_MenuBtnClick>(), "TaskBtn")).transform;
            Assert.Equal("2", badge.Find("title/Label").GetComponent<UILabel>().text);
            const string rows = "UI Root/TaskPanel/task/ScrollView/Grid/";
            Assert.Equal(1, p.Greenhandtasks[0]);
            Assert.True(On(rows + "item1/Btn_Get"));
            Assert.Equal("1", Text("UI Root/TaskPanel/task/greenhandtaskClick/title/Label"));
            int gold = p.gold;
            run.Do("call MainUI_TaskPanel.AwardgetClick1", "wait 1");
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal(p.NumberToString(p.gold), run.Find<MainUI_biaotiBtnClick>().goldlabel.text);
            Assert.Equal("1", badge.Find("title/Label").GetComponent<UILabel>().text);
            Assert.True(p.finishtasksContain(1) && !On(rows + "item1/Btn_Get"));

            // The daily tab has three rows (task 5 at 1 of 3 stages today), scrolled back to the top.
            GameObject scroll = At("UI Root/TaskPanel/task/ScrollView");
            scroll.transform.localPosition = new Vector3(0, 120, 0);
            run.Do("call MainUI_TaskPanel.DayTaskC", "wait 0.1");
            Assert.False(On(rows + "item4"));
            Assert.Equal(Vector3.zero, scroll.transform.localPosition);
            Assert.Equal("1", Text(rows + "item1/progress/curLabel"));

            // Achievement 11 paid, its chain moves on to 12.
            run.Do("call MainUI_TaskPanel.achievementTaskC", "call MainUI_TaskPanel.AwardgetClick1", "wait 1");
            Assert.Equal(gold + 1500, p.gold);
            Assert.Contains(12, p.AchievementTasks);
            Assert.DoesNotContain(11, p.AchievementTasks);

            // Daily task 5 claimed after three stages today.
            p.StoryModeltiaozhan_Add(); p.StoryModeltiaozhan_Add();
            run.Do("call MainUI_TaskPanel.DayTaskC", "call MainUI_TaskPanel.AwardgetClick1", "wait 1");
            Assert.Equal(gold + 1800, p.gold);
            Assert.True(p.finishtasksContain(5));
        }
        using (GameRun later = new GameRun(run.DataDir))
        {
            // The next network day: the daily tasks start over.
            Server.Date = DateTime.Today.AddDays(1);
            later.ToMainUI();
            later.Do("call MainUI_MenuBtnClick.TaskClick", "wait 1");
            Player p = Player.GetInstance();
            Assert.False(p.finishtasksContain(5));
            Assert.True(p.finishtasksContain(1));
            Assert.Equal(0, p.StoryModelcounttemp);
        }
        run.DeleteData();
    }

    [Fact]
    public void CheckInPaysTodayOnceAndTheNextDayOnALaterDate()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            int gold = p.gold, zuanshi = p.zuanshi;
            run.Do("call MainUI_MenuBtnClick.CheckClick", "wait 1");
            const string bg = "UI Root/CheckPanel/BG/";
            Assert.True(On(bg + "day1/today") && On(bg + "Btn_Get"));
            Assert.Equal("10钻石", Text(bg + "day2/Label"));

            run.Do("call CheckPanel.AwardGetClick", "call CheckPanel.AwardGetClick", "wait 1");
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal(2, p.CurDay);
            Assert.True(p.CheckAwardGet && On(bg + "day1/ok") && !On(bg + "Btn_Get"));

            // Closed by the header's back button; reopened the same day, nothing more to claim.
            run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
            Assert.False(run.Find<CheckPanel>().gameObject.activeSelf);
            run.Do("call MainUI_MenuBtnClick.CheckClick", "call CheckPanel.AwardGetClick", "wait 1");
            Assert.Equal(gold + 500, p.gold);

            // A later device date than the claim's: day 2's diamonds.
            DateTime yesterday = DateTime.Now.AddDays(-1);
            p.lastyear = yesterday.Year; p.lastmonth = yesterday.Month; p.lastday = yesterday.Day;
            run.Do("call CheckPanel.closePanel", "wait 1", "call MainUI_MenuBtnClick.CheckClick", "wait 1");
            Assert.True(On(bg + "day2/today") && On(bg + "Btn_Get"));
            run.Do("call CheckPanel.AwardGetClick", "wait 1");
            Assert.Equal(zuanshi + 10, p.zuanshi);
            Assert.Equal(3, p.GetComponent<GameDataMange>().gameData.CurDay);
        }
    }

    [Fact]
    public void CheckInPastTheTablesLastDayPaysNothing()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.CurDay = p.checkdatas.Count;
            int gold = p.gold, zuanshi = p.zuanshi;
            run.Do("call MainUI_MenuBtnClick.CheckClick", "call CheckPanel.AwardGetClick", "wait 1");
            Assert.False(On("UI Root/CheckPanel/BG/Btn_Get"));
            Assert.True(On("UI Root/CheckPanel/BG/day7/ok"));
            Assert.Equal(gold, p.gold);
            Assert.Equal(zuanshi, p.zuanshi);
            Assert.False(p.CheckAwardGet);
        }
    }

    [Fact]
    public void OnlineTimeGivesAFreeSpinAtEachStepAndStartsOverOnANewNetworkDay()
    {
        GameRun run = new GameRun();
        using (run)
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.GreenHandOperation(3);
            p.CheckAwardGet_ChouJiang = true;
            for (int i = 0; i < 30 && p.Online_count == 0; i++) run.Do("wait 1");
            Assert.True(p.OnLineTime >= 10);
            Assert.Equal(1, p.GetComponent<GameDataMange>().gameData.Online_count);
            Assert.False(p.CheckAwardGet_ChouJiang);
            Assert.True(On("UI Root/OnLinetimePanel/BG"));
            Assert.Equal("4", Text("UI Root/OnLinetimePanel/timelabel"));
            run.Do("call OnLinetimePanel.GoChoujiangClick", "wait 1");
            Assert.False(On("UI Root/OnLinetimePanel/BG"));
            Assert.True(run.Find<Turntable>().gameObject.activeInHierarchy);
        }
        using (GameRun later = new GameRun(run.DataDir))
        {
            Server.Date = DateTime.Today.AddDays(1);
            later.ToMainUI();
            Player p = Player.GetInstance();
            Assert.Equal(0, p.Online_count);
            Assert.Equal(0, p.GetComponent<GameDataMange>().gameData.Online_count);
        }
        run.DeleteData();
    }

    [Fact]
    public void OnlineCountdownShowsUntilTheLastStep()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.Online_count = 5;
            p.OnLineTime = 30 * 60;
            run.Do("call OnLinetimePanel.Show");
            Assert.Equal("30", Text("UI Root/OnLinetimePanel/timelabel"));
            p.Online_count = 6;
            run.Do("call OnLinetimePanel.Show");
            Assert.Equal("", Text("UI Root/OnLinetimePanel/timelabel"));
        }
    }

    [Fact]
    public void CrystalExchangeFreeCrystalsOnceADayGoodsForCrystalsSaved()
    {
        GameRun run = new GameRun();
        using (run)
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            run.Do("call MainUI_MenuBtnClick.ExchangeClick", "wait 1");
            ExChange ex = run.Find<ExChange>();
            Assert.True(ex.gameObject.activeSelf);
            Assert.Equal(Vector3.one, ex.transform.localScale);
            BoxCollider free = At("UI Root/ExChangePanel/Btn_ShuijinGet").GetComponent<BoxCollider>();
            Assert.True(free.enabled);
            run.Do("call ExChange.GetShuiJinClick", "wait 1");
            Assert.Equal(2, p.shuijin);
            Assert.False(free.enabled);

            // Too few crystals: nothing spent, nothing given, the button shows it.
            int gold = p.gold;
            run.Do("call ExChange.StartClick1", "wait 1");
            Assert.Equal(2, p.shuijin);
            Assert.Equal(gold, p.gold);
            Assert.Equal("duihuan_duianb_1", At("UI Root/ExChangePanel/Btn_Exchange1").GetComponent<UIButton>().normalSprite);

            p.shuijinadd(200);
            run.Do("call ExChange.StartClick1", "call ExChange.StartClick5", "wait 0.5");
            Assert.Equal(gold + 10000, p.gold);
            Assert.True(p.EquipLockState(4));
            Assert.Equal(202 - 60, p.GetComponent<GameDataMange>().gameData.shuijin);
            int zuanshi = p.zuanshi;
            run.Do("call ExChange.StartClick5", "wait 2");
            Assert.Equal(zuanshi + 100, p.zuanshi);
            Assert.False(ex.Tanchan.gameObject.activeSelf);

            run.Do("call ExChange.ClosePanel", "wait 1");
            Assert.False(ex.gameObject.activeSelf);

            // The same network day keeps the free crystals taken.
            run.Do("call MainUI_MenuBtnClick.ExchangeClick", "wait 1");
            Assert.False(free.enabled);
        }
        using (GameRun later = new GameRun(run.DataDir))
        {
            Server.Date = DateTime.Today.AddDays(1);
            later.ToMainUI();
            later.Do("call MainUI_MenuBtnClick.ExchangeClick", "wait 1");
            Assert.True(At("UI Root/ExChangePanel/Btn_ShuijinGet").GetComponent<BoxCollider>().enabled);
            Assert.Equal(92, Player.GetInstance().shuijin);
        }
        run.DeleteData();
    }
}
