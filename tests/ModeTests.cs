// The mode select, the stage select, and buying items and plays.
using System;
using Host;
using UnityEngine;
using Xunit;

public class ModeTests
{
    const string Start = "tap UI Root/Panel_Menu/TaoZhuan/Btn_StartGame", Back = "tap UI Root/Panel_biaoti/Btn_back";
    const string Modes = "UI Root/ModelSelect/", Stages = "UI Root/Panel_ModelSelect/", Page1 = Stages + "StoryGuanka/page1/";
    const string Buy = "UI Root/UseItemBuy/BG/", Main = GameRun.FightMain, Popup = "UI Root_Tracks/Panel_popup/";
    static GameObject At(string path) { return GameHost.AtPath(path); }
    static bool On(string path) { return At(path).activeInHierarchy; }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }

    /// <summary>
    /// From the menu, story stage N (on the first page) started from the stage select, its offer closed (the
    /// boss stage's offer bought with a paid answer, for its final skills), then raced: monsters chased, each
    /// pack closed, the final skill used on the boss, the first boss's tip tapped; Continue at the results.
    /// </summary>
    static void Win(GameRun run, int stage)
    {
        run.Do(Start, "wait 1", "tap " + Modes + "Story", "wait 1", "tap " + Page1 + "guanka" + stage, "tap " + Stages + "Btn_StartGame", "wait 1");
        string offer = GameRun.OpenPack(null);
        if (stage == 4)
        {
            run.Do("tap " + offer + "/Btn_buy", "wait 1.5");
            Engine.UnitySendMessage("ReturnKey", "OnLiBao15", "true");
        }
        else if (offer != null) run.Do("tap " + offer + "/Btn_close");
        run.Do("wait 5");
        GameObject win = At(Popup + "Winui");
        for (int i = 0; i < 800 && !win.activeInHierarchy; i++)
        {
            string pack = GameRun.OpenPack(null);
            if (pack != null) run.Do("wait 0.5", "tap " + pack + "/Btn_close");
            else if (On(Popup + "GreenHandPanel_Track/tip1")) run.Do("tap " + Popup + "GreenHandPanel_Track/tip1");
            else
            {
                GameObject boss = run.Find<TrackMange>().curboss;
                if (boss != null && boss.activeInHierarchy) run.Do("tap " + Main + "FinalSkill");
                run.Chase(0.25f, () => false);
            }
        }
        Assert.True(win.activeInHierarchy, "stage " + stage + " won");
        run.Do("tap " + Popup + "Winui/BG/Btn_Continue", "wait 4");
        Assert.Equal("MainUI", Application.loadedLevelName);
    }

    [Fact]
    public void ModeSelectRefusesModesLockedByStarsAndBackingOutLetsBackLeaveForStartUI()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Assert.Equal(3, Player.GetInstance().xingxinghave);
            string output = run.Do(Start, "wait 1", "tap " + Modes + "Unlimited", "tap " + Modes + "Challenge", "wait 1");
            Assert.Contains("refused: " + Modes + "Unlimited is covered by mask", output);
            Assert.Contains("refused: " + Modes + "Challenge is covered by mask", output);
            Assert.Equal("10", Text(Modes + "Unlimited/mask/Label"));
            Assert.Equal("20", Text(Modes + "Challenge/mask/Label"));
            Assert.True(On("UI Root/ModelSelect") && !On("UI Root/UseItemBuy") && !On("UI Root/Panel_ModelSelect"));
            // Back closes the mode select, then back again leaves the menu.
            run.Do(Back, "wait 1");
            Assert.True(!On("UI Root/ModelSelect") && On("UI Root/Panel_Menu"));
            run.Do(Back, "wait 4");
            Assert.Equal("StartUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void StageSelectShowsStarsAndLocksSellsItemsAndALockedStartLeavesTheOpenStageToLoadWithItsItems()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            int gold = p.gold;
            run.Do(Start, "wait 1", "tap " + Modes + "Story", "wait 1");
            Assert.Equal("StoryModel", p.GameModel);
            Assert.True(On("UI Root/Panel_ModelSelect") && !On("UI Root/ModelSelect") && !On("UI Root/Panel_Menu"));
            // The tutorial's stage 1 has three stars; stage 2, the open one, is chosen (its goal: fragments); 3 is locked.
            Assert.True(On(Page1 + "guanka1/xing3") && !On(Page1 + "guanka1/lock"));
            Assert.True(On(Page1 + "guanka2/mask") && On(Page1 + "guanka2/newico") && On(Page1 + "guanka3/lock"));
            Assert.Equal("xuanzheguankaN_10", run.Find<ModelSelectPanel1>().describeico.spriteName);
            run.Do("tap " + Stages + "NextBtn", "wait 0.5");
            Assert.Equal("xuanzheguankaN_XZ", At(Stages + "dian/dian2").GetComponent<UISprite>().spriteName);
            run.Do("tap " + Stages + "FowardBtn", "wait 0.5");
            Assert.Equal("xuanzheguankaN_XZ", At(Stages + "dian/dian1").GetComponent<UISprite>().spriteName);

            // Item 1 costs 10 diamonds: short of them, buy opens pack 9 and changes nothing.
            run.Do("tap " + Stages + "items/item1", "wait 1", "tap " + Buy + "Btn_add");
            Assert.Equal("jinbi+20", run.Find<UseItemBuyTanchuan>().itemico.spriteName);
            Assert.Equal("6", Text(Buy + "num"));
            Assert.Equal("60", Text(Buy + "moneyneed"));
            run.Do("tap " + Buy + "Btn_buy", "wait 1");
            Assert.Equal(0, p.item1num);
            Assert.True(On("UI Root/UseItemBuy"));
            // The pack ordered and paid (the Android side's answer), then the items bought.
            run.Do("tap " + GameRun.OpenPack("9") + "/Btn_buy", "wait 1.5");
            Engine.UnitySendMessage("ReturnKey", "OnLiBao9", "true");
            run.Do("wait 1", "tap " + Buy + "Btn_buy", "wait 1");
            Assert.Equal(60, p.zuanshi);
            Assert.Equal(6, p.item1num);
            Assert.Equal("6", Text(Stages + "items/item1/Sprite/Label"));
            Assert.Equal("60", Text("UI Root/Panel_biaoti/zuanshi"));
            Assert.False(On("UI Root/UseItemBuy"));
            // Item 2 for gold; the count stays at 1 or more.
            run.Do("tap " + Stages + "items/item2", "wait 1");
            for (int i = 0; i < 5; i++) run.Do("tap " + Buy + "Btn_reduce");
            Assert.Equal("1", Text(Buy + "num"));
            run.Do("tap " + Buy + "Btn_buy", "wait 1");
            Assert.Equal(gold - 1000, p.gold);
            Assert.Equal(1, p.item2num);

            // A start on a locked stage starts nothing and does not use up the start.
            string output = run.Do("tap " + Page1 + "guanka3", "tap " + Stages + "Btn_StartGame", "wait 2");
            Assert.DoesNotContain("startlevel", output);
            Assert.Equal("MainUI", Application.loadedLevelName);
            run.Do("tap " + Page1 + "guanka2", "tap " + Stages + "Btn_StartGame", "wait 1");
            output = run.Do("tap " + GameRun.OpenPack("13") + "/Btn_close", "wait 4");
            Assert.Contains("[activity] startlevel(2)", output);
            Assert.Equal("2", Application.loadedLevelName);
            Assert.Equal(5, p.item1num);
            Assert.Equal(0, p.item2num);
        }
    }

    [Fact]
    public void TenStarsOpenEndlessWhichSpendsAPlayRefilledOnTheNextNetworkDay()
    {
        string dir;
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            for (int stage = 2; stage <= 4; stage++) Win(run, stage);
            Assert.Equal(12, p.xingxinghave);
            run.Do(Start, "wait 1");
            Assert.False(On(Modes + "Unlimited/mask"));
            Assert.Equal("10", Text(Modes + "Unlimited/count/curnum"));
            run.Do("tap " + Modes + "Unlimited", "wait 1");
            Assert.Equal("UnlimitedModel", p.GameModel);
            Assert.True(On(Stages + "wujinmoshi") && !On(Stages + "StoryGuanka") && !On(Stages + "NextBtn"));
            // The endless offer (pack 14) first; its close starts the run.
            run.Do("tap " + Stages + "Btn_StartGame", "wait 1");
            string output = run.Do("tap " + GameRun.OpenPack("14") + "/Btn_close", "wait 4");
            Assert.Contains("[activity] startlevel(33)", output);
            Assert.Contains(Application.loadedLevelName, new[] { "1", "2" });
            Assert.Equal(9, p.UnlimitedModelHave);
            dir = run.DataDir;
        }
        // The same network day gives no plays back; the next one refills them.
        using (GameRun run = GameRun.Again(dir, s => s.Date = DateTime.Today))
        {
            run.Do(Start, "wait 1");
            Assert.Equal("9", Text(Modes + "Unlimited/count/curnum"));
        }
        using (GameRun run = GameRun.Again(dir, s => s.Date = DateTime.Today.AddDays(1)))
        {
            run.Do(Start, "wait 1");
            Assert.Equal("10", Text(Modes + "Unlimited/count/curnum"));
        }
    }
}
