// MainUI's menu part: the main menu and its header, the switch between the menu and the equipment
// warehouse with the 3D models of both, the suits panel, settings, the top-up panel, the loading panel
// and the menu music.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>The equipment ids, each a model named by it: heroes 1-5, cars 11-15, weapons 21-25.</summary>
        static readonly int[] EquipIds = { 1, 2, 3, 4, 5, 11, 12, 13, 14, 15, 21, 22, 23, 24, 25 };

        static partial void MainUIMenu(GameObject root, List<GameObject> roots)
        {
            Obj("Camera", root).AddComponent<Camera>();
            LoadingPanelOn(root);
            Make<BGMinit>("BGM", root).sceneaudiotype = BGMinit.SceneAudioType.Main;

            // The 3D side: the camera the switch moves and turns from the menu to the warehouse, the
            // suits panel's camera, the menu's models (MainUI_Menu) and the warehouse's, off until shown.
            GameObject world = Obj("Models");
            roots.Add(world);
            GameObject cam = Obj("Main Camera", world);
            cam.AddComponent<Camera>();
            TweenPosition tp = MenuTween<TweenPosition>(cam, 0.5f);
            tp.to = new Vector3(10, 0, 0);
            TweenRotation tr = MenuTween<TweenRotation>(cam, 0.5f);
            tr.to = new Vector3(0, 90, 0);
            GameObject suitcam = Obj("Camera_TaoZhuan", world);
            suitcam.AddComponent<Camera>();
            MainUI_Menu menumodels = Make<MainUI_Menu>("Menu", world);
            MainUI_AnimatorControl[] menuset = Models(menumodels.gameObject);
            menumodels.chaorens = menuset[0..5];
            menumodels.cars = menuset[5..10];
            menumodels.weapons = menuset[10..15];
            MainUI_AnimatorControl[] cankuset = Models(Obj("CanKu", world));

            // The menu: its buttons (the task button with its badge; the monthly pass's, shown by
            // Start when the activity offers it) and the suits panel.
            GameObject menu = Obj("Panel_Menu", root);
            menu.AddComponent<UIPanel>();
            TweenAlpha tamp = MenuTween<TweenAlpha>(menu, 0.3f);
            tamp.from = 0;
            MainUI_MenuBtnClick menubtn = menu.AddComponent<MainUI_MenuBtnClick>();
            GameObject taskbtn = Btn(menu, "Btn_task", menubtn.TaskClick);
            At<UILabel>(taskbtn, "title/Label");
            Path(taskbtn, "title").SetActive(false);
            Set(menubtn, "TaskBtn", taskbtn);
            Btn(menu, "Btn_canku", menubtn.CanKuClick);
            Btn(menu, "Btn_chaoren", menubtn.ChaoRenClick);
            Btn(menu, "Btn_car", menubtn.CarClick);
            Btn(menu, "Btn_weapon", menubtn.WeaponClick);
            // The activity button: the menu's handler, then HuoDong's, which opens the activity's page.
            HuoDong huodong = menu.AddComponent<HuoDong>();
            Btn(Btn(menu, "Btn_huodong", menubtn.HouDongClick), huodong.SetHD);
            Btn(menu, "Btn_check", menubtn.CheckClick);
            Btn(menu, "Btn_exchange", menubtn.ExchangeClick);
            Btn(menu, "Btn_turntable", menubtn.TurnTbaleClick);
            menubtn.Btn_taohuibaoyue = Btn(menu, "Btn_taohuibaoyue", menubtn.baoyueclick);

            TaoZuanPanel suits = Make<TaoZuanPanel>("TaoZhuan", menu);
            suits.menupanel = menumodels;
            suits.ico = Make<UISprite>("ico", suits.gameObject);
            suits.ico.gameObject.AddComponent<UIButton>();
            suits.menus = System.Array.ConvertAll(menuset, m => m.gameObject);
            suits.menus_1 = menumodels.chaorens;
            suits.Camera = suitcam;
            suits.StartGameBtn = Btn(suits.gameObject, "Btn_StartGame", menubtn.StartGame);
            suits.Btn_Buy = Btn(Obj("Btn_Buy", suits.gameObject, false), suits.UnlockClick);
            suits.Btn_for = Btn(suits.gameObject, "Btn_for", suits.ForwardClick);
            suits.Btn_Next = Btn(suits.gameObject, "Btn_Next", suits.NextClick);
            suits.JieSuoSucesseffect = Obj("JieSuoSucesseffect", suits.gameObject, false);

            // The warehouse, off until the switch has moved the camera: its item slots and the selected
            // item's level, attribute, price and buttons.
            GameObject canku = Obj("Panel_canku", root, false);
            canku.AddComponent<UIPanel>();
            TweenAlpha tacp = MenuTween<TweenAlpha>(canku, 0.3f);
            tacp.from = 0;
            MainUI_CanKu pool = canku.AddComponent<MainUI_CanKu>();
            pool.items = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                GameObject slot = Path(canku, "items/item" + (i + 1));
                Make<UISprite>("ico", slot);
                Make<UILabel>("level", slot);
                Obj("lock", slot);
                Obj("equip", slot);
                pool.items[i] = slot;
            }
            MainUI_CanKuBtnClick cankubtn = canku.AddComponent<MainUI_CanKuBtnClick>();
            // The tabs select their pool's first item, as the menu's warehouse buttons do.
            Btn(Btn(canku, "Btn_chaoren", cankubtn.chaorenbtnclick), cankubtn.ItemClick1);
            Btn(Btn(canku, "Btn_car", cankubtn.carbtnclick), cankubtn.ItemClick1);
            Btn(Btn(canku, "Btn_weapon", cankubtn.weaponbtnclick), cankubtn.ItemClick1);
            EventDelegate.Callback[] itemclicks = { cankubtn.ItemClick1, cankubtn.ItemClick2, cankubtn.ItemClick3, cankubtn.ItemClick4, cankubtn.ItemClick5 };
            for (int i = 0; i < 5; i++) Btn(pool.items[i], itemclicks[i]);
            cankubtn.levellabel = At<UILabel>(canku, "info/level");
            cankubtn.attributelabel = At<UILabel>(canku, "info/attribute");
            cankubtn.moneylabel = At<UILabel>(canku, "info/money");
            cankubtn.gold = Path(canku, "info/gold");
            cankubtn.zuanshi = Path(canku, "info/zuanshi");
            cankubtn.UPBtn = Btn(canku, "info/Btn_UP", cankubtn.UPbtnclick);
            cankubtn.UnlockBtn = Btn(canku, "info/Btn_Unlock", cankubtn.UnLockbtnclick);
            cankubtn.EquipBtn = Btn(canku, "info/Btn_Equip", cankubtn.Equipbtnclick);
            Set(menubtn, "CanKuPanel", canku);

            MainUI_SwitchPanel switchpanel = Make<MainUI_SwitchPanel>("SwitchPanel", root);
            Set(switchpanel, "TP", tp);
            Set(switchpanel, "TR", tr);
            Set(switchpanel, "models_canku", cankuset);
            Set(switchpanel, "menupanel", menu);
            Set(switchpanel, "cankupanel", canku);
            Set(switchpanel, "TA_MP", tamp);
            Set(switchpanel, "TA_CP", tacp);

            // The header: balances with their buy buttons and floating change labels, settings and the
            // top-up panel.
            GameObject header = Obj("Panel_biaoti", root);
            MainUI_biaotiBtnClick biaoti = header.AddComponent<MainUI_biaotiBtnClick>();
            biaoti.goldlabel = Make<UILabel>("gold", header);
            biaoti.zuanshilabel = Make<UILabel>("zuanshi", header);
            GameObject goldchange = Obj("goldchange", header);
            goldchange.AddComponent<UILabel>();
            biaoti.goldta = MenuTween<TweenAlpha>(goldchange, 1f);
            biaoti.goldta.to = 0;
            biaoti.goldtp = MenuTween<TweenPosition>(goldchange, 1f);
            GameObject zuanshichange = Obj("zuanshichange", header);
            zuanshichange.AddComponent<UILabel>();
            biaoti.zuanshita = MenuTween<TweenAlpha>(zuanshichange, 1f);
            biaoti.zuanshita.to = 0;
            biaoti.zuanshitp = MenuTween<TweenPosition>(zuanshichange, 1f);
            Set(biaoti, "menupanel", menu);
            Set(biaoti, "cankupanel", canku);
            Btn(header, "Btn_back", biaoti.BackClick);
            Btn(header, "Btn_set", biaoti.SetBtnClick);
            Btn(header, "Btn_goldbuy", biaoti.GoldBuy);
            Btn(header, "Btn_zuanshibuy", biaoti.ZuanshiBuy);

            GameObject setpanel = Obj("SetPanel", root, false);
            Setting_UI setting = setpanel.AddComponent<Setting_UI>();
            setting.ts = MenuTween<TweenScale>(Obj("BG", setpanel), 0.3f);
            setting.ts.from = new Vector3(0.1f, 0.1f, 0.1f);
            Set(setting, "Btn_audioclose", Btn(setpanel, "Btn_audioclose", setting.AudioClose));
            Set(setting, "btn_audioopne", Btn(setpanel, "Btn_audioopen", setting.AudioOpen));
            Btn(setpanel, "Btn_close", setting.SettingClose);
            Btn(setpanel, "Btn_exit", setting.exit);
            // exit_mainui (back to MainUI) belongs to the fight scene's settings; here it would reload this scene paused.
            Set(biaoti, "setpanel", setpanel);

            chongzhipanel chongzhi = Make<chongzhipanel>("chongzhipanel", root, false);
            chongzhi.TAS_gold = new TweenAlpha[2];
            chongzhi.TAS_Zuanshi = new TweenAlpha[2];
            for (int i = 0; i < 2; i++)
            {
                chongzhi.TAS_gold[i] = MenuTween<TweenAlpha>(Obj("gold" + (i + 1), chongzhi.gameObject, false), 0.3f);
                chongzhi.TAS_gold[i].from = 0;
                chongzhi.TAS_Zuanshi[i] = MenuTween<TweenAlpha>(Obj("zuanshi" + (i + 1), chongzhi.gameObject, false), 0.3f);
                chongzhi.TAS_Zuanshi[i].from = 0;
            }
            Btn(chongzhi.gameObject, "Btn_close", chongzhi.Hidepanel);
        }

        /// <summary>A tween of the given length on go, off until played.</summary>
        static T MenuTween<T>(GameObject go, float duration) where T : UITweener
        {
            T t = go.AddComponent<T>();
            t.duration = duration;
            t.enabled = false;
            return t;
        }

        /// <summary>A model for each equipment id under parent, named by the id, off; heroes have a shadow.</summary>
        static MainUI_AnimatorControl[] Models(GameObject parent)
        {
            MainUI_AnimatorControl[] models = new MainUI_AnimatorControl[EquipIds.Length];
            for (int i = 0; i < EquipIds.Length; i++)
            {
                models[i] = Make<MainUI_AnimatorControl>(EquipIds[i].ToString(), parent, false);
                if (EquipIds[i] < 10) models[i].shadow = Obj("shadow", models[i].gameObject, false);
            }
            return models;
        }
    }
}
