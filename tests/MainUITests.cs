// Issue 3's jobs: MainUI's menu and header, the equipment warehouse, suits and settings.
using Host;
using UnityEngine;
using Xunit;

public class MainUITests
{
    static bool Pack(LiBaoPanel panel, int n)
    {
        return ((GameObject)SceneKit.Get(panel, "libao" + n)).activeSelf || ((GameObject)SceneKit.Get(panel, "libao" + n + "_1")).activeSelf;
    }

    static GameObject Canku() { return GameHost.AtPath("UI Root/Panel_canku"); }
    static string Info(string name) { return GameHost.AtPath("UI Root/Panel_canku/info/" + name).GetComponent<UILabel>().text; }
    static string Ico(int slot) { return GameHost.AtPath("UI Root/Panel_canku/items/item" + slot + "/ico").GetComponent<UISprite>().spriteName; }
    static bool Model(string part, int id) { return GameHost.AtPath("Models/" + part + "/" + id).activeSelf; }

    [Fact]
    public void MenuAndHeaderOpenTheirPanelsAndGoBack()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            MainUI_biaotiBtnClick biaoti = run.Find<MainUI_biaotiBtnClick>();
            GameObject menu = GameHost.AtPath("UI Root/Panel_Menu");
            Assert.Equal("1000", biaoti.goldlabel.text);
            Assert.Equal("0", biaoti.zuanshilabel.text);
            Assert.Equal(p.CurTaskAwardGetCount > 0, GameHost.AtPath("UI Root/Panel_Menu/Btn_task/title").activeSelf);
            run.Do("call LiBaoCenter.GoldAdd 500");
            Assert.Equal("1500", biaoti.goldlabel.text);
            Assert.Equal("+500", biaoti.goldta.GetComponent<UILabel>().text);

            // Each warehouse button switches over on its tab (the first slot's icon is that pool's), and back.
            string[] clicks = { "CanKuClick", "ChaoRenClick", "CarClick", "WeaponClick" };
            string[] icons = { "chaoren_ico_1", "chaoren_ico_1", "car_ico_11", "weapon_ico_21" };
            for (int i = 0; i < clicks.Length; i++)
            {
                run.Do("call MainUI_MenuBtnClick." + clicks[i], "wait 0.2");
                Assert.False(Canku().activeSelf);
                run.Do("wait 0.5");
                Assert.True(Canku().activeSelf && !menu.activeSelf);
                Assert.Equal(icons[i], Ico(1));
                Assert.Equal("Panel_canku", biaoti.curpanelname);
                run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
                Assert.True(menu.activeSelf && !Canku().activeSelf);
                Assert.Equal("Panel_Menu", biaoti.curpanelname);
            }

            LiBaoPanel packs = run.Find<LiBaoPanel>();
            run.Do("call MainUI_biaotiBtnClick.GoldBuy", "wait 0.5");
            Assert.True(Pack(packs, 13));
            run.Do("call LiBaoCenter.HideLibao", "wait 0.5", "call MainUI_biaotiBtnClick.ZuanshiBuy", "wait 0.5");
            Assert.True(Pack(packs, 9));
            run.Do("call LiBaoCenter.HideLibao", "wait 0.5");

            run.Do("call MainUI_MenuBtnClick.StartGame", "wait 0.5");
            Assert.True(((GameObject)SceneKit.Get(run.Find<MainUI_MenuBtnClick>(), "ModelSelectPanel")).activeSelf);
            // The other parts' panels, once they are in the scene.
            if (run.Find<ShopPanel>() != null) { run.Do("call MainUI_MenuBtnClick.ShopClick", "wait 0.5"); Assert.True(run.Find<ShopPanel>().gameObject.activeSelf); }
            if (run.Find<MainUI_TaskPanel>() != null)
            {
                run.Do("call MainUI_MenuBtnClick.TaskClick", "wait 0.5");
                Assert.Equal("TaskPanel", biaoti.curpanelname);
                run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
                Assert.Equal("Panel_Menu", biaoti.curpanelname);
            }
            if (run.Find<CheckPanel>() != null)
            {
                run.Do("call MainUI_MenuBtnClick.CheckClick", "wait 0.5");
                Assert.True(run.Find<CheckPanel>().gameObject.activeSelf);
                run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 1");
                Assert.False(run.Find<CheckPanel>().gameObject.activeSelf);
            }
            if (run.Find<ExChange>() != null) { run.Do("call MainUI_MenuBtnClick.ExchangeClick", "wait 0.5"); Assert.True(run.Find<ExChange>().gameObject.activeSelf); }
            if (run.Find<Turntable>() != null) { run.Do("call MainUI_MenuBtnClick.TurnTbaleClick", "wait 0.5"); Assert.True(run.Find<Turntable>().gameObject.activeSelf); }

            // The top-up panel has no opener in the game's code; opened here, the back button hides it.
            chongzhipanel chongzhi = run.Find<chongzhipanel>();
            chongzhi.init("gold");
            Assert.Equal("chongzhipanel", biaoti.curpanelname);
            run.Do("call MainUI_biaotiBtnClick.BackClick");
            Assert.False(chongzhi.gameObject.activeSelf);
            Assert.False(chongzhi.TAS_gold[0].gameObject.activeSelf);
            Assert.Equal("Panel_Menu", biaoti.curpanelname);

            run.Do("call MainUI_biaotiBtnClick.BackClick", "wait 4");
            Assert.Equal("StartUI", Application.loadedLevelName);
        }
    }

    [Fact]
    public void WarehouseUpgradesUnlocksAndEquips()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            MainUI_biaotiBtnClick biaoti = run.Find<MainUI_biaotiBtnClick>();
            run.Do("call MainUI_MenuBtnClick.CarClick", "wait 1");
            Assert.Equal(11, p.Playeritems_car[0].id);
            Assert.Equal(new[] { "001", "1000", "100" }, new[] { Info("level"), Info("attribute"), Info("money") });
            Assert.True(Model("CanKu", 11));

            run.Do("call MainUI_CanKuBtnClick.UPbtnclick", "wait 0.1");
            Assert.Equal(1, p.Playeritems_car[0].level);
            Assert.Equal(new[] { "002", "1100", "200" }, new[] { Info("level"), Info("attribute"), Info("money") });
            Assert.Equal(900, p.gold);
            Assert.Equal("900", biaoti.goldlabel.text);
            Assert.Equal("-100", biaoti.goldta.GetComponent<UILabel>().text);
            Assert.Equal(1, p.equipintensifycount);
            Assert.Equal(1100, p.MaxHP);
            GameDataMange data = p.GetComponent<GameDataMange>();
            data.Load();
            Assert.Equal(1, data.gameData.Playeritems_car[0].level);
            Assert.Equal(900, data.gameData.gold);

            // Locked car 15 (200 diamonds) with none: its unlock opens the diamond pack and changes nothing.
            run.Do("call MainUI_CanKuBtnClick.ItemClick2");
            Assert.Equal(15, p.Playeritems_car[1].id);
            Assert.True(GameHost.AtPath("UI Root/Panel_canku/info/Btn_Unlock").activeSelf);
            Assert.False(GameHost.AtPath("UI Root/Panel_canku/info/Btn_UP").activeSelf);
            Assert.Equal("200", Info("money"));
            run.Do("call MainUI_CanKuBtnClick.UnLockbtnclick", "wait 0.5");
            Assert.True(Pack(run.Find<LiBaoPanel>(), 9));
            Assert.False(p.Playeritems_car[1].unlock);
            Assert.Equal(0, p.zuanshi);
            run.Do("call LiBaoCenter.HideLibao", "wait 0.5");
            // Too little gold for an upgrade opens the gold pack.
            p.UseGold(p.gold);
            run.Do("call MainUI_CanKuBtnClick.ItemClick1", "call MainUI_CanKuBtnClick.UPbtnclick", "wait 0.5");
            Assert.True(Pack(run.Find<LiBaoPanel>(), 13));
            Assert.Equal(1, p.Playeritems_car[0].level);
            run.Do("call LiBaoCenter.HideLibao", "wait 0.5");

            // Car 12 for 5000 gold: unlocked, then equipped (first in the pool, the model and HP follow).
            p.goldAdd(6000);
            run.Do("call MainUI_CanKuBtnClick.ItemClick5");
            Assert.Equal(12, p.Playeritems_car[4].id);
            run.Do("call MainUI_CanKuBtnClick.UnLockbtnclick", "wait 0.1");
            Assert.True(p.EquipLockState(12));
            Assert.Equal(1000, p.gold);
            Assert.Equal(1, p.equipcount_20);
            Assert.True(GameHost.AtPath("UI Root/Panel_canku/info/Btn_Equip").activeSelf);
            run.Do("call MainUI_CanKuBtnClick.Equipbtnclick", "wait 0.1");
            Assert.Equal(12, p.carid);
            Assert.Equal(12, p.Playeritems_car[0].id);
            Assert.Equal(1200, p.MaxHP);
            Assert.True(Model("CanKu", 12) && !Model("CanKu", 11));

            // Gift pack 11 paid: the selected car goes to the top level.
            run.Find<GetKey>().OnLiBao11("true");
            Assert.Equal(10, p.Playeritems_car[0].level);
            Assert.Equal("011", Info("level"));
            Assert.False(GameHost.AtPath("UI Root/Panel_canku/info/Btn_UP").activeSelf);

            run.Do("wait 1", "call MainUI_CanKuBtnClick.PanelClose", "wait 1");
            Assert.True(GameHost.AtPath("UI Root/Panel_Menu").activeSelf && !Canku().activeSelf);
            Assert.False(Model("CanKu", 12));
            Assert.True(Model("Menu", 12) && !Model("Menu", 11));
        }
    }

    [Fact]
    public void WarehousePoolsAreInDescendingOrderAfterTheEquippedOne()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            // Cars 12-14 unlocked and 12 worn (as a suit's StartGame does, with no sort).
            p.equipunlock(12); p.equipunlock(13); p.equipunlock(14);
            p.equipreplace(12);
            run.Do("call MainUI_MenuBtnClick.CarClick", "wait 1");
            Assert.Equal(new[] { 12, 14, 13, 11, 15 }, System.Array.ConvertAll(p.Playeritems_car, i => i.id));
            Assert.Equal("car_ico_14", Ico(2));
        }
    }

    [Fact]
    public void SuitsPageWithLockStateEquipAndOfferTheirPack()
    {
        using (GameRun run = new GameRun())
        {
            run.ToMainUI();
            Player p = Player.GetInstance();
            p.equipunlock(2); p.equipunlock(12); p.equipunlock(22);
            GameObject buy = GameHost.AtPath("UI Root/Panel_Menu/TaoZhuan/Btn_Buy");
            GameObject start = GameHost.AtPath("UI Root/Panel_Menu/TaoZhuan/Btn_StartGame");
            Assert.True(Model("Menu", 1) && Model("Menu", 11) && Model("Menu", 21));

            // Suit 1 is worn, so the next page is suit 2, owned: it can be played, and StartGame wears it.
            run.Do("call TaoZuanPanel.NextClick", "wait 0.5");
            Assert.True(Model("Menu", 2) && Model("Menu", 12) && Model("Menu", 22) && !Model("Menu", 1));
            Assert.True(start.activeSelf && !buy.activeSelf);
            run.Do("call MainUI_MenuBtnClick.StartGame");
            Assert.Equal(new[] { 2, 12, 22 }, new[] { p.chaorenid, p.carid, p.weaponid });

            // Suit 3 is locked: its unlock offers pack 5; paid, the suit is unlocked and worn.
            run.Do("call TaoZuanPanel.NextClick", "wait 0.5");
            Assert.True(buy.activeSelf && !start.activeSelf);
            run.Do("call TaoZuanPanel.UnlockClick", "wait 0.5");
            Assert.True(Pack(run.Find<LiBaoPanel>(), 5));
            run.Find<GetKey>().OnLiBao5("true");
            Assert.True(p.EquipLockState(3) && p.EquipLockState(13) && p.EquipLockState(23));
            Assert.Equal(new[] { 3, 13, 23 }, new[] { p.chaorenid, p.carid, p.weaponid });
            Assert.True(Model("Menu", 3) && Model("Menu", 13) && Model("Menu", 23));

            // Back through the pages, wrapping past the first to suit 5 (locked).
            run.Do("wait 1", "call TaoZuanPanel.ForwardClick", "call TaoZuanPanel.ForwardClick", "call TaoZuanPanel.ForwardClick", "call TaoZuanPanel.ForwardClick", "wait 0.5");
            Assert.True(Model("Menu", 5) && Model("Menu", 15) && Model("Menu", 25));
            Assert.True(buy.activeSelf);
        }
    }

    [Fact]
    public void SettingsPauseSwitchMusicKeepItAndExit()
    {
        GameRun first = new GameRun();
        using (first)
        {
            first.ToMainUI();
            GameObject panel = GameHost.AtPath("UI Root/SetPanel");
            first.Do("call MainUI_biaotiBtnClick.SetBtnClick", "wait 0.5");
            Assert.True(panel.activeSelf);
            Assert.Equal(0f, Time.timeScale);
            first.Do("call Setting_UI.AudioClose");
            Assert.False(Player.GetInstance().Musichave);
            Assert.False(first.Find<AudioMange>().BGMAudiosouce.isPlaying);
            Assert.True(GameHost.AtPath("UI Root/SetPanel/Btn_audioopen").activeSelf);
            first.Do("call Setting_UI.AudioOpen");
            Assert.True(first.Find<AudioMange>().BGMAudiosouce.isPlaying);
            first.Do("call Setting_UI.AudioClose");
            first.Do("call Setting_UI.SettingClose", "wait 0.5");
            Assert.False(panel.activeSelf);
            Assert.Equal(1f, Time.timeScale);
        }
        using (GameRun second = new GameRun(first.DataDir))
        {
            second.ToMainUI();
            Assert.False(Player.GetInstance().Musichave);
            second.Do("call MainUI_biaotiBtnClick.SetBtnClick", "wait 0.5", "call Setting_UI.AudioOpen");
            Player.GetInstance().GetComponent<GameDataMange>().Load();
            Assert.True(Player.GetInstance().GetComponent<GameDataMange>().gameData.Musichave);
            second.Do("call Setting_UI.exit");
            Assert.Contains("[activity] exitGame()", second.Output);
            Assert.True(second.Host.Quit);
        }
        first.DeleteData();
    }
}
