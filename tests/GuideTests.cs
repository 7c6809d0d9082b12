// The tutorial race (GreenhandScene), the menu's guide and the story stages' guides.
using Host;
using UnityEngine;
using Xunit;

public class GuideTests
{
    static bool On(string path) { GameObject go = GameHost.AtPath(path); return go != null && go.activeInHierarchy; }
    const string Guide = "UI Root/GreenHandPanel_Main/", Hand = "UI Root_Tracks/GreenHandPanel/hand";
    const string Popup = "UI Root_Tracks/Panel_popup/";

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

    /// <summary>The stage played to its results, then their continue button back to MainUI.</summary>
    static void RaceToMainUI(GameRun run)
    {
        run.Chase(200, () => On(Popup + "Winui") || On(Popup + "Loseui"));
        run.Do("tap " + Popup + (On(Popup + "Winui") ? "Winui/BG" : "Loseui") + "/Btn_Continue", "wait 4");
        Assert.Equal("MainUI", Application.loadedLevelName);
    }

    [Fact]
    public void TutorialRaceShowsItsPromptsBeatsItsMonstersAndRecordsTheTutorial()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToStartUI();
            Player p = Player.GetInstance();
            // No gift boxes along the track (their offers stop the game until closed): the activity's switch.
            Engine.UnitySendMessage("ReturnKey", "Isdrop_B", "false");
            first.Do("wait 0.1", "tap UI Root/Panel/Btn_StartGame", "wait 1");
            string output = first.Do("tap " + GameRun.OpenPack("14") + "/Btn_close", "wait 4");
            Assert.Contains("[activity] startlevel(35)", output);
            Assert.Equal("GreenhandScene", Application.loadedLevelName);
            GreenHandPanel panel = first.Find<GreenHandPanel>();
            CarControl control = first.Find<CarControl>();
            Transform car = control.transform;
            TrackMange track = first.Find<TrackMange>();

            // A hand is refused until its prompt shows; prompt 1 stops the car until tapped: a lane left.
            Assert.Contains("refused", first.Do("tap " + Hand + "1"));
            Until(first, () => panel.hand1.activeInHierarchy, 15);
            float z = car.position.z;
            first.Do("wait 1");
            Assert.Equal(z, car.position.z);
            first.Do("tap " + Hand + "1", "wait 1");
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
            first.Do("tap " + Hand + "3");
            Until(first, () => panel.monster1 == null, 5);
            Assert.Empty(track.enemys);
            // The wave (prompt 6) fires its shots, which show prompt 4: the shield.
            Until(first, () => panel.hand4.activeInHierarchy, 10);
            Assert.True(panel.monster6.activeInHierarchy && track.enemys.Count == 5);
            first.Do("tap " + Hand + "4", "wait 0.5");
            Assert.True(((GameObject)SceneKit.Get(control, "wudihudun")).activeSelf);
            // Prompt 5: the final skill beats the wave, each monster once.
            Until(first, () => panel.hand5.activeInHierarchy, 10);
            first.Do("tap " + Hand + "5");
            Until(first, () => panel.monster2 == null && panel.monster6 == null, 10);
            Assert.Empty(track.enemys);
            for (int i = 1; i <= 6; i++) Assert.Equal(1, Deaths("monster" + i));
            // Prompt 7, the end: the tutorial is recorded, the free packs 18 and 19 (and 14) close, then MainUI.
            Until(first, () => p.IsGreenHandTishi, 15);
            foreach (string pack in new[] { "18", "19", "14" })
            {
                Until(first, () => GameRun.OpenPack(pack) != null, 3);
                first.Do("wait 0.5", "tap " + GameRun.OpenPack(pack) + "/Btn_close");
            }
            first.Do("wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
        using (GameRun second = GameRun.Again(first.DataDir))
        {
            Assert.DoesNotContain("startlevel", second.Output);
            Assert.True(Player.GetInstance().IsGreenHandTishi);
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
            first.Do("tap " + Guide + "Greenlibao/Btn_get", "wait 0.1");
            Assert.True(p.IsGetGreenHandlibao && p.item3num == 1 && p.item4num == 1);
            Assert.True(On(Guide + "GreenHand1") && !On(Guide + "GreenHand1/tishi") && !On(Guide + "Greenlibao"));

            // Each hand opens the next step; the second is refused until it shows, a second later.
            first.Do("tap " + Guide + "GreenHand1", "wait 0.5");
            Assert.True(On("UI Root/ModelSelect"));
            Assert.Contains("refused", first.Do("tap " + Guide + "GreenHand2"));
            first.Do("wait 0.6", "tap " + Guide + "GreenHand2", "wait 1.2");
            Assert.Equal("StoryModel", p.GameModel);
            Assert.True(On("UI Root/Panel_ModelSelect") && On(Guide + "GreenHand4"));
            first.Do("tap " + Guide + "GreenHand4", "wait 1");
            Assert.False(On("UI Root/GreenHandPanel_Main"));
            // The last hand starts the newest open stage, 2; the pack offered before it is closed.
            first.Do("tap " + GameRun.OpenPack(null) + "/Btn_close", "wait 4");
            Assert.Equal(2, p.curtrackid);
            Assert.Equal(p.storymodeldatas[2].sceneid.ToString(), Application.loadedLevelName);
            // The results of the first stage past the tutorial record the fragment hint (CenterFPU.jiesuan);
            // back in MainUI the guide's next hand leads to the warehouse's upgrade.
            RaceToMainUI(first);
            Assert.True(p.IsSuipianTishi && !p.ISqianghuanFirst);
            Assert.True(On(Guide + "GreenHand3") && !On(Guide + "GreenHand1") && !On(Guide + "Greenlibao"));
            first.Do("tap " + Guide + "GreenHand3", "wait 0.5");
            Assert.False(On(Guide + "QianghuaBtn"));
            first.Do("wait 0.3");
            Assert.True(On("UI Root/Panel_canku") && On(Guide + "QianghuaBtn"));
            int gold = p.gold, level = p.Playeritems_weapon[0].level;
            first.Do("tap " + Guide + "QianghuaBtn", "wait 0.5");
            Assert.Equal(level + 1, p.Playeritems_weapon[0].level);
            Assert.True(p.gold < gold && p.ISqianghuanFirst && !On("UI Root/GreenHandPanel_Main"));
            Assert.NotNull(GameRun.OpenPack("11"));
            // The online time counts from this step, ten seconds at a time.
            Assert.Equal(0f, p.OnLineTime);
            first.Do("wait 10");
            Assert.Equal(10f, p.OnLineTime);
        }
        using (GameRun second = GameRun.Again(first.DataDir))
        {
            // Every step done: the guide removes itself, and the online time counts from the start.
            Assert.Null(GameHost.AtPath("UI Root/GreenHandPanel_Main"));
            float online = Player.GetInstance().OnLineTime;
            second.Do("wait 10");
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
            // Each track is opened by winning the one before it.
            for (int track = 2; track <= 4; track++)
            {
                run.StartStage("Story", track);
                Assert.Equal(p.storymodeldatas[track].sceneid.ToString(), Application.loadedLevelName);
                GreenHandInit init = run.Find<GreenHandInit>();
                Assert.Equal(new[] { track == 2, track == 3, track == 4 }, new[] { init.greendHand2.activeSelf, init.greendHand3.activeSelf, init.greendHand4.activeSelf });
                if (track == 4) break;
                RaceToMainUI(run);
                Assert.Equal(track + 1, p.curmaxlevel);
            }
            // Track 4's boss is the story's first: a second after it falls, its guide shows and time stops.
            GreenHandPanel_Track guide = run.Find<GreenHandPanel_Track>();
            run.Chase(200, () => p.IsBossKillTishi);
            Assert.True(p.IsBossKillTishi);
            Assert.False(guide.gameObject.activeSelf);
            run.Do("wait 1.1");
            Assert.True(guide.gameObject.activeSelf && Time.timeScale == 0);
        }
    }
}
