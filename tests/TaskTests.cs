// Tasks, the daily check-in, online-time rewards and the crystal exchange.
using System;
using UnityEngine;
using Xunit;

public class TaskTests
{
    /// <summary>
    /// Path prefixes for the task rows, the check-in background and the exchange panel.
    /// </summary>
    const string Rows = "UI Root/TaskPanel/task/ScrollView/Grid/", Bg = "UI Root/CheckPanel/BG/", Ex = "UI Root/ExChangePanel/";
    /// <summary>
    /// At looks up an object by its scene path.
    /// </summary>
    static GameObject At(string path) { return Host.GameHost.AtPath(path); }
    /// <summary>
    /// On uses activeInHierarchy, so a child under a hidden parent reads as off. Text reads the
    /// object's UILabel.
    /// </summary>
    static bool On(string path) { return At(path).activeInHierarchy; }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }

    [Fact]
    public void TaskAwardTakenOnceAndAnUnfinishedOneRefused()
    {
        // ToMainUI returns the run, so it can be created and advanced in one expression.
        using (GameRun run = new GameRun().ToMainUI())
        {
            Player p = Player.GetInstance();
            // Starter task 1 (a stage won: the tutorial's) is claimable; the menu's badge counts it.
            Assert.Equal("1", Text("UI Root/Panel_Menu/Btn_task/title/Label"));
            run.Do("tap UI Root/Panel_Menu/Btn_task", "wait 1");
            Assert.Equal("1", Text("UI Root/TaskPanel/task/greenhandtaskClick/title/Label"));
            // Starter task 2 (an upgrade) is unfinished: its claim button is hidden.
            Assert.Contains("refused", run.Do("tap " + Rows + "item2/Btn_Get"));
            int gold = p.gold;
            // Claiming adds 500 gold and records task 1. The header label is checked against
            // NumberToString's formatting, and the menu badge is hidden.
            run.Do("tap " + Rows + "item1/Btn_Get", "wait 1");
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal(p.NumberToString(p.gold), Text("UI Root/Panel_biaoti/gold"));
            Assert.True(p.finishtasksContain(1) && !On("UI Root/Panel_Menu/Btn_task/title"));
            // A second claim of the same task is refused.
            Assert.Contains("refused", run.Do("tap " + Rows + "item1/Btn_Get"));

            // The daily tab has three rows, none done today.
            run.Do("tap UI Root/TaskPanel/task/DayTask", "wait 0.1");
            // item3 on and item4 off means the daily tab shows exactly three rows.
            Assert.True(On("UI Root/TaskPanel/task/DayTaskClick") && On(Rows + "item3") && !On(Rows + "item4"));
            Assert.Equal("0", Text(Rows + "item1/progress/curLabel"));
            // Closing the panel leaves the earlier reward unchanged.
            run.Do("tap UI Root/TaskPanel/task/Btn_close", "wait 1");
            Assert.False(On("UI Root/TaskPanel/task"));
            Assert.Equal(gold + 500, p.gold);
        }
    }

    [Fact]
    public void CheckInPaysTodayOnce()
    {
        using (GameRun run = new GameRun().ToMainUI())
        {
            Player p = Player.GetInstance();
            // CurDay goes up by one with each check-in claim.
            int gold = p.gold, day = p.CurDay;
            run.Do("tap UI Root/Panel_Menu/Btn_check", "wait 1");
            Assert.True(On(Bg + "day1/today") && On(Bg + "Btn_Get"));
            Assert.Equal("10钻石", Text(Bg + "day2/Label"));
            // Claiming pays 500 gold and marks day 1 as done. The claim button then goes inactive,
            // so the next tap is refused.
            run.Do("tap " + Bg + "Btn_Get", "wait 1");
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal(day + 1, p.CurDay);
            Assert.True(p.CheckAwardGet && On(Bg + "day1/ok"));
            Assert.Contains("refused", run.Do("tap " + Bg + "Btn_Get"));

            // Closed by the header's back button; reopened the same day, nothing more to claim.
            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1");
            Assert.False(On("UI Root/CheckPanel"));
            run.Do("tap UI Root/Panel_Menu/Btn_check", "wait 1");
            // Reopened the same day, the claim button stays hidden.
            Assert.False(On(Bg + "Btn_Get"));
            run.Do("tap " + Bg + "Btn_close", "wait 1");
            Assert.False(On("UI Root/CheckPanel"));
            Assert.Equal(gold + 500, p.gold);
        }
    }

    [Fact]
    public void FreeCrystalsOnceANetworkDayAndGoodsNeedEnoughCrystals()
    {
        // Created outside the using block so that DataDir and DeleteData stay available later.
        // crystals is declared outside it so the next-day run can compare against it.
        GameRun first = new GameRun().ToMainUI();
        int crystals;
        using (first)
        {
            Player p = Player.GetInstance();
            int gold = p.gold;
            crystals = p.shuijin;
            first.Do("tap UI Root/Panel_Menu/Btn_exchange", "wait 1");
            ExChange ex = first.Find<ExChange>();
            Assert.Equal(Vector3.one, ex.transform.localScale);
            // The free claim adds 2 crystals and updates the ShuijinHave label.
            first.Do("tap " + Ex + "Btn_ShuijinGet", "wait 0.5");
            Assert.Equal(crystals + 2, p.shuijin);
            Assert.Equal((crystals + 2).ToString(), Text(Ex + "ShuijinHave"));
            // A second tap is refused: the code has turned the button's collider off.
            Assert.Contains("disabled", first.Do("tap " + Ex + "Btn_ShuijinGet"));

            // Too few crystals for goods: nothing spent, nothing given, the button shows it.
            first.Do("tap " + Ex + "Btn_Exchange1", "wait 0.5");
            Assert.Equal(crystals + 2, p.shuijin);
            Assert.Equal(gold, p.gold);
            Assert.Equal("duihuan_duianb_1", At(Ex + "Btn_Exchange1").GetComponent<UIButton>().normalSprite);
            first.Do("tap " + Ex + "Btn_close", "wait 1");
            Assert.False(ex.gameObject.activeSelf);

            // Reopened the same network day: still taken.
            Assert.Contains("disabled", first.Do("tap UI Root/Panel_Menu/Btn_exchange", "wait 1", "tap " + Ex + "Btn_ShuijinGet"));
        }
        // Again reopens the same data with the server date one day ahead. A fresh claim then gives
        // +4 in total since the first run: 2 per day.
        using (GameRun later = GameRun.Again(first.DataDir, s => s.Date = DateTime.Today.AddDays(1)))
        {
            later.Do("tap UI Root/Panel_Menu/Btn_exchange", "wait 1", "tap " + Ex + "Btn_ShuijinGet", "wait 0.5");
            Assert.Equal(crystals + 4, Player.GetInstance().shuijin);
        }
        first.DeleteData();
    }

    [Fact]
    public void OnlineTimeOffersAFreeSpinAtItsFirstStepAndStartsOverOnANewNetworkDay()
    {
        // Prefixes for the guide, the race popup and the online-time panel.
        const string Guide = "UI Root/GreenHandPanel_Main/", Popup = "UI Root_Tracks/Panel_popup/", Online = "UI Root/OnLinetimePanel/";
        GameRun first = new GameRun().ToMainUI();
        using (first)
        {
            // Online time counts from the menu guide's upgrade: the starter gift, stage 1 played to its
            // results (each pack offered closed), then the guide's hand to the warehouse's upgrade.
            first.Do("tap " + Guide + "Greenlibao/Btn_get", "tap " + Guide + "GreenHand1", "wait 1.1", "tap " + Guide + "GreenHand2", "wait 1.2", "tap " + Guide + "GreenHand4", "wait 1");
            first.Do("tap " + GameRun.OpenPack(null) + "/Btn_close", "wait 4");
            // Plays up to 200 steps until the win or lose popup shows. The two popups place
            // Btn_Continue under different parents.
            first.Play(200, () => On(Popup + "Winui") || On(Popup + "Loseui"));
            first.Do("tap " + Popup + (On(Popup + "Winui") ? "Winui/BG" : "Loseui") + "/Btn_Continue", "wait 4");
            first.Do("tap " + Guide + "GreenHand3", "wait 0.8", "tap " + Guide + "QianghuaBtn", "wait 0.5");
            first.Do("tap " + GameRun.OpenPack("11") + "/Btn_close");
            Player p = Player.GetInstance();
            // The guide's upgrade sets ISqianghuanFirst, but the online-time panel is not shown at
            // once.
            Assert.True(p.ISqianghuanFirst);
            Assert.False(On(Online + "BG"));
            // Polls for up to 30 one-second waits until the panel appears. Online_count is then 1
            // and the label reads "4".
            for (int i = 0; i < 30 && !On(Online + "BG"); i++) first.Do("wait 1");
            Assert.Equal(1, p.GetComponent<GameDataMange>().gameData.Online_count);
            Assert.Equal("4", Text(Online + "timelabel"));
            // The spin button hides the panel and opens the Turntable.
            first.Do("tap " + Online + "BG/Btn_Choujiang", "wait 1");
            Assert.False(On(Online + "BG"));
            Assert.True(On("UI Root/Turntable"));
        }
        using (GameRun later = GameRun.Again(first.DataDir, s => s.Date = DateTime.Today.AddDays(1)))
            Assert.Equal(0, Player.GetInstance().Online_count);
        first.DeleteData();
    }
}
