// Issue 5's jobs: NetIO and the game server stand-in (odds, flag and network date at startup, the prize
// wheel, gift codes, complaints), then the faults they rest on.
using System;
using Host;
using UnityEngine;
using Xunit;

public class NetTests
{
    static GameServer.Server Server { get { return GameHost.Server; } }

    [Fact]
    public void StartupTakesFlagOddsAndDateFromTheServerAndKefuFromTheActivity()
    {
        using (GameRun run = new GameRun())
        {
            Server.Activity = false;
            Server.PhonePrizes = false;
            Server.Weights = new[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            Server.Date = DateTime.Today.AddDays(3);
            run.ToMainUI();
            Player p = Player.GetInstance();
            Assert.Equal("860000000000001", p.imei);
            Assert.Equal("standin", p.channelid);
            Assert.Equal("false", p.sdk_isdonghua);
            Assert.Equal(Vector3.zero, run.Find<GameMessage>().huodng.transform.localScale);
            Assert.False(p.canchoujiang);
            foreach (Truntable t in p.truntabledatas) Assert.Equal(t.id / 36f, t.probability, 5);
            DateTime d = Server.Date;
            Assert.Equal(new[] { d.Year, d.Month, d.Day }, new[] { p.CurYear_Net, p.CurMouth_Net, p.CurDay_Net });
            Assert.Contains("[activity] TouShu()", run.Output);
            Assert.True(p.sdk_showKefu);
            Assert.True(run.Find<TousuShow>().btn.activeSelf);
        }
    }

    [Fact]
    public void WheelSpinsOnceANetworkDayAndTakesAPhoneNumberForPhoneCredit()
    {
        GameRun first = new GameRun();
        using (first)
        {
            Server.Weights = new[] { 0, 0, 0, 0, 0, 0, 1, 0 };
            first.ToMainUI();
            Player p = Player.GetInstance();
            Turntable wheel = first.Find<Turntable>();
            int gold = p.gold;
            first.Do("call MainUI_MenuBtnClick.TurnTbaleClick");
            Assert.True(wheel.gameObject.activeSelf && wheel.transform.localScale.x < 1f);
            first.Do("wait 1", "call Turntable.ChouJiangClick", "wait 5");
            Assert.Equal(Vector3.one, wheel.transform.localScale);
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal("choujiang_a5", ((UIButton)SceneKit.Get(wheel, "AwardSprite")).normalSprite);
            first.Do("call Turntable.ChouJiangClick", "wait 5");
            Assert.Equal(gold + 500, p.gold);
            Assert.Equal(new[] { "7" }, Server.Awards);
            first.Do("call Turntable.ClosePanel", "wait 1");
            Assert.False(wheel.gameObject.activeSelf);
        }
        using (GameRun later = new GameRun(first.DataDir))
        {
            Server.Date = DateTime.Today.AddDays(1);
            Server.Weights = new[] { 1, 0, 0, 0, 0, 0, 0, 0 };
            later.ToMainUI();
            Turntable wheel = later.Find<Turntable>();
            later.Do("call MainUI_MenuBtnClick.TurnTbaleClick", "wait 1", "call Turntable.ChouJiangClick", "wait 5");
            Assert.Equal(new[] { "1" }, Server.Awards);
            GameObject award = (GameObject)SceneKit.Get(wheel, "awardpanel");
            UIInput input = (UIInput)SceneKit.Get(wheel, "input");
            input.value = "1380013800";
            later.Do("call Turntable.awardpanelclose");
            Assert.True(((UILabel)SceneKit.Get(wheel, "errorlabel")).gameObject.activeSelf);
            input.value = "13800138000";
            later.Do("call Turntable.awardpanelclose", "wait 0.1");
            Assert.False(award.activeSelf);
            Assert.Equal(new[] { "13800138000,1" }, Server.Phones);
        }
        first.DeleteData();
    }

    [Fact]
    public void GiftCodeIsCheckedByLengthThenGoodOnce()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            ExchangeCode code = run.Find<ExchangeCode>();
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "wait 0.1");
            code.input.value = "NEWPLAY";
            run.Do("call ExchangeCode.sendclick", "wait 0.1");
            Assert.Equal("错误兑换码，请重新输入", code.resultlabel.text);
            Assert.DoesNotContain("[server] exchange", run.Output);

            int gold = p.gold, zuanshi = p.zuanshi;
            code.input.value = "NEWPLAYER1";
            run.Do("call ExchangeCode.sendclick", "wait 1");
            Assert.Equal(new[] { gold + 1000, zuanshi + 20, 1, 1, 1, 1 },
                new[] { p.gold, p.zuanshi, p.item1num, p.item2num, p.item3num, p.item4num });
            Assert.True(code.tishi.activeSelf);
            run.Do("wait 1.5");
            Assert.False(code.gameObject.activeSelf);

            foreach (string again in new[] { "NEWPLAYER1", "NOSUCHCODE" })
            {
                run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "wait 0.1");
                code.input.value = again;
                run.Do("call ExchangeCode.sendclick", "wait 0.5");
                Assert.Equal("兑换码无效或已使用", code.resultlabel.text);
            }
            Assert.Equal(gold + 1000, p.gold);
        }
    }

    [Fact]
    public void ComplaintIsCheckedSentAndClosesWithTimeRunningAgain()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            tousupanel panel = run.Find<tousupanel>();
            run.Do("tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "wait 0.1");
            Assert.Equal(0f, Time.timeScale);
            run.Do("call tousupanel.TiJiaoClick");
            Assert.Equal("请输入问题内容", panel.tishilabel.text);
            panel.content.value = "卡住了";
            panel.phone.value = "1380013800";
            run.Do("call tousupanel.TiJiaoClick", "wait 2.5");
            Assert.Equal("请输入正确的手机号码", panel.tishilabel.text);
            Assert.False(panel.tishi1.activeSelf);
            Assert.Empty(Server.Complaints);

            panel.phone.value = "13800138000";
            run.Do("call tousupanel.TiJiaoClick", "wait 0.1");
            Assert.Equal(new[] { "卡住了|13800138000" }, Server.Complaints);
            Assert.True(panel.tishi2.activeSelf);
            run.Do("wait 2");
            Assert.False(panel.gameObject.activeSelf);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal("", panel.content.value);

            string asked = run.Do("tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "call tousupanel.QQClick", "call tousupanel.PhoneClick");
            Assert.Contains("[activity] TouShuQQUI()", asked);
            Assert.Contains("[activity] TouShuPhoneUI()", asked);
        }
    }

    [Fact]
    public void ClosingASecondComplaintPanelLeavesTheWheelsTimersAlone()
    {
        // tishihide2 cancels the success hint's timer by id; once that timer has run, its id is free
        // again and the wheel's next timer takes it.
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            tousupanel panel = run.Find<tousupanel>();
            run.Do("tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "wait 0.1");
            panel.content.value = "卡住了";
            panel.phone.value = "13800138000";
            run.Do("call tousupanel.TiJiaoClick", "wait 2.5");
            run.Do("call MainUI_MenuBtnClick.TurnTbaleClick", "wait 1", "call Turntable.ChouJiangClick",
                "tap UI Root/Panel_Menu/TousuShow/Btn_tousu", "wait 0.1", "call tousupanel.tishihide2", "wait 5",
                "call Turntable.ClosePanel", "wait 1");
            Assert.False(run.Find<Turntable>().gameObject.activeSelf);
        }
    }

    [Fact]
    public void WithoutPhonePrizesThePhoneArcsGiveGoldInstead()
    {
        using (GameRun run = new GameRun())
        {
            Server.PhonePrizes = false;
            Server.Weights = new[] { 1, 0, 0, 0, 0, 0, 0, 0 };
            run.ToMainUI();
            int gold = Player.GetInstance().gold;
            run.Do("call MainUI_MenuBtnClick.TurnTbaleClick", "wait 1", "call Turntable.ChouJiangClick", "wait 5");
            Assert.Equal(gold + 200, Player.GetInstance().gold);
            Assert.Equal(new[] { "8" }, Server.Awards);
            Assert.False(((GameObject)SceneKit.Get(run.Find<Turntable>(), "awardpanel")).activeSelf);
        }
    }

    [Fact]
    public void WithTheServerDownNothingIsAnsweredAndTheDateStaysUnknown()
    {
        using (GameRun run = new GameRun())
        {
            Server.Stop();
            run.ToMainUI();
            Player p = Player.GetInstance();
            Assert.Equal(0, p.CurYear_Net + p.CurMouth_Net + p.CurDay_Net);
            Assert.Equal(0.4f, p.truntabledatas[5].probability);
            ExchangeCode code = run.Find<ExchangeCode>();
            run.Do("tap UI Root/Panel_Menu/Btn_ExchangeCode", "wait 0.1");
            code.input.value = "NEWPLAYER1";
            run.Do("call ExchangeCode.sendclick", "wait 1");
            Assert.Equal("", code.resultlabel.text);
            Assert.True(code.gameObject.activeSelf);
        }
    }
}
