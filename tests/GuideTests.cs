// Issue 9's jobs: the tutorial race (GreenhandScene), the menu's guide and the story stages' guides.
using Host;
using UnityEngine;
using Xunit;

public class GuideTests
{
    static bool On(string path) { GameObject go = GameHost.AtPath(path); return go != null && go.activeInHierarchy; }
    const string Guide = "UI Root/GreenHandPanel_Main/";

    /// <summary>Runs frames until the condition holds, at most the given seconds of game time.</summary>
    static void Until(GameRun run, System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += 0.1f) run.Do("wait 0.1");
        Assert.True(done());
    }

    static int Deaths(string monster)
    {
        int n = 0;
        foreach (GameObject go in Engine.LiveObjects()) if (go.name.StartsWith(monster + "_DeathEffect")) n++;
        return n;
    }

    [Fact]
    public void TutorialRaceShowsItsPromptsBeatsItsMonstersAndRecordsTheTutorial()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToStartUI();
            Player p = Player.GetInstance();
            // No gift boxes along the track (their offers stop the game until closed).
            p.sdk_drop_B = "false";
            string output = first.Do("call StartUI_BtnClick.StartGame", "wait 1", "call LiBaoCenter.HideByHand 14", "wait 4");
            Assert.Contains("[activity] startlevel(35)", output);
            Assert.Equal("GreenhandScene", Application.loadedLevelName);
            GreenHandPanel panel = first.Find<GreenHandPanel>();
            CarControl control = first.Find<CarControl>();
            Transform car = control.transform;
            TrackMange track = first.Find<TrackMange>();

            // Prompt 1 stops the car until its hand is tapped: it moves a lane left.
            Until(first, () => panel.hand1.activeInHierarchy, 15);
            float z = car.position.z;
            first.Do("wait 1");
            Assert.Equal(z, car.position.z);
            first.Do("call GreenHandPanel.Hand1", "wait 1");
            Assert.True(car.position.x < -3 && car.position.z > z && !panel.gameObject.activeSelf);
            // Prompt 2 untapped acts by itself after 2 s: back a lane right.
            Until(first, () => panel.hand2.activeInHierarchy, 10);
            first.Do("wait 1.9");
            Assert.True(panel.hand2.activeInHierarchy);
            first.Do("wait 1");
            Assert.True(!panel.gameObject.activeSelf && car.position.x > -0.1f);
            // Prompt 3: the first monster; the car locks on and shoots it down.
            Until(first, () => panel.hand3.activeInHierarchy, 10);
            Assert.True(panel.monster1.activeInHierarchy);
            first.Do("call GreenHandPanel.Hand3");
            Until(first, () => panel.monster1 == null, 5);
            Assert.Empty(track.enemys);
            // The wave (prompt 6) fires its shots, which show prompt 4: the shield.
            Until(first, () => panel.hand4.activeInHierarchy, 10);
            Assert.True(panel.monster6.activeInHierarchy && track.enemys.Count == 5);
            first.Do("call GreenHandPanel.Hand4", "wait 0.5");
            Assert.True(((GameObject)SceneKit.Get(control, "wudihudun")).activeSelf);
            // Prompt 5: the final skill beats the wave, each monster once.
            Until(first, () => panel.hand5.activeInHierarchy, 10);
            first.Do("call GreenHandPanel.Hand5");
            Until(first, () => panel.monster2 == null && panel.monster6 == null, 10);
            Assert.Empty(track.enemys);
            for (int i = 1; i <= 6; i++) Assert.Equal(1, Deaths("monster" + i));
            // Prompt 7, the end: the tutorial is recorded, the free packs 18 and 19 (and 14) close, then MainUI.
            Until(first, () => p.IsGreenHandTishi, 15);
            LiBaoPanel packs = first.Find<LiBaoPanel>();
            foreach (string pack in new[] { "libao18_1", "libao19_1", "libao14_1" })
            {
                Until(first, () => ((GameObject)SceneKit.Get(packs, pack)).activeSelf, 3);
                first.Do("wait 0.5", "call LiBaoCenter.HideLibao");
            }
            first.Do("wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
        using (GameRun second = new GameRun(first.DataDir))
        {
            second.ToStartUI();
            Assert.True(Player.GetInstance().IsGreenHandTishi);
            string output = second.Do("call StartUI_BtnClick.StartGame", "wait 1", "call LiBaoCenter.HideByHand 14", "wait 4");
            Assert.DoesNotContain("startlevel", output);
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
        first.DeleteData();
    }

    [Fact]
    public void MenuGuideWalksItsStepsAndSavesEach()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToMainUI();
            Player p = Player.GetInstance();
            // The starter gift has played both frame sets, then shown its get button.
            GreenHandlibao libao = first.Find<GreenHandlibao>();
            Assert.Equal("libao1_19", libao.textture1.mainTexture.name);
            Assert.Equal("libao2_9", libao.textture2.mainTexture.name);
            Assert.True(On(Guide + "Greenlibao/Btn_get"));
            first.Do("call GreenHandPanel_Main.LiBaoget", "wait 0.1");
            Assert.True(p.IsGetGreenHandlibao && p.item3num == 1 && p.item4num == 1);
            Assert.True(On(Guide + "GreenHand1") && !On(Guide + "GreenHand1/tishi") && !On(Guide + "Greenlibao"));

            first.Do("call GreenHandPanel_Main.HandClick1", "wait 0.5");
            Assert.True(On("UI Root/ModelSelect") && !On(Guide + "GreenHand2"));
            first.Do("wait 0.6");
            Assert.True(On(Guide + "GreenHand2"));
            first.Do("call GreenHandPanel_Main.HandClick2", "wait 1.2");
            Assert.Equal("StoryModel", p.GameModel);
            Assert.True(On("UI Root/Panel_ModelSelect") && On(Guide + "GreenHand4"));
            first.Do("call GreenHandPanel_Main.HandClick4", "wait 1");
            Assert.False(On("UI Root/GreenHandPanel_Main"));
            first.Do("call LiBaoCenter.HideByHand 13", "wait 4");
            Assert.Equal("1", Application.loadedLevelName);
            // The results of the first stage past the tutorial record the fragment hint (CenterFPU.jiesuan).
            p.GreenHandOperation(4);
        }
        using (GameRun second = new GameRun(first.DataDir))
        {
            second.ToMainUI();
            Player p = Player.GetInstance();
            Assert.True(p.IsGetGreenHandlibao && p.IsSuipianTishi && !p.ISqianghuanFirst);
            Assert.True(On(Guide + "GreenHand3") && !On(Guide + "GreenHand1") && !On(Guide + "Greenlibao"));
            second.Do("call GreenHandPanel_Main.HandClick3", "wait 0.5");
            Assert.False(On(Guide + "QianghuaBtn"));
            second.Do("wait 0.3");
            Assert.True(On("UI Root/Panel_canku") && On(Guide + "QianghuaBtn"));
            int gold = p.gold, level = p.Playeritems_weapon[0].level;
            second.Do("call GreenHandPanel_Main.QianghuaClick", "wait 0.5");
            Assert.Equal(level + 1, p.Playeritems_weapon[0].level);
            Assert.True(p.gold < gold && p.ISqianghuanFirst && !On("UI Root/GreenHandPanel_Main"));
            LiBaoPanel packs = second.Find<LiBaoPanel>();
            Assert.True(((GameObject)SceneKit.Get(packs, "libao11")).activeSelf || ((GameObject)SceneKit.Get(packs, "libao11_1")).activeSelf);
            // The online time counts from this step, ten seconds at a time.
            Assert.Equal(0f, p.OnLineTime);
            second.Do("wait 10");
            Assert.Equal(10f, p.OnLineTime);
        }
        using (GameRun third = new GameRun(first.DataDir))
        {
            // Every step done: the guide removes itself, and the online time counts from the start.
            third.ToMainUI();
            Assert.Null(GameHost.AtPath("UI Root/GreenHandPanel_Main"));
            float online = Player.GetInstance().OnLineTime;
            third.Do("wait 10");
            Assert.True(Player.GetInstance().OnLineTime > online);
        }
        first.DeleteData();
    }

    [Fact]
    public void StoryTracksTwoToFourShowTheirGuide()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.curmaxlevel = 4;
            for (int track = 2; track <= 4; track++)
            {
                Application.LoadLevel("MainUI");
                run.Do("wait 2", "call MainUI_MenuBtnClick.StartGame", "wait 1", "tap UI Root/ModelSelect/Story", "wait 1");
                run.Do("call ModelSelectPanel1.Guanka" + track + "Click", "call ModelSelectPanel1.StartGame", "wait 1", "call LiBaoCenter.HideLibao", "wait 5");
                Assert.Equal(p.storymodeldatas[track].sceneid.ToString(), Application.loadedLevelName);
                GreenHandInit init = run.Find<GreenHandInit>();
                Assert.Equal(new[] { track == 2, track == 3, track == 4 }, new[] { init.greendHand2.activeSelf, init.greendHand3.activeSelf, init.greendHand4.activeSelf });
            }
            // Track 4's boss is the story's first: a second after it falls, its guide shows and time stops.
            GreenHandPanel_Track guide = run.Find<GreenHandPanel_Track>();
            Until(run, () => p.IsBossKillTishi, 100);
            Assert.False(guide.gameObject.activeSelf);
            run.Do("wait 1.1");
            Assert.True(guide.gameObject.activeSelf && Time.timeScale == 0);
        }
    }
}
