// Issue 7's jobs: the mode select, the stage select, and buying items and plays.
using System;
using UnityEngine;
using Xunit;

public class ModeTests
{
    const string Modes = "UI Root/ModelSelect/", Stages = "UI Root/Panel_ModelSelect/", Buy = "UI Root/UseItemBuy/BG/";
    static GameObject At(string path) { return Host.GameHost.AtPath(path); }
    static bool On(string path) { return At(path).activeInHierarchy; }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }
    static object Field(Component c, string name) { return Host.SceneKit.Get(c, name); }

    /// <summary>Sets the network date NetIO would set.</summary>
    static void NetDate(Player p, DateTime d) { p.CurYear_Net = d.Year; p.CurMouth_Net = d.Month; p.CurDay_Net = d.Day; }

    /// <summary>From the menu: the mode select, then a mode card.</summary>
    static string Pick(GameRun run, string card)
    {
        return run.Do("call MainUI_MenuBtnClick.StartGame", "wait 1", "tap " + Modes + card, "wait 1");
    }

    /// <summary>Reloads MainUI, as coming back to the menu does.</summary>
    static void Reload(GameRun run)
    {
        Application.LoadLevel("MainUI");
        run.Do("wait 2");
    }

    [Fact]
    public void ModeSelectShowsPlaysAndLocksRefillsOnlyOnANewNetworkDayAndOpensTheStageSelect()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.xingxinghave = 10;
            p.taozhancountuse(2);
            p.taozhancountuse(1);
            // No network date (yet): no refill.
            p.CurYear_Net = p.CurMouth_Net = p.CurDay_Net = 0;
            run.Do("call MainUI_MenuBtnClick.StartGame", "wait 1");
            Assert.Equal("9", Text(Modes + "Unlimited/count/curnum"));
            Assert.Equal("10", Text(Modes + "Unlimited/count/maxnum"));
            Assert.False(On(Modes + "Unlimited/mask"));
            Assert.True(On(Modes + "Challenge/mask") && !On(Modes + "Challenge/count"));
            Assert.Equal("20", Text(Modes + "Challenge/mask/Label"));
            run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
            Assert.False(On("UI Root/ModelSelect"));

            // A later network day refills both; the same day again does not.
            NetDate(p, DateTime.Now);
            Reload(run);
            run.Do("call MainUI_MenuBtnClick.StartGame", "wait 1");
            Assert.Equal(10, p.UnlimitedModelHave);
            Assert.Equal(3, p.ChallengeModelHave);
            Assert.Equal("10", Text(Modes + "Unlimited/count/curnum"));
            p.taozhancountuse(2);
            Reload(run);
            Pick(run, "Unlimited");
            Assert.Equal(9, p.UnlimitedModelHave);
            Assert.Equal("UnlimitedModel", p.GameModel);
            Assert.True(On("UI Root/Panel_ModelSelect") && On(Stages + "wujinmoshi"));
            Assert.False(On("UI Root/ModelSelect") || On("UI Root/Panel_Menu") || On(Stages + "StoryGuanka"));
            Assert.Equal("xuanzheguankaN_wJJ", run.Find<ModelSelectPanel1>().describeico.spriteName);
            run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
            Assert.True(On("UI Root/Panel_Menu") && !On("UI Root/Panel_ModelSelect"));
        }
    }

    [Fact]
    public void StoryStagesShowStarsLocksPagesAndGoalAndStartLoadsTheStageWithItsItems()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.curmaxlevel = 8;
            for (int i = 0; i < 7; i++) p.guankapassrecord[i] = i % 3 + 1;
            p.UseItemAdd(1, 2);
            p.UseItemAdd(2, 2);
            Pick(run, "Story");
            ModelSelectPanel1 panel = run.Find<ModelSelectPanel1>();
            Assert.Equal("StoryModel", p.GameModel);
            const string page1 = Stages + "StoryGuanka/page1/", page2 = Stages + "StoryGuanka/page2/";
            Assert.True(On(page1 + "guanka3/xing3") && !On(page1 + "guanka3/lock"));
            Assert.True(On(page1 + "guanka1/xing1") && !On(page1 + "guanka1/xing2"));
            Assert.Equal("2", Text(Stages + "items/item1/Sprite/Label"));
            // The current stage 8 is chosen, shown on its page (the second); stage 9 is locked.
            Assert.Equal(1, Field(panel, "CurPage"));
            Assert.True(On(page2 + "guanka8/mask") && On(page2 + "guanka8/newico"));
            Assert.True(On(page2 + "guanka9/lock"));
            Assert.Equal("xuanzheguankaN_boss", panel.describeico.spriteName);

            run.Do("call ModelSelectPanel1.ForwardBtnClick", "call ModelSelectPanel1.Guanka1Click", "wait 1");
            Assert.Equal(0, Field(panel, "CurPage"));
            Assert.Equal("xuanzheguankaN_XZ", panel.dains[0].GetComponent<UISprite>().spriteName);
            Assert.Equal("xuanzheguankaN_3000_1", At(Stages + "describe/scoreico").GetComponent<UISprite>().spriteName);
            Assert.True(On(page1 + "guanka1/mask") && !On(page2 + "guanka8/mask"));

            run.Do("call ModelSelectPanel1.NextBtnClick", "call ModelSelectPanel1.Guanka1Click");
            string output = run.Do("call ModelSelectPanel1.StartGame", "wait 5");
            Assert.Contains("[activity] startlevel(7)", output);
            Assert.Contains("[umeng] GA.StartLevel(7)", output);
            Assert.Equal("1", Application.loadedLevelName);
            Assert.Equal(1, p.item1num);
            Assert.Equal(1, p.item2num);
        }
    }

    [Fact]
    public void LockedStageDoesNotStartAndStageOneBeforeTheTutorialLoadsGreenhandScene()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Pick(run, "Story");
            string output = run.Do("call ModelSelectPanel1.Guanka2Click", "call ModelSelectPanel1.StartGame", "wait 5");
            Assert.Equal("MainUI", Application.loadedLevelName);
            Assert.DoesNotContain("StartLevel", output);

            Player.GetInstance().IsGreenHandTishi = false;
            Reload(run);
            Pick(run, "Story");
            output = run.Do("call ModelSelectPanel1.StartGame", "wait 5");
            Assert.Contains("[umeng] GA.StartLevel(35)", output);
            Assert.Equal("GreenhandScene", Application.loadedLevelName);
        }
    }

    [Fact]
    public void ChallengeSpendsAPlayAndLoadsItsSceneAndWithoutPlaysEndlessOpensTheBuyPopup()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.xingxinghave = 20;
            Pick(run, "Challenge");
            Assert.True(On(Stages + "tiaozhanmoshi") && !On(Stages + "NextBtn"));
            // The challenge offer (pack 14) first; its close starts the load.
            string output = run.Do("call ModelSelectPanel1.StartGame", "wait 1", "call LiBaoCenter.HideByHand 14", "wait 5");
            Assert.Contains("[activity] startlevel(34)", output);
            Assert.Contains("[umeng] GA.StartLevel(34)", output);
            Assert.Contains(Application.loadedLevelName, new[] { "1", "2" });
            Assert.Equal(Application.loadedLevelName, p.CurSceneName);
            Assert.Equal(2, p.ChallengeModelHave);

            Application.LoadLevel("MainUI");
            run.Do("wait 2");
            for (int i = 0; i < 10; i++) p.taozhancountuse(2);
            Pick(run, "Unlimited");
            Assert.Equal("ChallengeModel", p.GameModel);
            Assert.True(On("UI Root/UseItemBuy") && On("UI Root/ModelSelect"));
            Assert.Equal("5", Text(Buy + "num"));
            Assert.Equal("50", Text(Buy + "moneyneed"));

            // Plays bought: paid in diamonds, saved, shown on the card.
            p.zuanshiAdd(60);
            run.Do("call UseItemBuyTanchuan.AddBtnClick", "call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            Assert.Equal(6, p.UnlimitedModelHave);
            Assert.Equal(0, p.zuanshi);
            Assert.Equal("6", Text(Modes + "Unlimited/count/curnum"));
            Assert.False(On("UI Root/UseItemBuy"));
            GameDataMange data = p.GetComponent<GameDataMange>();
            data.Load();
            Assert.Equal(6, data.gameData.UnlimitedModelHave);
        }
    }

    [Fact]
    public void ItemsBuyWithinTheCapPayAndUpdateTheRowAndAShortageOpensThePackAndChangesNothing()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            Pick(run, "Story");
            run.Do("call ItemBtnClick_MSP.Item1Click", "wait 1", "call UseItemBuyTanchuan.AddBtnClick");
            Assert.Equal("jinbi+20", run.Find<UseItemBuyTanchuan>().itemico.spriteName);
            Assert.Equal("6", Text(Buy + "num"));
            Assert.Equal("60", Text(Buy + "moneyneed"));
            run.Do("call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            LiBaoPanel packs = run.Find<LiBaoPanel>();
            Assert.True(packs.libao9.activeSelf || packs.libao9_1.activeSelf);
            Assert.Equal(0, p.item1num);
            Assert.True(On("UI Root/UseItemBuy"));

            run.Do("call LiBaoCenter.HideByHand 9", "wait 1");
            p.zuanshiAdd(100);
            run.Do("call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            Assert.Equal(40, p.zuanshi);
            Assert.Equal(6, p.item1num);
            Assert.Equal("6", Text(Stages + "items/item1/Sprite/Label"));
            Assert.Equal("40", run.Find<MainUI_biaotiBtnClick>().zuanshilabel.text);
            Assert.False(On("UI Root/UseItemBuy"));
            GameDataMange data = p.GetComponent<GameDataMange>();
            data.Load();
            Assert.Equal(6, data.gameData.item1num);

            // Gold for item 2; the count stays at 1 or more.
            for (int i = 0; i < 6; i++) run.Do("call ItemBtnClick_MSP.Item2Click", "call UseItemBuyTanchuan.ReduceBtnClick");
            Assert.Equal("1", Text(Buy + "num"));
            run.Do("call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            Assert.Equal(0, p.gold);
            Assert.Equal(1, p.item2num);

            // Near the cap the count is the room left and does not grow; at the cap it is 0 and a buy takes nothing.
            p.UseItemAdd(3, 97);
            run.Do("call ItemBtnClick_MSP.Item3Click", "wait 1", "call UseItemBuyTanchuan.AddBtnClick");
            Assert.Equal("2", Text(Buy + "num"));
            run.Do("call UseItemBuyTanchuan.CloseBtnClick", "wait 1");
            Assert.False(On("UI Root/UseItemBuy"));
            p.UseItemAdd(4, 99);
            run.Do("call ItemBtnClick_MSP.Item4Click", "wait 1", "call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            Assert.Equal(40, p.zuanshi);
            Assert.Equal(99, p.item4num);
        }
    }

    [Fact]
    public void AllStagesPassedSelectsTheLastStageOnTheLastPage()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.curmaxlevel = 32;
            for (int i = 0; i < 32; i++) p.guankapassrecord[i] = 3;
            Pick(run, "Story");
            ModelSelectPanel1 panel = run.Find<ModelSelectPanel1>();
            Assert.Equal(5, Field(panel, "CurPage"));
            Assert.Equal(31, Field(panel, "CurSelectguanka"));
            Assert.True(On(Stages + "StoryGuanka/page6/guanka32/mask"));
            Assert.Equal(-548 * 5, panel.GuankaParents[0].to.x);
            // Stage 32 first offers pack 15 while equipment 5, 15 or 25 is locked; its close starts the load.
            string output = run.Do("call ModelSelectPanel1.StartGame", "wait 1", "call LiBaoCenter.HideLibao", "wait 5");
            Assert.Contains("[activity] startlevel(32)", output);
            Assert.Equal("2", Application.loadedLevelName);
        }
    }
}
