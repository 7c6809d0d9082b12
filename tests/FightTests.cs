// The fight scenes "1" and "2", story, endless and challenge, then faults they rest on.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

public class FightTests
{
    const string Main = GameRun.FightMain, Popup = "UI Root_Tracks/Panel_popup/";
    static GameObject At(string path) { return Host.GameHost.AtPath(path); }
    static string Text(string path) { return At(path).GetComponent<UILabel>().text; }

    /// <summary>Save folders of profiles that have won the story stages up to N, each made once by playing.</summary>
    static readonly Dictionary<int, string> wonUpTo = new Dictionary<int, string>();

    /// <summary>
    /// MainUI on a profile that has won the story stages up to N (the tutorial wins the first): stage N
    /// played once on the profile before it, its results left by continue, and the save copied.
    /// </summary>
    static GameRun ToMainUI(int won)
    {
        if (won <= 1) return new GameRun().ToMainUI();
        if (!wonUpTo.ContainsKey(won))
            using (GameRun first = ToMainUI(won - 1))
            {
                first.StartStage("Story", won);
                GameObject tip1 = At(Popup + "GreenHandPanel_Track/tip1");
                first.Chase(150, () => first.Find<Winui>().gameObject.activeInHierarchy || tip1.activeInHierarchy);
                if (tip1.activeInHierarchy) first.Do("tap " + Popup + "GreenHandPanel_Track/tip1", "wait 2");
                first.Do("wait 3", "tap " + Popup + "Winui/BG/Btn_Continue", "wait 6");
                Assert.Equal("MainUI", Application.loadedLevelName);
                Assert.Equal(won + 1, Player.GetInstance().curmaxlevel);
                wonUpTo[won] = first.DataDir;
            }
        return GameRun.Again(GameRun.Copy(wonUpTo[won]));
    }

    /// <summary>Drives into the lane of the nearest obstacle ahead, out of the monsters' lanes (so the car does not lock on to them).</summary>
    static void Crash(GameRun run, float seconds, Func<bool> done)
    {
        Transform car = run.Find<CarControl>().transform;
        TrackMange tm = run.Find<TrackMange>();
        Func<float, bool> monster = x => tm.enemys.Exists(e => e != null && Mathf.Abs(e.transform.position.x - x) < 1.6f
            && e.transform.position.z > car.position.z - 5 && e.transform.position.z < car.position.z + 80);
        run.Drive(seconds, done, () =>
        {
            float target = car.position.x, best = float.MaxValue;
            foreach (GameObject g in Engine.LiveObjects())
                if (g.activeInHierarchy && (g.tag == "obstacle" || g.tag == "obstacleATK") && g.transform.position.z > car.position.z + 5
                    && g.transform.position.z < best && !monster(g.transform.position.x))
                {
                    best = g.transform.position.z;
                    target = g.transform.position.x;
                }
            return monster(target) ? (monster(target - 3.2f) || target < -6 ? target + 3.2f : target - 3.2f) : target;
        });
    }

    /// <summary>The gold and diamonds the flipped card's face shows (0 for equipment).</summary>
    static int Prize(Winui win, int card, string sprite)
    {
        Transform award = win.cards[card].transform.parent.Find("Award");
        bool num = award.Find("numLabel").gameObject.activeSelf && award.Find("Award").GetComponent<UISprite>().spriteName == sprite;
        return num ? int.Parse(award.Find("numLabel").GetComponent<UILabel>().text.TrimStart('+')) : 0;
    }

    /// <summary>How many heroes, cars and weapons the profile has unlocked.</summary>
    static int Unlocked(Player p)
    {
        return Array.FindAll(p.Playeritems_chaoren, e => e.unlock).Length + Array.FindAll(p.Playeritems_car, e => e.unlock).Length
            + Array.FindAll(p.Playeritems_weapon, e => e.unlock).Length;
    }

    [Fact]
    public void StoryStageWonShowsStarsAndCardsPayAndContinueGoesHome()
    {
        using (GameRun run = ToMainUI(1))
        {
            Player p = Player.GetInstance();
            int gold = p.gold;
            run.StartStage("Story", 1);
            run.Do("wait 2");
            run.Do("press " + Main + "Btn_Right on", "wait 0.05", "press " + Main + "Btn_Right off", "wait 0.2");
            Assert.Equal(1, run.Get("CenterFPU.CurTrackIndex_player"));
            Winui win = run.Find<Winui>();
            run.Chase(120, () => win.gameObject.activeInHierarchy);
            Assert.True(win.gameObject.activeInHierarchy);
            Assert.True(win.transform.Find("BG/Xingxing/xingxing3").gameObject.activeSelf);
            Assert.Equal(3, p.guankapassrecord[0]);
            Assert.True(p.gold > gold);
            Assert.Contains("[activity] finishlevel(1)", run.Output);
            Assert.Contains("[umeng] GA.FinishLevel(1)", run.Output);

            // Two flips are free; each card pays its prize once, into the save.
            run.Do("wait 3");
            gold = p.gold;
            int zuanshi = p.zuanshi, unlocked = Unlocked(p);
            run.Do("tap " + Popup + "Winui/BG/Card2/card", "tap " + Popup + "Winui/BG/Card4/card", "wait 1");
            Assert.Equal(2, win.clickcount);
            Assert.Contains("is disabled", run.Do("tap " + Popup + "Winui/BG/Card2/card"));
            Assert.Equal(gold + Prize(win, 1, "jinbibit1") + Prize(win, 3, "jinbibit1"), p.gold);
            Assert.Equal(zuanshi + Prize(win, 1, "zhuanshibit1") + Prize(win, 3, "zhuanshibit1"), p.zuanshi);
            Assert.Equal(unlocked + Array.FindAll(new[] { 1, 3 }, i => win.cards[i].transform.parent.Find("Award/nameico").gameObject.activeSelf).Length, Unlocked(p));
            string save = File.ReadAllText(Path.Combine(run.DataDir, "aotaomanfeichedazhan.jd"));
            Assert.Contains("<gold>" + p.gold + "</gold>", save);
            Assert.Contains("<zuanshi>" + p.zuanshi + "</zuanshi>", save);
            // The third costs 10 diamonds: short of them, pack 9 opens and nothing changes.
            Assert.True(p.zuanshi < 10);
            gold = p.gold;
            zuanshi = p.zuanshi;
            run.Do("tap " + Popup + "Winui/BG/Card1/card", "wait 0.5");
            Assert.True(run.Find<LiBaoPanel>().libao9_1.activeSelf);
            Assert.Equal(2, win.clickcount);
            Assert.Equal(gold, p.gold);
            Assert.Equal(zuanshi, p.zuanshi);
            run.Do("tap " + GameRun.OpenPack("9") + "/Btn_close", "wait 1");
            run.Do("tap " + Popup + "Winui/BG/Btn_Continue", "wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void PaidCardFlipsOnceAndCardGearAlreadyOwnedPaysItsDiamonds()
    {
        using (GameRun run = ToMainUI(1))
        {
            Player p = Player.GetInstance();
            // Every suit whose gear the cards give (ids 2-5, 12-15, 22-25) bought, each pack with a paid answer.
            const string Suits = "UI Root/Panel_Menu/TaoZhuan/";
            Func<bool> owned = () => Array.TrueForAll(new[] { 2, 3, 4, 5 }, id => p.EquipLockState(id) && p.EquipLockState(id + 10) && p.EquipLockState(id + 20));
            for (int i = 0; i < 20 && !owned(); i++)
            {
                if (!At(Suits + "Btn_Buy").activeInHierarchy) { run.Do("tap " + Suits + "Btn_Next", "wait 0.5"); continue; }
                run.Do("tap " + Suits + "Btn_Buy", "wait 0.5");
                string pack = GameRun.OpenPack(null);
                run.Do("tap " + pack + "/Btn_buy", "wait 1.2");
                Engine.UnitySendMessage("ReturnKey", "OnLiBao" + System.Text.RegularExpressions.Regex.Match(pack, "libao([0-9]+)").Groups[1].Value, "true");
                run.Do("wait 0.5");
            }
            Assert.True(owned());
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type UI Root/ExchangeCode/Input GIFT8888", "tap UI Root/ExchangeCode/Btn_send", "wait 3");

            run.StartStage("Story", 1);
            Winui win = run.Find<Winui>();
            run.Chase(120, () => win.gameObject.activeInHierarchy);
            run.Do("wait 3");
            int zuanshi = p.zuanshi;
            run.Do("tap " + Popup + "Winui/BG/Card1/card", "tap " + Popup + "Winui/BG/Card2/card", "tap " + Popup + "Winui/BG/Card3/card", "wait 1");
            // A paid card, once flipped, is not bought again.
            Assert.Contains("is disabled", run.Do("tap " + Popup + "Winui/BG/Card3/card"));
            Assert.Equal(3, win.clickcount);
            run.Do("tap " + Popup + "Winui/BG/Card4/card", "wait 1");
            Assert.Equal(4, win.clickcount);
            // The four cards give the four prizes: the gear one, already owned, pays its 50 diamonds.
            int gear = Array.FindAll(new[] { 0, 1, 2, 3 }, i => win.cards[i].transform.parent.Find("Award/nameico").gameObject.activeSelf).Length;
            Assert.Equal(1, gear);
            Assert.Equal(zuanshi - 10 - 20 + 50 + Prize(win, 0, "zhuanshibit1") + Prize(win, 1, "zhuanshibit1") + Prize(win, 2, "zhuanshibit1") + Prize(win, 3, "zhuanshibit1"), p.zuanshi);
        }
    }

    [Fact]
    public void StoryStageLostOffersReviveDeclinedShowsLoseuiAndAgainRetries()
    {
        using (GameRun run = ToMainUI(2))
        {
            Player p = Player.GetInstance();
            run.StartStage("Story", 3);
            GameObject revive = At(Popup + "Resurgence");
            // Into every obstacle, away from the monsters: the car is worn down before the clock runs out.
            Crash(run, 120, () => revive.activeSelf);
            Assert.True(revive.activeSelf);
            Assert.Equal(0f, run.Get("RaceRecord.PlayerHp"));
            Assert.Equal(0f, Time.timeScale);
            Assert.Contains("zhuangche_new", run.Do("get AudioMange.Playersouce.clip.name"));
            Assert.Equal("10", Text(Popup + "Resurgence/GameObject/CD/Btn_Resurgence/Label"));
            // Short of diamonds, the revive opens pack 9 and the panel stays.
            int zuanshi = p.zuanshi;
            run.Do("tap " + Popup + "Resurgence/GameObject/CD/Btn_Resurgence", "wait 0.5");
            Assert.True(run.Find<LiBaoPanel>().libao9_1.activeSelf);
            Assert.True(revive.activeSelf);
            Assert.Equal(zuanshi, p.zuanshi);
            run.Do("tap " + GameRun.OpenPack("9") + "/Btn_close", "wait 1");
            run.Do("tap " + Popup + "Resurgence/GameObject/Btn_Close", "wait 1");
            Assert.False(revive.activeSelf);
            Assert.True(At(Popup + "Loseui").activeSelf);
            Assert.Equal(3, p.curmaxlevel);
            Assert.True(p.guankapassrecord[2] <= 0);
            CenterFPU before = run.Find<CenterFPU>();
            run.Do("tap " + Popup + "Loseui/Btn_Again", "wait 1");
            Assert.Equal("1", Application.loadedLevelName);
            Assert.NotSame(before, run.Find<CenterFPU>());
        }
    }

    [Fact]
    public void PauseSettingsItemBuySkillsAndComplaintInFight()
    {
        using (GameRun run = ToMainUI(1))
        {
            Player p = Player.GetInstance();
            run.StartStage("Story", 2);
            // The gift boxes across the road 10 s in: their packs are closed first.
            run.Play(15, () => false);
            CarControl car = run.Find<CarControl>();
            GameObject setting = At("UI Root_Tracks/Setting_UI");
            run.Do("tap " + Main + "Btn_Stop", "wait 0.5");
            Assert.Contains("[activity] gamestop()", run.Output);
            Assert.True(setting.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            float z = car.transform.position.z;
            run.Do("tap UI Root_Tracks/Setting_UI/Btn_audioclose", "wait 0.1");
            Assert.False(p.Musichave);
            run.Do("tap UI Root_Tracks/Setting_UI/Btn_audioopen", "wait 0.1");
            Assert.True(p.Musichave);
            Assert.Equal(z, car.transform.position.z);
            run.Do("tap UI Root_Tracks/Setting_UI/Btn_Continue", "wait 1");
            Assert.False(setting.activeSelf);
            Assert.True(car.transform.position.z > z + 20);
            // The distance follows game time, not frames: a second at 30 frames a second goes as far as one at 60.
            RaceRecord rr = run.Find<RaceRecord>();
            int d0 = rr._traveldistance;
            run.Do("wait 1");
            int at60 = rr._traveldistance - d0;
            for (int i = 0; i < 30; i++) Engine.Frame(1f / 30f);
            Assert.InRange(rr._traveldistance - d0 - at60, at60 - 2, at60 + 2);

            // No shields: the buy button covers the skill. Buying 5 x 10 diamonds, short of them, opens pack 9; it is paid.
            Assert.Contains("covered by Btn_buy", run.Do("tap " + Main + "DefenseSkill"));
            run.Do("tap " + Main + "DefenseSkill/Btn_buy", "wait 0.5");
            Assert.Equal(0f, Time.timeScale);
            run.Do("tap " + Popup + "UseItemBuy/Btn_buy", "wait 0.5");
            Assert.True(run.Find<LiBaoPanel>().libao9_1.activeSelf);
            Engine.UnitySendMessage("ReturnKey", "OnLiBao9", "true");
            run.Do("wait 1");
            Assert.Equal(120, p.zuanshi);
            run.Do("tap " + Popup + "UseItemBuy/Btn_buy", "wait 1");
            Assert.Equal(5, p.item3num);
            Assert.Equal(70, p.zuanshi);
            Assert.Equal(1f, Time.timeScale);
            GameObject shield = car.transform.Find("wudi_hudun").gameObject;
            run.Do("tap " + Main + "DefenseSkill", "wait 0.1");
            Assert.True(shield.activeSelf);
            Assert.Equal(4, p.item3num);
            Assert.Contains("is disabled", run.Do("tap " + Main + "DefenseSkill"));
            run.Do("wait 5.5");
            Assert.False(shield.activeSelf);
            Assert.DoesNotContain("refused", run.Do("tap " + Main + "DefenseSkill", "wait 0.1"));

            // Four final skills for 40: the cutscene runs, the hero's skill sounds and every enemy is hit.
            run.Do("tap " + Main + "FinalSkill/Btn_buy", "wait 0.5", "tap " + Popup + "UseItemBuy/Btn_reduce", "tap " + Popup + "UseItemBuy/Btn_buy", "wait 1");
            Assert.Equal(4, p.item4num);
            Assert.Equal(30, p.zuanshi);
            TrackMange tm = run.Find<TrackMange>();
            run.Play(10, () => tm.enemys.Count > 0);
            int hurt = rr._hurtout;
            run.Do("tap " + Main + "FinalSkill");
            Assert.True(At("SkillPrefabs/1").activeSelf);
            Assert.Equal("jiekejineng", run.Get("AudioMange.Playersouce.clip.name").ToString());
            Assert.Contains("is disabled", run.Do("tap " + Main + "FinalSkill"));
            run.Do("wait 2");
            Assert.True(rr._hurtout > hurt);
            // The suit's 5% raises the skill's blow on each enemy, shown x10.
            Assert.Contains("-" + (p.SkillHurt + p.SkillHurt / 20) * 10, run.Do("labels " + Main.TrimEnd('/')));
            Assert.Equal(3, p.item4num);

            // A complaint typed in the fight reaches the server.
            run.Do("tap " + Main + "Btn_Tousu", "wait 0.1");
            Assert.True(At("UI Root_Tracks/tousupanel").activeSelf);
            Assert.Equal(0f, Time.timeScale);
            const string Tousu = "UI Root_Tracks/tousupanel/";
            run.Do("type " + Tousu + "Content 打不过", "type " + Tousu + "Phone 13900139000", "tap " + Tousu + "Btn_TiJiao", "wait 0.1");
            Assert.Equal(new[] { "打不过|13900139000" }, Host.GameHost.Server.Complaints);
        }
    }

    [Fact]
    public void BossStageWarnsThenTheClockRunsOutToTheGuideAndTheKillEndsIt()
    {
        // Story track 4, the first boss: time running out there opens the guide (a new clock), the kill its tip.
        using (GameRun run = ToMainUI(3))
        {
            Player p = Player.GetInstance();
            run.StartStage("Story", 4);
            GreenHandPanel_Track guide = run.Find<GreenHandPanel_Track>();
            CarControl car = run.Find<CarControl>();
            TrackMange tm = run.Find<TrackMange>();
            RaceRecord rr = run.Find<RaceRecord>();
            run.Do("wait 2.5");
            Assert.True(At(Popup + "BossShowTip/Bosshowtip").activeInHierarchy);
            float z = car.transform.position.z;
            run.Do("wait 5");
            Assert.Equal(z, car.transform.position.z);
            Assert.True(tm.curboss.activeInHierarchy);
            Assert.Equal("100", Text(Main + "takstip/bosshud/Sprite/Label"));
            // Out of the boss's lane, so it is not beaten in time.
            run.Drive(150, () => guide.tip.activeInHierarchy, () =>
                tm.curboss != null && Mathf.Abs(tm.curboss.transform.position.x - car.transform.position.x) < 2 ? tm.curboss.transform.position.x + (car.transform.position.x > 0 ? -3.2f : 3.2f) : (float?)null);
            Assert.True(rr.PlayerHp > 0);
            Assert.Equal(0f, Time.timeScale);
            // The clock stops at 0 and no longer pulses.
            Assert.Equal("0", Text(Main + "Time/Label"));
            Assert.False(At(Main + "Time/Label").GetComponent<TweenScale>().enabled);
            run.Do("tap " + Popup + "GreenHandPanel_Track/tip", "wait 1");
            Assert.Equal(1f, rr.PlayerHp);
            Assert.Equal(1f, Time.timeScale);
            // The boss fights back; beaten, its bar stops at zero and the tip stops time.
            bool shots = false;
            run.Chase(150, () =>
            {
                foreach (GameObject g in Engine.LiveObjects()) shots |= g.name == "zidan_monster(Clone)";
                return guide.tip1.activeInHierarchy;
            });
            Assert.True(shots);
            Assert.Equal(0f, rr.BossHud);
            Assert.Equal("0", Text(Main + "takstip/bosshud/Sprite/Label"));
            Assert.True(p.IsBossKillTishi);
            Assert.Equal(0f, Time.timeScale);
            run.Do("tap " + Popup + "GreenHandPanel_Track/tip1", "wait 2");
            Assert.True(run.Find<Winui>().gameObject.activeInHierarchy);
            Assert.Equal(3, p.guankapassrecord[3]);
            Assert.Equal(5, p.curmaxlevel);
        }
    }

    [Fact]
    public void SuitTrialsKeepOfferOrdersNothingAndLeadsToPack7()
    {
        using (GameRun run = ToMainUI(4))
        {
            Player p = Player.GetInstance();
            // Without the delay, as time stands still while the offer is open.
            Engine.UnitySendMessage("ReturnKey", "Istime", "false");
            run.StartStage("Story", 4);
            run.Chase(150, () => GameRun.OpenPack("17") != null);
            run.Do("wait 0.5", "tap " + GameRun.OpenPack("17") + "/Btn_close", "wait 0.5");
            run.Chase(60, () => GameRun.OpenPack("16") != null);
            string output = run.Do("wait 0.5", "tap " + GameRun.OpenPack("16") + "/Btn_buy", "wait 1.2");
            Assert.DoesNotContain("order(", output);
            Assert.Null(GameRun.OpenPack("16"));
            Assert.Contains("[activity] order(007)", run.Do("tap " + GameRun.OpenPack("7") + "/Btn_buy", "wait 0.1"));
            Assert.False(p.EquipLockState(5) || p.EquipLockState(15) || p.EquipLockState(25));
        }
    }

    /// <summary>Gives up at the revive panel and plays on through the packs until the results show.</summary>
    static Winui GiveUp(GameRun run)
    {
        Winui win = run.Find<Winui>();
        run.Do("tap " + Popup + "Resurgence/GameObject/Btn_Close", "wait 1");
        run.Play(30, () => win.gameObject.activeInHierarchy);
        Assert.True(win.gameObject.activeInHierarchy);
        return win;
    }

    [Fact]
    public void EndlessAndChallengeRunsGrowHarderRevivesDoubleInPriceBestIsRecordedAndAgainCostsAPlayThenDiamonds()
    {
        using (GameRun run = ToMainUI(7))
        {
            Player p = Player.GetInstance();
            run.StartStage("Unlimited");
            Assert.Equal(9, p.UnlimitedModelHave);
            TrackMange tm = run.Find<TrackMange>();
            GameObject revive = At(Popup + "Resurgence");
            Assert.Equal(5, tm.Maxmonsternum);
            bool boss = false;
            Func<bool> dead = () =>
            {
                boss |= tm.curboss != null;
                return revive.activeSelf;
            };
            // A revive costs 10 diamonds (the stages' cards paid some), the next one twice that.
            Crash(run, 300, dead);
            Assert.Equal("10", Text(Popup + "Resurgence/GameObject/CD/Btn_Resurgence/Label"));
            int zuanshi = p.zuanshi;
            run.Do("tap " + Popup + "Resurgence/GameObject/CD/Btn_Resurgence", "wait 1");
            Assert.Equal(zuanshi - 10, p.zuanshi);
            Assert.Equal(1f, run.Get("RaceRecord.PlayerHp"));
            Assert.Equal(1f, Time.timeScale);
            Crash(run, 300, dead);
            Assert.Equal("20", Text(Popup + "Resurgence/GameObject/CD/Btn_Resurgence/Label"));
            // Every 30 s one more monster and stronger blows; a boss came.
            Assert.True(boss && tm.Maxmonsternum > 6 && tm.CurAtkPer > 1.5f);
            GiveUp(run);
            int score = p.wujinmoshiscore;
            Assert.Equal(Text(Main + "Score/Label"), score.ToString());
            Assert.Contains("[activity] finishlevel(33)", run.Output);
            run.Do("tap " + Popup + "Winui/BG/Btn_Again", "wait 2");
            Assert.Equal(8, p.UnlimitedModelHave);
            // The next run marks passing the best.
            GameObject best = At(Main + "Score/New");
            run.Play(300, () => best.activeSelf);
            Assert.True(best.activeSelf && int.Parse(Text(Main + "Score/Label")) > score);
            run.Do("tap " + Main + "Btn_Stop", "wait 0.5", "tap UI Root_Tracks/Setting_UI/Btn_MainUI", "wait 4");
            Assert.Equal("MainUI", Application.loadedLevelName);

            run.StartStage("Challenge");
            // Each again takes a play; with none left, 20 diamonds.
            for (int plays = 2; plays >= 0; plays--)
            {
                Assert.Equal(plays, p.ChallengeModelHave);
                revive = At(Popup + "Resurgence");
                Crash(run, 300, () => revive.activeSelf);
                Winui win = GiveUp(run);
                Assert.True(p.tiaozhanmoshiscore > 0);
                zuanshi = p.zuanshi;
                int unlocked = Unlocked(p);
                CenterFPU before = run.Find<CenterFPU>();
                run.Do("tap " + Popup + "Winui/BG/Btn_Again");
                // A gear card whose gear is already owned pays 50 diamonds instead.
                int owned = Array.FindAll(new[] { 1, 2 }, i => win.cards[i].transform.parent.Find("Award/nameico").gameObject.activeSelf).Length - (Unlocked(p) - unlocked);
                Assert.Equal(plays > 0 ? 0 : 20, zuanshi - p.zuanshi + Prize(win, 1, "zhuanshibit1") + Prize(win, 2, "zhuanshibit1") + 50 * owned);
                run.Do("wait 2");
                Assert.NotSame(before, run.Find<CenterFPU>());
            }
            Assert.Contains("[activity] finishlevel(34)", run.Output);
        }
    }
}
