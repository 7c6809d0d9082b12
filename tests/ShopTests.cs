// Issue 4's jobs: the shop, gift packs, the billing stand-in (always unpaid), paid answers played by the
// tests themselves, shortages and the monthly pass.
using System.IO;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static bool On(GameObject go) { return go.activeSelf; }

    static string Saved(GameRun run)
    {
        return File.ReadAllText(Path.Combine(run.DataDir, "aotaomanfeichedazhan.jd"));
    }

    [Fact]
    public void ShopTabsBuyButtonsAndSdkArt()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            Assert.Equal("tanchuan_goumai", run.Find<Button>().libao[0].normalSprite);
            GetKey key = run.Find<GetKey>();
            key.Isbuy("2");
            key.Isshow("false");
            run.Do("wait 1");
            Button b = run.Find<Button>();
            Assert.Equal("lijilingqu11", b.libao[5].normalSprite);
            Assert.False(b.buttomSprite[0].activeSelf);
            Assert.Equal(Vector3.zero, b.zifei[0].transform.localScale);
            key.Isbuy("1");
            key.Isshow("true");

            run.ToMainUI();
            ShopPanel shop = run.Find<ShopPanel>();
            Assert.Equal("lilingquZjm", run.Find<MainButton>().button.normalSprite);
            run.Do("call LiBaoCenter.ShowShoppanel 2", "wait 1");
            Assert.True(On(shop.gameObject) && On(shop.item2) && !On(shop.item1));
            Assert.Equal("Btn_canbaoge2", shop.canbaoge.normalSprite);
            Assert.Equal("lijilingquSc", run.Find<ShopButton>().button[0].normalSprite);
            run.Do("call ShopPanel.ZuanShiClick");
            Assert.True(On(shop.item1) && !On(shop.item2));
            Assert.Equal("Btn_canbaoge1", shop.canbaoge.normalSprite);
            Assert.Equal("Btn_zuanshi2", shop.zuanshi.normalSprite);
            run.Do("call ShopPanel.xianshiBuyClick");
            Assert.True(On(shop.item3.transform.Find("libao4/Btn_buy").gameObject));
            Assert.False(On(shop.item3.transform.Find("libao4/buyedLabel").gameObject));

            LiBaoPanel panel = run.Find<LiBaoPanel>();
            string[] buys = { "Zuanshi1Buy", "Zuanshi2buy", "Zuanshi3Buy", "Canbaoge1Buy", "Canbaoge2Buy", "Canboage3Buy", "Xianshi1Buy", "Xianshi2Buy", "Xianshi3Buy" };
            int[] packs = { 8, 9, 20, 12, 13, 14, 1, 2, 3 };
            for (int i = 0; i < buys.Length; i++)
            {
                run.Do("call ShopPanel." + buys[i], "wait 0.5");
                Assert.True(On((GameObject)SceneKitGet(panel, "libao" + packs[i] + "_1")), buys[i]);
                run.Do("call LiBaoCenter.HideLibao", "wait 0.5");
            }
            run.Do("call ShopPanel.Close", "wait 0.2");
            Assert.True(On(shop.gameObject));
            run.Do("wait 0.3");
            Assert.False(On(shop.gameObject));
            run.Do("call MainUI_MenuBtnClick.ShopClick", "wait 1");
            Assert.True(On(shop.item1) && On(shop.gameObject));
        }
    }

    static object SceneKitGet(object o, string field) { return Host.SceneKit.Get(o, field); }

    [Fact]
    public void BuyingUnpaidLeavesThePackOpenAndGrantsNothing()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            int zuanshi = p.zuanshi;
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            run.Do("call LiBaoCenter.ShowLiBao 8", "wait 0.5");
            Assert.True(On(panel.libao8_1) && On(panel.libaoBg) && !On(panel.libao8));
            string first = run.Do("call LiBaoPanel.libao8buy", "wait 0.5");
            Assert.Contains("[umeng] Event(dj008)", first);
            Assert.DoesNotContain("order", first);
            Assert.Contains("[activity] order(008)", run.Do("wait 0.6"));
            run.Do("call LiBaoPanel.libao8buy", "wait 1.2");
            Assert.Equal(2, Count(run.Output, "[activity] order(008)"));
            Assert.Equal(zuanshi, p.zuanshi);
            Assert.True(On(panel.libao8_1));
            Assert.DoesNotContain("GA.Pay", run.Output);

            bool voidRan = false, heard = true;
            LiBaoCenter.Getinstance.voiddel += () => voidRan = true;
            LiBaoCenter.Getinstance.booldel += f => heard = f;
            run.Do("call LiBaoCenter.HideByHand 8", "wait 0.5");
            Assert.False(On(panel.libao8_1));
            Assert.True(voidRan);
            Assert.False(heard);
        }
    }

    static int Count(string s, string part)
    {
        int n = 0;
        for (int i = s.IndexOf(part); i >= 0; i = s.IndexOf(part, i + 1)) n++;
        return n;
    }

    [Fact]
    public void BuyingPaidGrantsThePackSavesItAndClosesIt()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            GetKey key = run.Find<GetKey>();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            int zuanshi = p.zuanshi, gold = p.gold, item3 = p.item3num;

            run.Do("call LiBaoCenter.ShowLiBao 8", "wait 0.5");
            key.OnLiBao8("false");
            Assert.Equal(zuanshi, p.zuanshi);
            key.OnLiBao8("true");
            Assert.Equal(zuanshi + 60, p.zuanshi);
            Assert.Contains("<zuanshi>" + p.zuanshi + "</zuanshi>", Saved(run));
            Assert.Contains("[umeng] Event(008)", run.Output);
            Assert.Contains("[activity] getType()", run.Output);
            Assert.Contains("[umeng] GA.Pay(6, 不知道, 0)", run.Output);
            run.Do("wait 0.5");
            Assert.False(On(panel.libao8_1) || On(panel.libaoBg));

            run.Do("call LiBaoCenter.ShowLiBao 12", "wait 0.5");
            key.OnLiBao12("true");
            Assert.Equal(zuanshi + 60 + 38, p.zuanshi);
            Assert.Equal(gold + 38888, p.gold);
            Assert.Equal(item3 + 10, p.item3num);
            run.Do("wait 0.5");

            ShopPanel shop = run.Find<ShopPanel>();
            run.Do("call LiBaoCenter.ShowShoppanel 3", "wait 0.5", "call ShopPanel.Xianshi1Buy", "wait 0.5");
            Assert.True(On(panel.libao1_1));
            key.OnLiBao1("true");
            run.Do("wait 0.5");
            Assert.True(p.libao1Buy);
            Assert.Contains("<libao1Buy>true</libao1Buy>", Saved(run));
            Assert.False(On(panel.libao1_1));
            Assert.True(On(shop.item3) && On(shop.item3.transform.Find("libao4/buyedLabel").gameObject));
            Assert.False(On(shop.item3.transform.Find("libao4/Btn_buy").gameObject));
            run.Do("call ShopPanel.Xianshi1Buy", "wait 0.5");
            Assert.False(On(panel.libao1_1));
        }
    }

    [Fact]
    public void OnHuoDongGrantsItsRewardsThroughLiBaoCenter()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            Player p = Player.GetInstance();
            GetKey key = run.Find<GetKey>();
            int zuanshi = p.zuanshi, gold = p.gold, item3 = p.item3num, item1 = p.item1num;
            key.OnHuoDong1("false");
            Assert.Equal(gold, p.gold);
            key.OnHuoDong1("true");
            Assert.Equal(zuanshi + 38, p.zuanshi);
            Assert.Equal(gold + 38888, p.gold);
            Assert.Equal(item3 + 10, p.item3num);
            key.OnHuoDong4("500");
            key.OnHuoDong5("7");
            key.OnHuoDong6("2");
            Assert.Equal(gold + 38888 + 500, p.gold);
            Assert.Equal(zuanshi + 38 + 7, p.zuanshi);
            Assert.Equal(item1 + 2, p.item1num);
            key.OnHuoDong0("true");
            Assert.True(p.EquipLockState(5) && p.EquipLockState(15) && p.EquipLockState(25));
        }
    }

    [Fact]
    public void ShortagesOpenPacks13And9()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            run.Do("call LiBaoCenter.jinbibuzu", "wait 0.5");
            Assert.True(On(panel.libao13_1));
            run.Do("call LiBaoCenter.HideLibao", "wait 0.5", "call LiBaoCenter.zuanshibuzu", "wait 0.5");
            Assert.True(On(panel.libao9_1) && !On(panel.libao13_1));
        }
    }

    [Fact]
    public void MonthlyPassIsPack22APaidAnswerSetsItAndALaterMonthEndsIt()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            int zuanshi = p.zuanshi;
            run.Do("call MainUI_MenuBtnClick.baoyueclick", "wait 0.5");
            Assert.True(On(panel.libao22_1));
            Assert.Contains("[activity] order(015)", run.Do("call LiBaoPanel.libao22buy", "wait 1.2"));
            Assert.False(p.ISbaoyue);

            bool? heard = null;
            LiBaoCenter.Getinstance.booldel += f => heard = f;
            run.Find<GetKey>().OnLiBao15("true");
            run.Do("wait 0.5");
            Assert.True(p.ISbaoyue && p.ISbaoyueawardget);
            Assert.Equal(System.DateTime.Now.Month, p.lastmonth_baoyue);
            Assert.Equal(zuanshi + 128, p.zuanshi);
            Assert.Contains("<ISbaoyue>true</ISbaoyue>", Saved(run));
            Assert.False(On(panel.libao22_1));
            Assert.True(On(panel.libao23_1));
            Assert.True(heard);

            // Jugetime, a second after the menu starts: the month of the pass keeps it, a later one ends it.
            p.CurYear_Net = p.Lastyear_baoyue; p.CurMouth_Net = p.lastmonth_baoyue; p.CurDay_Net = 1;
            Application.LoadLevel("MainUI");
            run.Do("wait 2");
            Assert.True(p.ISbaoyue);
            System.DateTime later = new System.DateTime(p.Lastyear_baoyue, p.lastmonth_baoyue, 1).AddMonths(1);
            p.CurYear_Net = later.Year; p.CurMouth_Net = later.Month;
            Application.LoadLevel("MainUI");
            run.Do("wait 2");
            Assert.False(p.ISbaoyue);
            Assert.Contains("<ISbaoyue>false</ISbaoyue>", Saved(run));
        }
    }

    [Fact]
    public void PackEffectReplaysOnReopenAndClosesAfterItsTween()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            run.Do("call LiBaoCenter.ShowLiBao 13", "wait 0.5", "call LiBaoCenter.HideLibao");
            Assert.True(On(panel.libao13_1));
            run.Do("wait 0.5");
            Assert.False(On(panel.libao13_1));
            run.Do("call LiBaoCenter.ShowLiBao 13");
            Assert.True(panel.libao13_1.transform.localScale.x < 0.5f);
            run.Do("wait 0.5");
            Assert.Equal(Vector3.one, panel.libao13_1.transform.localScale);
        }
    }

    [Fact]
    public void WithoutIstimeTheOrderGoesAtOnceOnThePlainArtAndAShownPackBlocksOthers()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            run.Find<GetKey>().Istime("false");
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            run.Do("call LiBaoCenter.ShowLiBao 9", "wait 0.5", "call LiBaoCenter.jinbibuzu", "wait 0.5");
            Assert.True(On(panel.libao9) && !On(panel.libao9_1) && !On(panel.libao13));
            Assert.Contains("[activity] order(009)", run.Do("call LiBaoPanel.libao9buy"));
            run.Do("wait 0.1", "call LiBaoCenter.HideLibao", "wait 0.5");
            Assert.False(On(panel.libao9));
        }
    }
}
