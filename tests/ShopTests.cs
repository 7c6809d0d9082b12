// The shop, gift packs, the billing stand-in (always unpaid), paid answers played as the
// activity sends them, the activity's own rewards and the monthly pass.
using System.IO;
using Host;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Path prefixes for tap targets. The trailing slash lets a child name be appended directly, as
    /// in Shop + "Btn_close".
    /// </summary>
    const string Shop = "UI Root/ShopPanel/", Menu = "UI Root/Panel_Menu/";

    /// <summary>
    /// Reads only the object's own active flag. A child can read as on while a parent is hidden,
    /// unlike TaskTests' On, which uses activeInHierarchy.
    /// </summary>
    static bool On(GameObject go) { return go.activeSelf; }

    /// <summary>
    /// Reads the profile file from the run's data directory, so assertions check what reached disk
    /// rather than the in-memory Player.
    /// </summary>
    static string Saved(GameRun run)
    {
        return File.ReadAllText(Path.Combine(run.DataDir, "aotaomanfeichedazhan.jd"));
    }

    /// <summary>
    /// Counts occurrences of part in s. The search restarts one character after each hit, so
    /// overlaps count: Count("aaa", "aa") is 2, and Count("order(008) order(008)", "order(008)") is
    /// 2.
    /// </summary>
    static int Count(string s, string part)
    {
        int n = 0;
        for (int i = s.IndexOf(part); i >= 0; i = s.IndexOf(part, i + 1)) n++;
        return n;
    }

    [Fact]
    public void ShopTabsBuyButtonsCloseAndSdkArt()
    {
        using (GameRun run = new GameRun())
        {
            run.ToStartUI();
            // Before any ReturnKey message arrives, the first libao button shows its default art.
            Assert.Equal("tanchuan_goumai", run.Find<Button>().libao[0].normalSprite);
            // Both messages are sent before the wait, so the Button state read after "wait 1"
            // shows them. The sixth libao art changes, the first bottom sprite is hidden and the
            // first zifei object is scaled to zero.
            Engine.UnitySendMessage("ReturnKey", "Isbuy", "2");
            Engine.UnitySendMessage("ReturnKey", "Isshow", "false");
            run.Do("wait 1");
            Button b = run.Find<Button>();
            Assert.Equal("lijilingqu11", b.libao[5].normalSprite);
            Assert.False(b.buttomSprite[0].activeSelf);
            Assert.Equal(Vector3.zero, b.zifei[0].transform.localScale);

            // The menu's gift-pack button opens the shop on its diamond tab.
            run.ToMainUI();
            ShopPanel shop = run.Find<ShopPanel>();
            Assert.Equal("lilingquZjm", run.Find<MainButton>().button.normalSprite);
            // The one-second wait lets the panel open before its tab objects are checked.
            run.Do("tap " + Menu + "Btn_libao", "wait 1");
            Assert.True(On(shop.gameObject) && On(shop.item1) && !On(shop.item2));
            Assert.Equal("Btn_zuanshi2", shop.zuanshi.normalSprite);
            Assert.Equal("lijilingquSc", run.Find<ShopButton>().button[0].normalSprite);
            // Switching tabs swaps which item group is active, and each tab's sprite flips between
            // its 1 and 2 suffix.
            run.Do("tap " + Shop + "Btn_canbaoge");
            Assert.True(On(shop.item2) && !On(shop.item1));
            Assert.Equal("Btn_canbaoge2", shop.canbaoge.normalSprite);
            Assert.Equal("Btn_zuanshi1", shop.zuanshi.normalSprite);

            // Each tab's buy buttons open their packs.
            string[] buys = { "item1/libao1", "item1/libao2", "item1/libao3", "item2/libao1", "item2/libao2", "item2/libao3", "item3/libao4", "item3/libao5", "item3/libao6" };
            string[] tabs = { "Btn_zuanshi", "Btn_canbaoge", "Btn_xianshi" };
            string[] packs = { "8", "9", "20", "12", "13", "14", "1", "2", "3" };
            for (int i = 0; i < buys.Length; i++)
            {
                // The tab is tapped on every pass so that its item group is the active one before
                // its buy button is tapped.
                run.Do("tap " + Shop + tabs[i / 3], "tap " + Shop + buys[i] + "/Btn_buy", "wait 0.5");
                // buys[i] is the failure message, so a missing pack names the button that failed
                // to open it.
                Assert.True(GameRun.OpenPack(packs[i]) != null, buys[i]);
                // Each pack is closed before the next pass, because a shown pack blocks other
                // packs from opening.
                run.Do("tap " + GameRun.OpenPack(packs[i]) + "/Btn_close", "wait 0.5");
            }
            // No pack was paid for, so the one-time bundle is not marked bought.
            Assert.False(On(shop.item3.transform.Find("libao4/buyedLabel").gameObject));
            // Closing is animated: the shop is still active 0.2 s after the tap and gone by 0.5 s.
            run.Do("tap " + Shop + "Btn_close", "wait 0.2");
            Assert.True(On(shop.gameObject));
            run.Do("wait 0.3");
            Assert.False(On(shop.gameObject));
        }
    }

    [Fact]
    public void BuyingUnpaidOrdersLeavesThePackOpenAndGrantsNothing()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            // Snapshot to show that no zuanshi is granted without a paid answer.
            int zuanshi = p.zuanshi;
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            run.Do("tap " + Menu + "Btn_libao", "wait 0.5", "tap " + Shop + "item1/libao1/Btn_buy", "wait 0.5");
            // The _1 variant of pack 8 opens with its background, not the plain libao8.
            Assert.True(On(panel.libao8_1) && On(panel.libaoBg) && !On(panel.libao8));
            // The first tap only logs the dj008 event. The order follows later, between 0.5 s and
            // 1.1 s after the tap.
            string first = run.Do("tap UI Root/LiBaoPanel/libao8_1/Btn_buy", "wait 0.5");
            Assert.Contains("[umeng] Event(dj008)", first);
            Assert.DoesNotContain("order", first);
            Assert.Contains("[activity] order(008)", run.Do("wait 0.6"));
            // Waiting 1.2 s covers that delay, so a second tap places a second order.
            run.Do("tap UI Root/LiBaoPanel/libao8_1/Btn_buy", "wait 1.2");
            Assert.Equal(2, Count(run.Output, "[activity] order(008)"));
            // No OnLiBao8 answer was sent, so the balance is unchanged, the pack stays open and no
            // payment is logged.
            Assert.Equal(zuanshi, p.zuanshi);
            Assert.True(On(panel.libao8_1));
            Assert.DoesNotContain("GA.Pay", run.Output);
            // Closing the unpaid pack hides both it and its background without changing the
            // balance.
            run.Do("tap UI Root/LiBaoPanel/libao8_1/Btn_close", "wait 0.5");
            Assert.False(On(panel.libao8_1) || On(panel.libaoBg));
            Assert.Equal(zuanshi, p.zuanshi);
        }
    }

    [Fact]
    public void BuyingPaidGrantsThePackSavesItAndABundleOnlyOnce()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            ShopPanel shop = run.Find<ShopPanel>();
            int zuanshi = p.zuanshi, gold = p.gold;

            // The 1.2 s wait lets the delayed order go out before any answer is sent.
            run.Do("tap " + Menu + "Btn_libao", "wait 0.5", "tap " + Shop + "item1/libao1/Btn_buy", "wait 0.5", "tap UI Root/LiBaoPanel/libao8_1/Btn_buy", "wait 1.2");
            // A "false" answer grants nothing. Only "true" adds the 60.
            Engine.UnitySendMessage("ReturnKey", "OnLiBao8", "false");
            run.Do("wait 0.1");
            Assert.Equal(zuanshi, p.zuanshi);
            Engine.UnitySendMessage("ReturnKey", "OnLiBao8", "true");
            run.Do("wait 0.5");
            Assert.Equal(zuanshi + 60, p.zuanshi);
            // Payment also writes the new balance to the profile file as an XML element.
            Assert.Contains("<zuanshi>" + p.zuanshi + "</zuanshi>", Saved(run));
            Assert.Contains("[umeng] Event(008)", run.Output);
            // The paid answer logs the purchase event and a GA.Pay call, and the pack closes
            // itself.
            Assert.Contains("[umeng] GA.Pay(6, 不知道, 0)", run.Output);
            Assert.False(On(panel.libao8_1) || On(panel.libaoBg));

            // The third diamond offer (pack 20) orders 010; paid, 400 diamonds.
            zuanshi = p.zuanshi;
            // The baseline is retaken after pack 8's payment, so +400 counts pack 20 alone.
            run.Do("tap " + Menu + "Btn_libao", "wait 0.5", "tap " + Shop + "item1/libao3/Btn_buy", "wait 0.5");
            Assert.Contains("[activity] order(010)", run.Do("tap " + GameRun.OpenPack("20") + "/Btn_buy", "wait 1.2"));
            Assert.Equal(zuanshi, p.zuanshi);
            Engine.UnitySendMessage("ReturnKey", "OnLiBao10", "true");
            run.Do("wait 0.5");
            Assert.Equal(zuanshi + 400, p.zuanshi);

            // The one-time bundle: paid, it is granted, the shop comes back on its tab marked bought,
            // and its buy button is gone.
            run.Do("tap " + Shop + "Btn_xianshi", "tap " + Shop + "item3/libao4/Btn_buy", "wait 0.5");
            Assert.True(On(panel.libao1_1));
            Engine.UnitySendMessage("ReturnKey", "OnLiBao1", "true");
            run.Do("wait 0.5");
            // The paid bundle sets libao1Buy, adds 1000 gold and saves the flag to disk.
            Assert.True(p.libao1Buy);
            Assert.Equal(gold + 1000, p.gold);
            Assert.Contains("<libao1Buy>true</libao1Buy>", Saved(run));
            Assert.False(On(panel.libao1_1));
            // Afterwards the shop is back on item3, with libao4's bought label shown.
            Assert.True(On(shop.item3) && On(shop.item3.transform.Find("libao4/buyedLabel").gameObject));
            // The host refuses taps on inactive objects, which shows that the buy button was
            // turned off.
            Assert.Contains("refused: no active object", run.Do("tap " + Shop + "item3/libao4/Btn_buy"));
        }
    }

    [Fact]
    public void ActivityRewardsAfterItsPageAreGranted()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            // Snapshots of the four counters the activity answers change.
            int zuanshi = p.zuanshi, gold = p.gold, item3 = p.item3num, item1 = p.item1num;
            // The menu button only calls OpenActivity. Rewards arrive later as ReturnKey messages.
            Assert.Contains("[activity] OpenActivity()", run.Do("tap " + Menu + "Btn_huodong"));
            // A "false" answer changes nothing.
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong1", "false");
            run.Do("wait 0.1");
            Assert.Equal(gold, p.gold);
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong1", "true");
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong4", "500");
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong5", "7");
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong6", "2");
            run.Do("wait 0.1");
            // Each expected total is written as a fixed part plus a value sent in a message: 500,
            // 7 and 2.
            Assert.Equal(gold + 38888 + 500, p.gold);
            Assert.Equal(zuanshi + 38 + 7, p.zuanshi);
            Assert.Equal(item3 + 10, p.item3num);
            Assert.Equal(item1 + 2, p.item1num);
            // OnHuoDong0 "true" leaves equip ids 5, 15 and 25 unlocked, as read through
            // EquipLockState.
            Engine.UnitySendMessage("ReturnKey", "OnHuoDong0", "true");
            run.Do("wait 0.1");
            Assert.True(p.EquipLockState(5) && p.EquipLockState(15) && p.EquipLockState(25));
        }
    }

    [Fact]
    public void PackEffectReplaysOnReopenAndClosesAfterItsTween()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            // Tapping close starts a tween, so libao13_1 stays active right after the tap and is
            // off 0.5 s later.
            run.Do("tap UI Root/Panel_biaoti/Btn_goldbuy", "wait 0.5", "tap UI Root/LiBaoPanel/libao13_1/Btn_close");
            Assert.True(On(panel.libao13_1));
            run.Do("wait 0.5");
            Assert.False(On(panel.libao13_1));
            // Reopened and checked after 0.02 s, the scale is still under 0.5. The opening tween
            // starts small again rather than keeping the scale left from closing, and reaches one
            // by 0.5 s.
            run.Do("tap UI Root/Panel_biaoti/Btn_goldbuy", "wait 0.02");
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
            // With Istime "false", the plain libao9 is shown instead of libao9_1, and the order
            // goes out within 0.02 s instead of after a delay.
            Engine.UnitySendMessage("ReturnKey", "Istime", "false");
            LiBaoPanel panel = run.Find<LiBaoPanel>();
            // Btn_goldbuy is tapped while libao9 is showing, and libao13 does not open.
            run.Do("tap UI Root/Panel_biaoti/Btn_zuanshibuy", "wait 0.5", "tap UI Root/Panel_biaoti/Btn_goldbuy", "wait 0.5");
            Assert.True(On(panel.libao9) && !On(panel.libao9_1) && !On(panel.libao13));
            Assert.Contains("[activity] order(009)", run.Do("tap UI Root/LiBaoPanel/libao9/Btn_buy", "wait 0.02"));
            run.Do("wait 0.1", "tap UI Root/LiBaoPanel/libao9/Btn_close", "wait 0.5");
            Assert.False(On(panel.libao9));
        }
    }

    [Fact]
    public void MonthlyPassButtonOpensPack22PaidItHoldsForItsMonthAndEndsInALaterOne()
    {
        // first is declared outside its using block, so its DataDir can seed the two later runs
        // and DeleteData can remove it at the end.
        GameRun first = new GameRun();
        using (first)
        {
            first.ToMainUI();
            Player p = Player.GetInstance();
            int zuanshi = p.zuanshi;
            // Precondition: sdk_liantong must read "true" for this flow.
            Assert.Equal("true", p.sdk_liantong);
            // Placing order 015 does not set the pass by itself. Pack 22 stays open until an
            // answer arrives.
            Assert.Contains("[activity] order(015)", MainUITests.OrderPack(first, Menu + "Btn_taohuibaoyue", "22"));
            Assert.False(p.ISbaoyue);
            Assert.NotNull(GameRun.OpenPack("22"));

            // Paid: the pass is set and saved, and pack 23 follows.
            Engine.UnitySendMessage("ReturnKey", "OnLiBao15", "true");
            first.Do("wait 0.5");
            Assert.True(p.ISbaoyue && p.ISbaoyueawardget);
            Assert.Equal(zuanshi + 128, p.zuanshi);
            Assert.Null(GameRun.OpenPack("22"));
            Assert.NotNull(GameRun.OpenPack("23"));
            first.Do("tap " + GameRun.OpenPack("23") + "/Btn_close", "wait 0.5");
        }
        // The menu checks the server's date a second after it starts: the pass's month keeps it, a later one ends it.
        using (GameRun same = new GameRun(first.DataDir))
        {
            // The two-second wait covers the date check that runs a second after the menu starts.
            MainUITests.Enter(same);
            same.Do("wait 2");
            Assert.True(Player.GetInstance().ISbaoyue);
        }
        using (GameRun later = new GameRun(first.DataDir))
        {
            // The server date is moved a month ahead before Enter, so the menu's check sees a
            // later month.
            GameHost.Server.Date = System.DateTime.Today.AddMonths(1);
            MainUITests.Enter(later);
            later.Do("wait 2");
            Assert.False(Player.GetInstance().ISbaoyue);
            // Reloading the profile shows that the cleared flag was saved to disk, not only
            // changed in memory.
            Player.GetInstance().GetComponent<GameDataMange>().Load();
            Assert.False(Player.GetInstance().GetComponent<GameDataMange>().gameData.ISbaoyue);
        }
        first.DeleteData();
    }
}
