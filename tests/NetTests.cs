// NetIO and the game server stand-in (odds, flag and network date at startup, the prize
// wheel, gift codes, complaints), then the branches they rest on.
using System;
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts a run against the host's game server, often on a copy of a profile past the
/// tutorial with server settings changed. It then checks the Player fields and what the server
/// recorded.
/// </summary>
public class NetTests
{
    const string Wheel = "UI Root/Turntable/", Code = "UI Root/ExchangeCode/", Tousu = "UI Root/tousupanel/";
    /// <summary>
    /// Server.Awards, Phones and Complaints list what the game sent during the current run.
    /// </summary>
    static GameServer.Server Server { get { return GameHost.Server; } }
    static bool On(string path) { return GameHost.AtPath(path).activeInHierarchy; }
    static string Text(string path) { return GameHost.AtPath(path).GetComponent<UILabel>().text; }

    [Fact]
    public void StartupTakesFlagOddsAndDateFromTheServerAndKefuFromTheActivity()
    {
        // Three days ahead, so the Player's network date cannot come from the local clock.
        DateTime d = DateTime.Today.AddDays(3);
        using (GameRun run = GameRun.Again(GameRun.PlayedTutorial(), s => { s.Activity = false; s.PhonePrizes = false; s.Weights = new[] { 1, 2, 3, 4, 5, 6, 7, 8 }; s.Date = d; }))
        {
            Player p = Player.GetInstance();
            // The device id and channel are read at startup, not set by the test.
            Assert.Equal("860000000000001", p.imei);
            Assert.Equal("standin", p.channelid);
            Assert.Equal("false", p.sdk_isdonghua);
            // With Activity off, the activity entry on GameMessage is shrunk to zero scale, and
            // lottery is off (canchoujiang false).
            Assert.Equal(Vector3.zero, run.Find<GameMessage>().huodng.transform.localScale);
            Assert.False(p.canchoujiang);
            // The weights 1..8 sum to 36, so each arc's probability is its weight over 36. Arc 1
            // gets 1/36 and arc 8 gets 8/36, checked to 5 places.
            foreach (Truntable t in p.truntabledatas) Assert.Equal(t.id / 36f, t.probability, 5);
            Assert.Equal(new[] { d.Year, d.Month, d.Day }, new[] { p.CurYear_Net, p.CurMouth_Net, p.CurDay_Net });
            Assert.Contains("[activity] TouShu()", run.Output);
            Assert.True(p.sdk_showKefu);
            // The TouShu() call shows up in startup output, sdk_showKefu is set, and the complaint
            // button is visible.
            Assert.True(On("UI Root/Panel_Menu/TousuShow/Btn_tousu"));
        }
    }

    [Fact]
    public void WheelSpinsOnceANetworkDayAndTakesATypedPhoneNumberForPhoneCredit()
    {
        // Only the seventh weight is nonzero, so every spin lands on arc 7, which pays 500 gold.
        GameRun first = GameRun.Again(GameRun.PlayedTutorial(), s => s.Weights = new[] { 0, 0, 0, 0, 0, 0, 1, 0 });
        using (first)
        {
            Player p = Player.GetInstance();
            Turntable wheel = first.Find<Turntable>();
            int gold = p.gold;
            first.Do("tap UI Root/Panel_Menu/Btn_turntable");
            // The wheel opens below full scale and has reached Vector3.one once the spin is over.
            Assert.True(wheel.gameObject.activeSelf && wheel.transform.localScale.x < 1f);
            first.Do("wait 1", "tap " + Wheel + "Btn_ChouJiang", "wait 4.5");
            Assert.Equal(Vector3.one, wheel.transform.localScale);
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal("choujiang_a5", GameHost.AtPath(Wheel + "AwardTip/AwardSprite").GetComponent<UIButton>().normalSprite);
            // The prize tip closes at a tap; a second spin the same day gives nothing.
            first.Do("tap " + Wheel + "AwardTip/AwardSprite", "wait 0.4", "tap " + Wheel + "Btn_ChouJiang", "wait 5");
            Assert.False(On(Wheel + "AwardTip"));
            Assert.Equal(gold + 500, p.gold);
            // Only one award reaches the server, which proves that the second spin on the same
            // network day sent nothing.
            Assert.Equal(new[] { "7" }, Server.Awards);
            first.Do("tap " + Wheel + "Btn_close", "wait 1");
            Assert.False(wheel.gameObject.activeSelf);
        }
        // The next network day allows a new spin. Weight only on arc 1 gives the phone-credit
        // prize that asks for a number.
        using (GameRun later = GameRun.Again(first.DataDir, s => { s.Date = DateTime.Today.AddDays(1); s.Weights = new[] { 1, 0, 0, 0, 0, 0, 0, 0 }; }))
        {
            later.Do("tap UI Root/Panel_Menu/Btn_turntable", "wait 1", "tap " + Wheel + "Btn_ChouJiang", "wait 5");
            Assert.Equal(new[] { "1" }, Server.Awards);
            // Ten digits shows the error label and keeps the panel open. Eleven digits closes it
            // and sends "number,award".
            later.Do("type " + Wheel + "AwardPanel/Input 1380013800", "tap " + Wheel + "AwardPanel/Btn_OK");
            Assert.True(On(Wheel + "AwardPanel/ErrorLabel"));
            later.Do("type " + Wheel + "AwardPanel/Input 13800138000", "tap " + Wheel + "AwardPanel/Btn_OK", "wait 0.1");
            Assert.False(On(Wheel + "AwardPanel"));
            Assert.Equal(new[] { "13800138000,1" }, Server.Phones);
        }
        first.DeleteData();
    }

    [Fact]
    public void TypedGiftCodeIsCheckedByLengthThenGoodOncePerSave()
    {
        string dir;
        // ToMainUI returns the run itself, so it can be chained inside the using.
        using (GameRun run = new GameRun().ToMainUI())
        {
            dir = run.DataDir;
            Player p = Player.GetInstance();
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type " + Code + "Input NEWPLAY", "tap " + Code + "Btn_send", "wait 0.1");
            Assert.Equal("错误兑换码，请重新输入", Text(Code + "ResultLabel"));
            // The seven-letter code gets the error text and no "[server] exchange" line, so it is
            // rejected before any request.
            Assert.DoesNotContain("[server] exchange", run.Output);

            int[] had = { p.gold, p.zuanshi, p.item1num, p.item2num, p.item3num, p.item4num };
            run.Do("type " + Code + "Input NEWPLAYER1", "tap " + Code + "Btn_send", "wait 1");
            // NEWPLAYER1 pays 1000 gold, 20 diamonds and one of each of the four items, compared
            // with the snapshot.
            Assert.Equal(new[] { had[0] + 1000, had[1] + 20, had[2] + 1, had[3] + 1, had[4] + 1, had[5] + 1 },
                new[] { p.gold, p.zuanshi, p.item1num, p.item2num, p.item3num, p.item4num });
            Assert.True(On(Code + "tishi"));
            // After the success tip, the code panel closes by itself within 1.5 s.
            run.Do("wait 1.5");
            Assert.False(On("UI Root/ExchangeCode"));

            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type " + Code + "Input NEWPLAYER1", "tap " + Code + "Btn_send", "wait 0.5");
            // A second use of the same code gets the used-code text and pays nothing.
            Assert.Equal("兑换码无效或已使用", Text(Code + "ResultLabel"));
            Assert.Equal(had[0] + 1000, p.gold);
            run.Do("tap " + Code + "Btn_close");
            Assert.False(On("UI Root/ExchangeCode"));
        }
        // The server remembers the codes used on this save across starts.
        using (GameRun again = GameRun.Again(dir))
        {
            again.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type " + Code + "Input NEWPLAYER1", "tap " + Code + "Btn_send", "wait 0.5");
            Assert.Equal("兑换码无效或已使用", Text(Code + "ResultLabel"));
        }
    }

    [Fact]
    public void GiftCodeWhoseGoodsCloseTheReplyPaysTheLastOneToo()
    {
        // The reply's code field is its last: without a trailing '|', its closing quote follows the last goods.
        using (GameRun run = GameRun.Again(GameRun.PlayedTutorial(), s => s.Codes["GOLDGEMS1"] = "1,500|2,5"))
        {
            Player p = Player.GetInstance();
            int gold = p.gold, zuanshi = p.zuanshi;
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type " + Code + "Input GOLDGEMS1", "tap " + Code + "Btn_send", "wait 1");
            // The goods "1,500|2,5" pay 500 gold and 5 diamonds. The second item, which has no
            // trailing '|', is still paid.
            Assert.Equal(new[] { gold + 500, zuanshi + 5 }, new[] { p.gold, p.zuanshi });
            Assert.True(On(Code + "tishi"));
        }
    }

    [Fact]
    public void TypedComplaintIsCheckedSentAndClosesWithTimeRunningAgain()
    {
        using (GameRun run = new GameRun().ToMainUI())
        {
            run.Do("tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "wait 0.1");
            // Opening the complaint panel freezes game time until the panel closes.
            Assert.Equal(0f, Time.timeScale);
            run.Do("tap " + Tousu + "Btn_TiJiao");
            // Submitting with no content shows the prompt in tishi1. Tapping the prompt hides it.
            Assert.Equal("请输入问题内容", Text(Tousu + "tishi1/Label"));
            run.Do("tap " + Tousu + "tishi1");
            Assert.False(On(Tousu + "tishi1"));
            // With content set, a ten-digit phone gives the wrong-number prompt, which hides
            // within 2.5 s. The server receives nothing.
            run.Do("type " + Tousu + "Content 卡住了", "type " + Tousu + "Phone 1380013800", "tap " + Tousu + "Btn_TiJiao", "wait 2.5");
            Assert.Equal("请输入正确的手机号码", Text(Tousu + "tishi1/Label"));
            Assert.False(On(Tousu + "tishi1"));
            Assert.Empty(Server.Complaints);

            run.Do("type " + Tousu + "Phone 13800138000", "tap " + Tousu + "Btn_TiJiao", "wait 0.1");
            // A valid number sends one complaint as "content|phone" and shows tishi2.
            Assert.Equal(new[] { "卡住了|13800138000" }, Server.Complaints);
            Assert.True(On(Tousu + "tishi2"));
            run.Do("wait 2");
            // Two seconds after success, the panel closes, time runs again and the content field
            // is cleared.
            Assert.False(On("UI Root/tousupanel"));
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("", run.Find<tousupanel>().content.value);

            // The QQ and phone buttons call their activity methods. Closing by Btn_close also
            // restores timeScale.
            string asked = run.Do("tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "tap " + Tousu + "Btn_QQ", "tap " + Tousu + "Btn_Phone", "tap " + Tousu + "Btn_close");
            Assert.Contains("[activity] TouShuQQUI()", asked);
            Assert.Contains("[activity] TouShuPhoneUI()", asked);
            Assert.Equal(1f, Time.timeScale);
        }
    }

    [Fact]
    public void WithoutPhonePrizesThePhoneArcsGiveGoldInstead()
    {
        using (GameRun run = GameRun.Again(GameRun.PlayedTutorial(), s => { s.PhonePrizes = false; s.Weights = new[] { 1, 0, 0, 0, 0, 0, 0, 0 }; }))
        {
            int gold = Player.GetInstance().gold;
            run.Do("tap UI Root/Panel_Menu/Btn_turntable", "wait 1", "tap " + Wheel + "Btn_ChouJiang", "wait 5");
            // With phone prizes off, arc 1 is recorded as award 8 and pays 200 gold, and no phone
            // number is asked for.
            Assert.Equal(gold + 200, Player.GetInstance().gold);
            Assert.Equal(new[] { "8" }, Server.Awards);
            Assert.False(On(Wheel + "AwardPanel"));
        }
    }

    [Fact]
    public void WithTheServerDownNothingIsAnsweredAndTheDateStaysUnknown()
    {
        // Stop takes the server down before the game starts, so no startup request is answered.
        using (GameRun run = GameRun.Again(GameRun.PlayedTutorial(), s => s.Stop()))
        {
            Player p = Player.GetInstance();
            // The network date fields stay 0 when no date arrives.
            Assert.Equal(0, p.CurYear_Net + p.CurMouth_Net + p.CurDay_Net);
            Assert.Equal(0.4f, p.truntabledatas[5].probability);
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "type " + Code + "Input NEWPLAYER1", "tap " + Code + "Btn_send", "wait 1");
            // A code sent with no reply leaves the result label empty and the panel open.
            Assert.Equal("", Text(Code + "ResultLabel"));
            Assert.True(On("UI Root/ExchangeCode"));
        }
    }
}
