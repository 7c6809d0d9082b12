// Issue 8's jobs: the fight scenes "1" and "2", story, endless and challenge, then faults they rest on.
using UnityEngine;
using Xunit;

public class FightTests
{
    const string Main = "UI Root_Tracks/Panel_main/", Popup = "UI Root_Tracks/Panel_popup/";
    static GameObject At(string path) { return Host.GameHost.AtPath(path); }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }

    /// <summary>A tap on a lane button, held for three frames.</summary>
    static string[] Steer(string button)
    {
        return new[] { "press " + Main + button + " on", "wait 0.05", "press " + Main + button + " off", "wait 0.2" };
    }

    /// <summary>
    /// From StartUI, a profile past the tutorial starts a fight as the stage select does; switches
    /// such as "JieSuan=true" come first from the Android side.
    /// </summary>
    static GameRun Fight(string model, int track, string scene = "1", params string[] sdk)
    {
        GameRun run = new GameRun();
        run.ToStartUI();
        Player p = Player.GetInstance();
        p.IsGreenHandTishi = true;
        p.GameModel = model;
        p.curtrackid = track;
        p.CurSceneName = scene;
        p.UseItemUse(1, 1);
        p.UseItemUse(2, 1);
        p.SuitAddition();
        foreach (string s in sdk) Engine.UnitySendMessage("ReturnKey", s.Split('=')[0], s.Split('=')[1]);
        Application.LoadLevel(scene);
        run.Do("wait 0.1");
        return run;
    }

    /// <summary>Steers to the lane of the first monster (or the boss) for the given seconds, as a player holding the buttons does.</summary>
    static void Chase(GameRun run, float seconds, bool boss = false)
    {
        for (float t = 0; t < seconds; t += 0.25f)
        {
            TrackMange tm = run.Find<TrackMange>();
            CarControl car = run.Find<CarControl>();
            GameObject target = tm.enemys.Count > 0 && !(boss && tm.curboss != null) ? tm.enemys[0] : tm.curboss;
            float dx = target == null ? 0 : target.transform.position.x - car.transform.position.x;
            string button = dx < -1 ? "Btn_Left" : dx > 1 ? "Btn_Right" : null;
            run.Do(button != null ? Steer(button) : new[] { "wait 0.25" });
        }
    }

    /// <summary>Closes each gift pack that shows (free rewards and offers between a stage and its results), once it is open, until done() holds.</summary>
    static void ClosePacks(GameRun run, System.Func<bool> done)
    {
        LiBaoPanel packs = run.Find<LiBaoPanel>();
        for (int i = 0; i < 60 && !done(); i++)
            run.Do("wait 0.5", packs.libaoBg.activeSelf ? "wait 1" : "wait 0", packs.libaoBg.activeSelf ? "call LiBaoCenter.HideLibao" : "wait 0");
    }

    /// <summary>Death from a hit too big to survive, then the revive panel's close: the run ends.</summary>
    static void DieAndGiveUp(GameRun run)
    {
        run.Do("call CenterFPU.BeATK 100000", "wait 1", "call FightSceneMainUI.ResurgenceCloseBtnClick");
    }

    [Fact]
    public void StoryStageFromCountdownToResults()
    {
        using (GameRun run = Fight("StoryModel", 1, "1", "JieSuan=true"))
        {
            Random.InitState(2);
            Player p = Player.GetInstance();
            int gold = p.gold;
            CarControl car = run.Find<CarControl>();
            RaceRecord rr = run.Find<RaceRecord>();
            run.Do("wait 1");
            Assert.True(At(Main + "StartMask").activeSelf);
            Assert.Equal("3000", Text(Main + "takstip/score/score/maxscorelabel"));
            run.Do("wait 4");
            Assert.False(At(Main + "StartMask").activeSelf);
            Assert.True(car.transform.position.z > 100);
            run.Do(Steer("Btn_Right"));
            run.Do("wait 0.3");
            Assert.Equal(3.2f, car.transform.position.x, 2);
            run.Do(Steer("Btn_Left"));
            run.Do("wait 0.3");
            Assert.Equal(0f, car.transform.position.x, 2);
            TrackMange tm = run.Find<TrackMange>();
            for (int i = 0; i < 20 && tm.enemys.Count == 0; i++) run.Do("wait 0.1");
            Assert.True(tm.enemys[0].transform.position.z > car.transform.position.z + 50);
            Chase(run, 20);
            Assert.True(rr._monsterkill >= 1);
            Assert.True(rr._hurtout >= 200);
            Assert.True(rr.PlayerHp < 1f);
            Winui win = run.Find<Winui>();
            ClosePacks(run, () => win.gameObject.activeInHierarchy);
            Assert.True(win.gameObject.activeInHierarchy);
            Assert.True(win.transform.Find("BG/Xingxing/xingxing3").gameObject.activeSelf);
            Assert.Equal(3, p.guankapassrecord[0]);
            Assert.Equal(2, p.curmaxlevel);
            Assert.True(p.gold > gold);
            Assert.Contains("[activity] finishlevel(1)", run.Output);
            Assert.Contains("[umeng] GA.FinishLevel(1)", run.Output);
            // Leaving with no card picked flips two of them, then MainUI loads.
            run.Do("tap " + Popup + "Winui/BG/Btn_Continue");
            Assert.Equal(2, win.clickcount);
            run.Do("wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void LosingOffersPaidRevivesThenEndsLostAndRecoverRetries()
    {
        using (GameRun run = Fight("StoryModel", 1, "1", "JieSuan=true"))
        {
            Player p = Player.GetInstance();
            GameObject revive = At(Popup + "Resurgence");
            UILabel price = At(Popup + "Resurgence/GameObject/CD/Btn_Resurgence/Label").GetComponent<UILabel>();
            RaceRecord rr = run.Find<RaceRecord>();
            run.Do("call Player.zuanshiAdd 30", "wait 6");
            foreach (string cost in new[] { "10", "20" })
            {
                run.Do("call CenterFPU.BeATK 100000", "wait 1");
                Assert.Equal(0f, rr.PlayerHp);
                Assert.True(revive.activeSelf);
                Assert.Equal(0f, Time.timeScale);
                Assert.Equal(cost, price.text);
                run.Do("call FightSceneMainUI.ResurgenceBtnClick", "wait 1.5");
                Assert.False(revive.activeSelf);
                Assert.Equal(1f, rr.PlayerHp);
                Assert.Equal(1f, Time.timeScale);
            }
            Assert.Equal(0, p.zuanshi);
            // 40 diamonds short: pack 9 opens and the revive panel stays.
            run.Do("call CenterFPU.BeATK 100000", "wait 1", "call FightSceneMainUI.ResurgenceBtnClick", "wait 0.5");
            Assert.Equal("40", price.text);
            Assert.True(run.Find<LiBaoPanel>().libao9_1.activeSelf);
            run.Do("call LiBaoCenter.HideLibao", "wait 1.5", "call FightSceneMainUI.ResurgenceCloseBtnClick", "wait 1");
            Assert.True(At(Popup + "Loseui").activeSelf);
            Assert.Equal(1, p.curmaxlevel);
            Assert.True(p.guankapassrecord[0] <= 0);
            CenterFPU before = run.Find<CenterFPU>();
            run.Do("call FightSceneMainUI.Recover", "wait 1");
            Assert.Equal("1", Application.loadedLevelName);
            Assert.NotSame(before, run.Find<CenterFPU>());
        }
    }

    [Fact]
    public void BossStageWarnsFightsAndEndsWithTheKill()
    {
        // Story track 4, the first boss: a death there opens the guide (a free revive), the kill its tip.
        using (GameRun run = Fight("StoryModel", 4, "2"))
        {
            Random.InitState(3);
            Player p = Player.GetInstance();
            GreenHandPanel_Track guide = At(Popup + "GreenHandPanel_Track").GetComponent<GreenHandPanel_Track>();
            CarControl car = run.Find<CarControl>();
            TrackMange tm = run.Find<TrackMange>();
            RaceRecord rr = run.Find<RaceRecord>();
            FightSceneMainUI mainui = run.Find<FightSceneMainUI>();
            run.Do("call Player.UseItemAdd 4 10", "wait 6.5");
            Assert.True(At(Popup + "BossShowTip/Bosshowtip").activeInHierarchy);
            float z = car.transform.position.z;
            run.Do("wait 5");
            Assert.Equal(z, car.transform.position.z);
            Assert.True(tm.curboss.activeInHierarchy);
            Assert.Equal("100", Text(Main + "takstip/bosshud/Sprite/Label"));
            run.Do("wait 2.5");
            Assert.True(car.transform.position.z > z);

            run.Do("call CenterFPU.BeATK 100000", "wait 1");
            Assert.True(guide.tip.activeInHierarchy);
            Assert.False(At(Popup + "Resurgence").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            run.Do("call GreenHandPanel_Track.ResureClick", "wait 1.2");
            Assert.Equal(1f, rr.PlayerHp);

            bool shots = false, skill = false;
            for (int i = 0; i < 400 && !guide.tip1.activeInHierarchy; i++)
            {
                if (tm.curboss != null && mainui.skill2can) run.Do("call FightSceneMainUI.UseFinalSkill");
                Chase(run, 0.25f, true);
                foreach (GameObject g in Engine.LiveObjects())
                {
                    shots |= g.name == "zidan_monster(Clone)";
                    skill |= g.GetComponent<Boss05Skill_2>() != null && g.GetComponent<Boss05Skill_2>().EffectParent.activeSelf;
                }
            }
            Assert.True(shots && skill);
            Assert.True(rr.PlayerHp < 1f);
            Assert.True(rr.BossHud <= 0);
            Assert.True(p.IsBossKillTishi);
            Assert.Equal(0f, Time.timeScale);
            run.Do("call GreenHandPanel_Track.Tip1Click", "wait 2");
            Assert.Equal(3, p.guankapassrecord[3]);
            Assert.Equal(5, p.curmaxlevel);
            run.Do("wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void EndlessAndChallengeRunsScoreRiseSaveTheirBestAndRetry()
    {
        using (GameRun run = Fight("UnlimitedModel", 0, "1", "Isdrop_B=false", "JieSuan=true"))
        {
            Random.InitState(4);
            Player p = Player.GetInstance();
            TrackMange tm = run.Find<TrackMange>();
            run.Do("call Player.wujinmoshirecord 100", "wait 2");
            Assert.True(At(Main + "Score/New").activeSelf);
            Assert.True(int.Parse(Text(Main + "Score/Label")) > 100);
            Assert.Equal(5, tm.Maxmonsternum);
            run.Do("wait 34");
            Assert.NotNull(tm.curboss);
            run.Do("wait 10");
            Assert.Equal(6, tm.Maxmonsternum);
            Assert.Equal(1.5f, tm.CurAtkPer);
            DieAndGiveUp(run);
            Winui win = run.Find<Winui>();
            ClosePacks(run, () => win.gameObject.activeInHierarchy);
            Assert.InRange(p.wujinmoshiscore, 20000, int.Parse(Text(Main + "Score/Label")));
            Assert.Contains("[activity] finishlevel(33)", run.Output);
            run.Do("tap " + Popup + "Winui/BG/Btn_Again", "wait 2");
            Assert.Equal(9, p.UnlimitedModelHave);
            Assert.NotSame(tm, run.Find<TrackMange>());
        }
        using (GameRun run = Fight("ChallengeModel", 0, "2", "Isdrop_B=false", "JieSuan=true"))
        {
            Random.InitState(5);
            Player p = Player.GetInstance();
            run.Do("call Player.taozhancountuse 1", "call Player.taozhancountuse 1", "call Player.taozhancountuse 1", "wait 27");
            TrackMange tm = run.Find<TrackMange>();
            Assert.NotNull(tm.curboss);
            Assert.Equal(6f, tm.CurAtkPer);
            DieAndGiveUp(run);
            Winui win = run.Find<Winui>();
            ClosePacks(run, () => win.gameObject.activeInHierarchy);
            Assert.True(p.tiaozhanmoshiscore > 0);
            Assert.Contains("[activity] finishlevel(34)", run.Output);
            // No play left: a retry costs 20 diamonds; short of them, the buy panel offers plays.
            run.Do("tap " + Popup + "Winui/BG/Btn_Again", "wait 0.5");
            Assert.True(run.Find<UseItemBuyTanchuan>().gameObject.activeInHierarchy);
            Assert.Equal(5, p.curselectitemtype);
            run.Do("call UseItemBuyTanchuan.CloseBtnClick", "call Player.zuanshiAdd 25", "wait 1", "tap " + Popup + "Winui/BG/Btn_Again", "wait 2");
            Assert.InRange(p.zuanshi, 5, 13);   // 20 paid; the two cards turned on leaving may give 8
            Assert.NotSame(tm, run.Find<TrackMange>());
        }
    }

    [Fact]
    public void InFightPauseItemsSkillsSettingsAndComplaints()
    {
        using (GameRun run = Fight("StoryModel", 2, "2", "Isdrop_A=false"))
        {
            Random.InitState(6);
            Player p = Player.GetInstance();
            CarControl car = run.Find<CarControl>();
            TrackMange tm = run.Find<TrackMange>();
            RaceRecord rr = run.Find<RaceRecord>();
            run.Do("call Player.zuanshiAdd 100", "wait 7");
            Assert.Equal("10", Text(Main + "takstip/suipian/suipian/maxlabel"));

            run.Do("call FightSceneMainUI.GameStop", "wait 0.5");
            Assert.Contains("[activity] gamestop()", run.Output);
            Assert.True(At("UI Root_Tracks/Setting_UI").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            float z = car.transform.position.z;
            run.Do("tap UI Root_Tracks/Setting_UI/Btn_Continue", "wait 1");
            Assert.False(At("UI Root_Tracks/Setting_UI").activeSelf);
            Assert.True(car.transform.position.z > z + 20);

            // Buying shields: the buy panel stops time; paying 5 x 10 diamonds adds five.
            run.Do("call FightSceneMainUI.BuyItem3", "wait 0.5");
            Assert.Equal(0f, Time.timeScale);
            run.Do("call UseItemBuyTanchuan.BuyBtnClick", "wait 1");
            Assert.Equal(5, p.item3num);
            Assert.Equal(50, p.zuanshi);
            Assert.Equal(1f, Time.timeScale);
            run.Do("call FightSceneMainUI.UseDefenseSkill", "wait 0.1");
            float hp = rr.PlayerHp;
            run.Do("call CenterFPU.BeATK 300");
            Assert.True(car.transform.Find("wudi_hudun").gameObject.activeSelf);
            Assert.Equal(4, p.item3num);
            Assert.Equal(hp, rr.PlayerHp);
            run.Do("wait 5.5");
            Assert.False(car.transform.Find("wudi_hudun").gameObject.activeSelf);

            // A shield picked up on the road is used at once.
            GameObject pick = (GameObject)Object.Instantiate(CenterFPU.Getinstance.item3);
            pick.transform.position = car.transform.position + new Vector3(0, 1, 25);
            pick.GetComponent<DropItem>().init("skill3", 1);
            pick.SetActive(true);
            run.Do("wait 1.5");
            Assert.True(car.transform.Find("wudi_hudun").gameObject.activeSelf);
            Assert.Equal(4, p.item3num);

            // The final skill: its cutscene runs and ends, then every enemy on the track is hit.
            run.Do("call Player.UseItemAdd 4 1");
            for (int i = 0; i < 40 && tm.enemys.Count == 0; i++) run.Do("wait 0.25");
            int hurt = rr._hurtout, enemies = tm.enemys.Count;
            GameObject cutscene = At("SkillPrefabs/1"), maincam = At("GamMange_Tracks/Main Camera");
            run.Do("call FightSceneMainUI.UseFinalSkill");
            Assert.True(cutscene.activeSelf && !maincam.activeSelf);
            run.Do("wait 0.5");
            Assert.True(!cutscene.activeSelf && maincam.activeSelf);
            run.Do("wait 2");
            Assert.True(rr._hurtout >= hurt + enemies * System.Math.Min(p.SkillHurt, 200));
            Assert.Equal(0, p.item4num);

            run.Do("tap " + Main + "Btn_Tousu", "wait 0.1");
            Assert.True(At("UI Root_Tracks/tousupanel").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            tousupanel complaint = run.Find<tousupanel>();
            complaint.content.value = "stuck";
            complaint.phone.value = "13800138000";
            run.Do("call tousupanel.TiJiaoClick", "wait 2.5");
            Assert.Equal(new[] { "stuck|13800138000" }, Host.GameHost.Server.Complaints);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void FlipCardsTwoFreeThenForDiamondsEachPrizeOnceAndSaved()
    {
        using (GameRun run = Fight("StoryModel", 1, "1", "JieSuan=true", "Isdrop_A=false"))
        {
            Player p = Player.GetInstance();
            run.Do("call Player.zuanshiAdd 30", "wait 12", "call CenterFPU.jiesuan true");
            Winui win = run.Find<Winui>();
            ClosePacks(run, () => win.gameObject.activeInHierarchy);
            run.Do("wait 3");
            int gold = p.gold, zuanshi = p.zuanshi;
            run.Do("call Winui.CardClick2", "call Winui.CardClick4", "wait 1");
            Assert.Equal(2, win.clickcount);
            Assert.False(win.cards[1].GetComponent<BoxCollider>().enabled);
            Assert.Equal("10", win.cards[0].transform.Find("show/Label").GetComponent<UILabel>().text);
            run.Do("call Winui.CardClick1", "call Winui.CardClick3", "wait 1");
            // All four prizes once each: 100 and 200 gold, 8 diamonds, one piece of equipment; 10 + 20 paid.
            Assert.Equal(gold + 300, p.gold);
            Assert.Equal(zuanshi + 8 - 30, p.zuanshi);
            Assert.Equal(4, System.Array.FindAll(p.Playeritems_chaoren, e => e.unlock).Length
                + System.Array.FindAll(p.Playeritems_car, e => e.unlock).Length
                + System.Array.FindAll(p.Playeritems_weapon, e => e.unlock).Length);
            GameDataMange data = p.GetComponent<GameDataMange>();
            data.Load();
            Assert.Equal(p.gold, data.gameData.gold);
            Assert.Equal(p.zuanshi, data.gameData.zuanshi);
            // No diamonds left for a fifth pick: pack 9 opens.
            run.Do("call Winui.CardClick1", "wait 0.5");
            Assert.True(run.Find<LiBaoPanel>().libao9_1.activeSelf);
        }
    }

    [Fact]
    public void TravelDistanceFollowsGameTimeAndLaneRecoveryReachesTheLane()
    {
        using (GameRun run = Fight("UnlimitedModel", 0))
        {
            RaceRecord rr = run.Find<RaceRecord>();
            CarControl car = run.Find<CarControl>();
            run.Do("wait 1");
            int d0 = rr._traveldistance;
            run.Do("wait 1");
            int at60 = rr._traveldistance - d0;
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30f);
            int at30 = rr._traveldistance - d0 - at60;
            Assert.InRange(at30, at60 - 2, at60 + 2);

            // Leaving a curve left of the lane: the car eases back onto it.
            car.transform.position = new Vector3(-1f, 0, car.transform.position.z);
            run.Do("call CarControl.SwerveStateUpdate false", "wait 3");
            Assert.InRange(car.transform.position.x, -0.2f, 0f);
        }
    }

    [Fact]
    public void FinalSkillBonusLaneTrackingAndEquipBonusAgree()
    {
        using (GameRun run = Fight("StoryModel", 1, "1", "Isdrop_A=false"))
        {
            Random.InitState(7);
            CarControl car = run.Find<CarControl>();
            run.Do("wait 5");
            run.Do(Steer("Btn_Right"));
            Assert.Equal(1, run.Get("CenterFPU.CurTrackIndex_player"));
            // The suit's 5% applies alike when the equipment is put on again.
            int hurt = (int)run.Get("CarControl.hurt");
            run.Do("call CarControl.EquipReplace");
            Assert.Equal(hurt, run.Get("CarControl.hurt"));
            // Item 1 (+20%) and the suit (+5%) raise the final skill on every enemy: 500 -> 630, shown x10.
            TrackMange tm = run.Find<TrackMange>();
            for (int i = 0; i < 40 && tm.enemys.Count == 0; i++) run.Do("wait 0.25");
            run.Do("call Player.UseItemAdd 1 1", "call Player.UseItemUse 1 1", "call Player.UseItemAdd 4 1", "call FightSceneMainUI.UseFinalSkill", "wait 2");
            Assert.Contains("-6300", run.Do("labels " + Main.TrimEnd('/')));
        }
    }

    [Fact]
    public void BossBarStopsAtZeroAndTheClockStopsPulsingBelowZero()
    {
        using (GameRun run = Fight("StoryModel", 8, "2"))
        {
            Player.GetInstance().IsBossKillTishi = true;
            run.Do("wait 14");
            TrackMange tm = run.Find<TrackMange>();
            tm.curboss.GetComponent<MonsterLife>().BeATK(100000);
            Assert.Equal(0f, run.Find<RaceRecord>().BossHud);
            run.Do("call FightSceneMainUI.GameTimeShow -1");
            Assert.False(At(Main + "Time/Label").GetComponent<TweenScale>().enabled);
        }
    }

    [Fact]
    public void TimeRunningOutOnTheFirstBossStageOpensTheGuideAndTheKillEndsIt()
    {
        using (GameRun run = Fight("StoryModel", 4, "2", "Isdrop_B=false"))
        {
            Random.InitState(8);
            GreenHandPanel_Track guide = run.Find<GreenHandPanel_Track>();
            RaceRecord rr = run.Find<RaceRecord>();
            TrackMange tm = run.Find<TrackMange>();
            CarControl car = run.Find<CarControl>();
            // Keeping out of the boss's lane, so it is not beaten in time.
            for (int i = 0; i < 600 && !guide.tip.activeInHierarchy; i++)
            {
                bool near = tm.curboss != null && Mathf.Abs(tm.curboss.transform.position.x - car.transform.position.x) < 2;
                run.Do(near ? Steer(car.transform.position.x > 0 ? "Btn_Left" : "Btn_Right") : new[] { "wait 0.25" });
            }
            Assert.True(rr.PlayerHp > 0 && rr.BossHud > 0);
            Assert.Equal(0f, Time.timeScale);
            run.Do("call GreenHandPanel_Track.ResureClick", "wait 1");
            // The clock has run out: the car takes no more damage and the stage waits for the boss.
            float hp = rr.PlayerHp;
            run.Do("call CenterFPU.BeATK 100000", "wait 1");
            Assert.Equal(hp, rr.PlayerHp);
            for (int i = 0; i < 40 && tm.curboss == null; i++) run.Do("wait 0.25");
            tm.curboss.GetComponent<MonsterLife>().BeATK(100000);
            run.Do("wait 1.5");
            Assert.True(guide.tip1.activeInHierarchy);
            run.Do("call GreenHandPanel_Track.Tip1Click", "wait 2");
            Assert.Equal(3, Player.GetInstance().guankapassrecord[3]);
        }
    }
}
