// MainUI's menu and header, the equipment warehouse, suits and settings, played by taps.
using Host;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives MainUI only through taps and waits on a GameRun, then checks the Player
/// singleton, labels found by path and the active models. A test that needs a second start keeps
/// its GameRun in a variable so that it can reach DataDir after disposal, and it deletes that data
/// last.
/// </summary>
public class MainUITests
{
    const string Menu = "UI Root/Panel_Menu/", Canku = "UI Root/Panel_canku/", Suits = "UI Root/Panel_Menu/TaoZhuan/";

    /// <summary>
    /// Uses activeInHierarchy, so a child under an inactive panel counts as off even when its own
    /// flag is set.
    /// </summary>
    static bool On(string path) { return GameHost.AtPath(path).activeInHierarchy; }
    static string Label(string path) { return GameHost.AtPath(path).GetComponent<UILabel>().text; }
    /// <summary>
    /// Slots are numbered from 1 (item1, item2 …). The result is the icon sprite's name, which
    /// shows which pool the warehouse is listing.
    /// </summary>
    static string Ico(int slot) { return GameHost.AtPath(Canku + "items/item" + slot + "/ico").GetComponent<UISprite>().spriteName; }
    /// <summary>
    /// The model is found by its numeric id under Models/CanKu or Models/Menu. Its activeSelf flag
    /// tells which car, character or weapon is on show.
    /// </summary>
    static bool Model(string part, int id) { return GameHost.AtPath("Models/" + part + "/" + id).activeSelf; }

    /// <summary>Opens the pack through the tap given, and taps its buy: billing answers unpaid.</summary>
    internal static string OrderPack(GameRun run, string tap, string n)
    {
        run.Do("tap " + tap, "wait 0.5");
        return run.Do("tap " + GameRun.OpenPack(n) + "/Btn_buy", "wait 1.2");
    }

    /// <summary>The game started on the profile in its folder as it is (StartGame, pack 14 closed) up to MainUI.</summary>
    internal static void Enter(GameRun run)
    {
        // Used by runs built with new GameRun(dir), which start at StartUI on an existing profile
        // and so must be walked to MainUI by hand.
        run.ToStartUI();
        run.Do("tap UI Root/Panel/Btn_StartGame", "wait 1");
        run.Do("tap " + GameRun.OpenPack("14") + "/Btn_close", "wait 4");
        Assert.Equal("MainUI", Application.loadedLevelName);
    }

    [Fact]
    public void MenuAndHeaderOpenTheirPanelsAndGoBack()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            MainUI_biaotiBtnClick biaoti = run.Find<MainUI_biaotiBtnClick>();
            Assert.Equal(p.gold.ToString(), biaoti.goldlabel.text);
            // The task button's title is expected to show exactly when there are task awards to
            // collect.
            Assert.Equal(p.CurTaskAwardGetCount > 0, On(Menu + "Btn_task/title"));

            // Each warehouse button switches over on its tab (the first slot's icon is that pool's), and back.
            string[] buttons = { "Btn_canku", "Btn_chaoren", "Btn_car", "Btn_weapon" };
            // Btn_canku and Btn_chaoren both expect chaoren_ico_1, so the plain warehouse button
            // opens on the same pool as the character button.
            string[] icons = { "chaoren_ico_1", "chaoren_ico_1", "car_ico_11", "weapon_ico_21" };
            for (int i = 0; i < buttons.Length; i++)
            {
                run.Do("tap " + Menu + buttons[i], "wait 0.2");
                // 0.2 s after the tap the warehouse is not active yet. By 0.7 s it is, so the
                // switch runs on a delay.
                Assert.False(On("UI Root/Panel_canku"));
                run.Do("wait 0.5");
                Assert.True(On("UI Root/Panel_canku") && !On("UI Root/Panel_Menu"));
                Assert.Equal(icons[i], Ico(1));
                run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1");
                Assert.True(On("UI Root/Panel_Menu") && !On("UI Root/Panel_canku"));
                // Back restores curpanelname. A later Back with no panel open leaves MainUI for
                // StartUI.
                Assert.Equal("Panel_Menu", biaoti.curpanelname);
            }
            // The warehouse's own tabs switch the pool and select its first item.
            run.Do("tap " + Menu + "Btn_car", "wait 1", "tap " + Canku + "Btn_weapon");
            Assert.Equal("weapon_ico_21", Ico(1));
            // The attribute label shows the chosen weapon's base damage, read from weapondatas[1].
            Assert.Equal(p.weapondatas[1].Hurt_Base.ToString(), Label(Canku + "info/attribute"));
            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1");

            // The header's buy buttons open the gold and diamond packs.
            string[] headerbuys = { "Btn_goldbuy", "Btn_zuanshibuy" }, headerpacks = { "13", "9" };
            for (int i = 0; i < 2; i++)
            {
                run.Do("tap UI Root/Panel_biaoti/" + headerbuys[i], "wait 0.5");
                Assert.NotNull(GameRun.OpenPack(headerpacks[i]));
                run.Do("tap " + GameRun.OpenPack(headerpacks[i]) + "/Btn_close", "wait 0.5");
            }

            // The other parts' panels open from the menu's buttons.
            run.Do("tap " + Menu + "Btn_task", "wait 0.5");
            Assert.Equal("TaskPanel", biaoti.curpanelname);
            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1", "tap " + Menu + "Btn_check", "wait 0.5");
            Assert.True(On("UI Root/CheckPanel"));
            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1");
            Assert.False(On("UI Root/CheckPanel"));
            run.Do("tap " + Menu + "Btn_exchange", "wait 0.5");
            Assert.True(run.Find<ExChange>().gameObject.activeSelf);
            run.Do("tap " + Menu + "Btn_turntable", "wait 0.5");
            Assert.True(run.Find<Turntable>().gameObject.activeSelf);

            // Back from the bare menu loads StartUI. The wait of 4 s covers the scene load.
            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 4");
            Assert.Equal("StartUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void WarehouseUpgradesAndUnlocksOnlyWhatIsPaidForAndRefusesHiddenButtons()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            // Snapshots taken before any purchase, so every later gold check is relative to them.
            int gold = p.gold, zuanshi = p.zuanshi;
            run.Do("tap " + Menu + "Btn_car", "wait 1");
            Assert.Equal(11, p.Playeritems_car[0].id);
            // The level label is the stored level plus one, padded to three digits. Stored 0 shows
            // "001", and after one upgrade stored 1 shows "002"; attribute goes 1000→1100 and cost
            // 100→200.
            Assert.Equal(new[] { "001", "1000", "100" }, new[] { Label(Canku + "info/level"), Label(Canku + "info/attribute"), Label(Canku + "info/money") });
            Assert.True(Model("CanKu", 11));

            run.Do("tap " + Canku + "info/Btn_UP", "wait 0.1");
            Assert.Equal(1, p.Playeritems_car[0].level);
            Assert.Equal(new[] { "002", "1100", "200" }, new[] { Label(Canku + "info/level"), Label(Canku + "info/attribute"), Label(Canku + "info/money") });
            Assert.Equal(gold - 100, p.gold);
            Assert.Equal((gold - 100).ToString(), Label("UI Root/Panel_biaoti/gold"));
            Assert.Equal("-100", Label("UI Root/Panel_biaoti/goldchange"));
            // MaxHP follows the equipped car's attribute: 1100 after the upgrade, and 1200 once
            // car 12 is worn.
            Assert.Equal(1100, p.MaxHP);
            GameDataMange data = p.GetComponent<GameDataMange>();
            // Reloading from disk shows that the upgrade and the gold spent were saved straight
            // away, not only held in memory.
            data.Load();
            Assert.Equal(1, data.gameData.Playeritems_car[0].level);
            Assert.Equal(gold - 100, data.gameData.gold);

            // Locked car 15 (200 diamonds): no upgrade button to tap; the unlock opens the diamond pack
            // and changes nothing.
            run.Do("tap " + Canku + "items/item2");
            Assert.Equal(15, p.Playeritems_car[1].id);
            // The host refuses taps on inactive objects, so this proves that a locked car hides
            // its upgrade button.
            Assert.Contains("refused: no active object " + Canku + "info/Btn_UP", run.Do("tap " + Canku + "info/Btn_UP"));
            Assert.Equal(0, p.Playeritems_car[1].level);
            Assert.Equal("200", Label(Canku + "info/money"));
            run.Do("tap " + Canku + "info/Btn_Unlock", "wait 0.5");
            Assert.NotNull(GameRun.OpenPack("9"));
            Assert.False(p.Playeritems_car[1].unlock);
            Assert.Equal(zuanshi, p.zuanshi);
            run.Do("tap " + GameRun.OpenPack("9") + "/Btn_close", "wait 0.5");

            // Car 12 (5000 gold) with too little gold: the gold pack opens; paid for, its unlock goes through.
            run.Do("tap " + Canku + "items/item5");
            Assert.Equal(12, p.Playeritems_car[4].id);
            // Gold of gold−100 is short of 5000, so the unlock opens pack 13. The order goes out,
            // but gold is untouched until billing answers.
            Assert.Contains("[activity] order(013)", OrderPack(run, Canku + "info/Btn_Unlock", "13"));
            Assert.False(p.EquipLockState(12));
            Assert.Equal(gold - 100, p.gold);
            // A paid answer for pack 13 closes the pack and adds 88888 gold. The unlock then takes
            // 5000: gold−100+88888−5000.
            Engine.UnitySendMessage("ReturnKey", "OnLiBao13", "true");
            run.Do("wait 0.5");
            Assert.Null(GameRun.OpenPack(null));
            Assert.Equal(gold - 100 + 88888, p.gold);
            run.Do("tap " + Canku + "info/Btn_Unlock", "wait 0.1");
            Assert.True(p.EquipLockState(12));
            Assert.Equal(gold - 100 + 88888 - 5000, p.gold);
            Assert.Equal(1, p.equipcount_20);
            Assert.False(On(Canku + "info/Btn_Unlock"));

            // Equipped, it goes first in the pool (the rest unlocked first, each part in descending order).
            run.Do("tap " + Canku + "info/Btn_Equip", "wait 0.1");
            Assert.Equal(12, p.carid);
            // The expected order puts equipped car 12 first, then unlocked 11, then locked 15, 14,
            // 13 in descending order.
            Assert.Equal(new[] { 12, 11, 15, 14, 13 }, System.Array.ConvertAll(p.Playeritems_car, i => i.id));
            Assert.Equal(1200, p.MaxHP);
            Assert.True(Model("CanKu", 12) && !Model("CanKu", 11));
            Assert.False(On(Canku + "info/Btn_Equip"));

            run.Do("tap UI Root/Panel_biaoti/Btn_back", "wait 1");
            Assert.True(On("UI Root/Panel_Menu") && !On("UI Root/Panel_canku"));
            Assert.True(Model("Menu", 12) && !Model("Menu", 11));
        }
    }

    [Fact]
    public void SuitsPageWithLockStateOfferTheirPackAndAPaidOneIsWorn()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            // Suit n shows models n, 10+n and 20+n: suit 1 is 1/11/21, suit 2 is 2/12/22, suit 5
            // is 5/15/25.
            Assert.True(Model("Menu", 1) && Model("Menu", 11) && Model("Menu", 21));
            Assert.True(On(Suits + "Btn_StartGame") && !On(Suits + "Btn_Buy"));

            // Suit 1 is worn, so the next page is suit 2, locked: its buy offers pack 4, unpaid changes nothing.
            run.Do("tap " + Suits + "Btn_Next", "wait 0.5");
            Assert.True(Model("Menu", 2) && Model("Menu", 12) && Model("Menu", 22) && !Model("Menu", 1));
            Assert.True(On(Suits + "Btn_Buy") && !On(Suits + "Btn_StartGame"));
            // The unpaid order for suit 2 sends order(004) and leaves it locked.
            Assert.Contains("[activity] order(004)", OrderPack(run, Suits + "Btn_Buy", "4"));
            Assert.False(p.EquipLockState(2));

            // Paid: the suit is unlocked and worn, and can be played.
            Engine.UnitySendMessage("ReturnKey", "OnLiBao4", "true");
            run.Do("wait 0.5");
            Assert.True(p.EquipLockState(2) && p.EquipLockState(12) && p.EquipLockState(22));
            Assert.Equal(new[] { 2, 12, 22 }, new[] { p.chaorenid, p.carid, p.weaponid });
            Assert.True(On(Suits + "Btn_StartGame") && !On(Suits + "Btn_Buy"));

            // Back through the pages, past the worn gear, wrapping past the first to suit 5 (locked).
            run.Do("tap " + Suits + "Btn_for", "tap " + Suits + "Btn_for", "tap " + Suits + "Btn_for", "wait 0.5");
            Assert.True(Model("Menu", 5) && Model("Menu", 15) && Model("Menu", 25));
            // Its offer (pack 7) closed unpaid, the page steps back to the next cheaper suit.
            run.Do("tap " + Suits + "Btn_Buy", "wait 0.5");
            run.Do("tap " + GameRun.OpenPack("7") + "/Btn_close", "wait 0.5");
            Assert.True(Model("Menu", 4) && Model("Menu", 14) && Model("Menu", 24) && !Model("Menu", 5));
            Assert.True(On(Suits + "Btn_Buy"));
        }
    }

    [Fact]
    public void SettingsPauseSwitchMusicKeepItAndExit()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToMainUI();
            first.Do("tap UI Root/Panel_biaoti/Btn_set", "wait 0.5");
            Assert.True(On("UI Root/SetPanel"));
            // The settings panel freezes game time while it is open. Closing it sets timeScale
            // back to 1.
            Assert.Equal(0f, Time.timeScale);
            first.Do("tap UI Root/SetPanel/Btn_audioclose");
            Assert.False(Player.GetInstance().Musichave);
            Assert.False(first.Find<AudioMange>().BGMAudiosouce.isPlaying);
            first.Do("tap UI Root/SetPanel/Btn_audioopen");
            Assert.True(first.Find<AudioMange>().BGMAudiosouce.isPlaying);
            // Music is switched off again before closing, so the saved profile carries Musichave
            // false into the second run.
            first.Do("tap UI Root/SetPanel/Btn_audioclose", "tap UI Root/SetPanel/Btn_close", "wait 0.5");
            Assert.False(On("UI Root/SetPanel"));
            Assert.Equal(1f, Time.timeScale);
        }
        // Built on the first run's folder with new GameRun(dir), so Enter walks it from StartUI to
        // MainUI.
        using (GameRun second = new GameRun(first.DataDir))
        {
            Enter(second);
            Assert.False(Player.GetInstance().Musichave);
            second.Do("tap UI Root/Panel_biaoti/Btn_set", "wait 0.5", "tap UI Root/SetPanel/Btn_audioopen");
            // Reloading the save shows that switching music on is written at once.
            Player.GetInstance().GetComponent<GameDataMange>().Load();
            Assert.True(Player.GetInstance().GetComponent<GameDataMange>().gameData.Musichave);
            Assert.Contains("[activity] exitGame()", second.Do("tap UI Root/SetPanel/Btn_exit"));
            // Exit calls the activity's exitGame and the host records a quit.
            Assert.True(second.Host.Quit);
        }
        // Runs after both runs are disposed, because the second run still reads the first run's
        // folder.
        first.DeleteData();
    }
}
