// "UI Root_Tracks": FightSceneMainUI, HpAndItemUdateEffect and RaceRecord on the root, and every panel and
// child they, CenterFPU and SmoothFollow look up by path (Panel_main/..., Panel_popup/...).
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the fight scene's UI under one root "UI Root_Tracks", adds it to roots and
        /// returns it. Components on the root (FightSceneMainUI, HpAndItemUdateEffect) and on child
        /// panels are created first, so their fields can be filled and their methods bound as
        /// button handlers as each part is built. Some fields are filled directly and others
        /// through Set with the field name as a string. Panel_main holds the HUD, and Panel_popup
        /// holds panels that start inactive. The loading, settings, complaint and gift panels hang
        /// from the root itself.
        /// </summary>
        static GameObject FightUI(List<GameObject> roots, CenterFPU center)
        {
            GameObject root = Obj("UI Root_Tracks");
            roots.Add(root);
            FightSceneMainUI ui = root.AddComponent<FightSceneMainUI>();
            HpAndItemUdateEffect hp = root.AddComponent<HpAndItemUdateEffect>();
            root.AddComponent<RaceRecord>();
            // One UI camera is shared by both root components.
            Camera uicam = Make<Camera>("Camera", root);
            Set(hp, "uicamera", uicam);
            Set(ui, "uicamera", uicam);

            GameObject main = Obj("Panel_main", root);
            // The third argument false leaves the object inactive. The mask fades from 0 to 0.6
            // alpha over 0.15 s when played.
            GameObject mask = Obj("HudMask", main, false);
            mask.AddComponent<UISprite>();
            TweenAlpha maskTa = Tween<TweenAlpha>(mask, 0.15f);
            maskTa.from = 0f;
            maskTa.to = 0.6f;
            // The task tip is built under Panel_main, but the field that receives it belongs to
            // center, not ui.
            Set(center, "tasktipui", TaskTip(main));

            ui.TimeShow = Obj("Time", main);
            // The time label pulses in scale back and forth, 0.5 s each way.
            Tween<TweenScale>(Make<UILabel>("Label", ui.TimeShow).gameObject, 0.5f).style = UITweener.Style.PingPong;
            Obj("TimeTipShow", main, false);
            Obj("SucessTipShow", main, false);
            Set(ui, "StartMask", Obj("StartMask", main));
            TweenScale_FinghtStart start = Make<TweenScale_FinghtStart>("FightStart", main);
            // The countdown's "2" and "1" digits each scale over 0.15 s, then fade to alpha 0 over
            // 0.3 s. TSS1 and TAS1 both sit on "2", and TSS2 and TAS2 both sit on "1".
            start.TSS1 = Tween<TweenScale>(Obj("2", start.gameObject), 0.15f);
            start.TSS2 = Tween<TweenScale>(Obj("1", start.gameObject), 0.15f);
            start.TAS1 = Tween<TweenAlpha>(start.TSS1.gameObject, 0.3f);
            start.TAS2 = Tween<TweenAlpha>(start.TSS2.gameObject, 0.3f);
            start.TAS1.to = start.TAS2.to = 0f;

            ui.Combo = Obj("Combo", main, false);
            Tween<TweenScale>(Obj("combo", ui.Combo), 0.1f).style = UITweener.Style.PingPong;
            // Find("combo") returns the child created just above, so the label goes inside the
            // pulsing object.
            Make<UILabel>("Label", ui.Combo.transform.Find("combo").gameObject);
            ui.Score = Obj("Score", main, false);
            Make<UILabel>("Label", ui.Score);
            Tween<TweenAlpha>(Obj("New", ui.Score, false), 0.5f);

            ui.DefenseSkillBtn = SkillButton(main, "DefenseSkill", ui.UseDefenseSkill, ui.BuyItem3);
            ui.FinalSkillBtn = SkillButton(main, "FinalSkill", ui.UseFinalSkill, ui.BuyItem4);
            // This finds the "Label" that SkillButton creates. If that child is renamed, Find
            // returns null and GetComponent throws.
            ui.DefenseSkillNumLabel = ui.DefenseSkillBtn.transform.Find("Label").GetComponent<UILabel>();
            ui.FinalSkillNumLabel = ui.FinalSkillBtn.transform.Find("Label").GetComponent<UILabel>();
            // The attack and move buttons get no click handler here. Only the objects are stored
            // on ui.
            ui.normalatkBtn = Obj("Btn_ATK", main);
            ui.LeftMovebtn = Obj("Btn_Left", main);
            ui.RightMoveBtn = Obj("Btn_Right", main);
            Btn(main, "Btn_Stop", ui.GameStop);

            hp.GoldLabel = Make<UILabel>("GoldLabel", main);
            hp.TSGold = Tween<TweenScale>(hp.GoldLabel.gameObject, 0.3f);
            hp.GoldSpritePostion = Obj("GoldSprite", main).transform;
            hp.ZuanShiLabel = Make<UILabel>("ZuanShiLabel", main);
            hp.TSzuanshi = Tween<TweenScale>(hp.ZuanShiLabel.gameObject, 0.3f);
            hp.ZuanShiSpritePostion = Obj("ZuanShiSprite", main).transform;
            // The gold and diamond "fly" objects start inactive, each with a 0.5 s position tween.
            hp.TP_goldtemp = Tween<TweenPosition>(Obj("goldfly", main, false), 0.5f);
            hp.TP_zuanshitemp = Tween<TweenPosition>(Obj("zuanshifly", main, false), 0.5f);
            GameObject bar = Obj("Hud", main);
            // HudLayer returns each layer's 0.3 s fill tween, which is what hp stores.
            hp.Hud1TF = HudLayer(bar, "Hud1");
            hp.Hud2TF = HudLayer(bar, "Hud2");
            hp.Hud3TF = HudLayer(bar, "Hud3");
            Set(hp, "Playerico", Make<UISprite>("Playerico", main));
            hp.Hurteffect = Obj("Hurteffect", main, false);
            hp.Hurteffect.AddComponent<UILabel>();
            hp.Hurteffect.AddComponent<TweenPosition>().duration = 0.8f;

            GameObject popup = Obj("Panel_popup", root);
            Obj("Skill", popup).AddComponent<SkillRelease>();
            // ui is passed in so the win panel's Continue button can hand its own panel to
            // BtnContinueClick.
            ui.winui = WinPanel(popup, ui);
            ui.loseui = Obj("Loseui", popup, false);
            TweenScale losets = Tween<TweenScale>(Obj("BG", ui.loseui), 0.3f);
            losets.from = new Vector3(0.1f, 0.1f, 0.1f);
            Set(ui.loseui.AddComponent<Loseui>(), "TS", losets);
            // Win and lose share BtnContinueClick, and each passes its own panel. Again calls
            // Recover for both.
            Btn(ui.loseui, "Btn_Continue", () => ui.BtnContinueClick(ui.loseui));
            Btn(ui.loseui, "Btn_Again", ui.Recover);
            Set(ui, "ResurgenceUI", RevivePanel(popup, ui));

            BossShowTipControl tip = Make<BossShowTipControl>("BossShowTip", popup, false);
            tip.Bosshowtip = Make<UISprite>("Bosshowtip", tip.gameObject).gameObject;
            tip.mask = Obj("mask", tip.gameObject);
            Set(ui, "Bosshowtip", tip);

            UseItemBuyTanchuan buy = Make<UseItemBuyTanchuan>("UseItemBuy", popup, false);
            // The purchase popup scales itself over 0.2 s. mainui links it back to the fight UI.
            Set(buy, "ts", Tween<TweenScale>(buy.gameObject, 0.2f));
            buy.mainui = ui;
            Btn(buy.gameObject, "Btn_buy", buy.BuyBtnClick);
            Btn(buy.gameObject, "Btn_close", buy.CloseBtnClick);
            Btn(buy.gameObject, "Btn_add", buy.AddBtnClick);
            Btn(buy.gameObject, "Btn_reduce", buy.ReduceBtnClick);
            ui.UseItemBuyPanel = buy.gameObject;

            GreenHandPanel_Track guide = Make<GreenHandPanel_Track>("GreenHandPanel_Track", popup, false);
            // tip and tip1 start inactive, and each object is itself the button.
            guide.tip = Btn(Obj("tip", guide.gameObject, false), guide.ResureClick);
            guide.tip1 = Btn(Obj("tip1", guide.gameObject, false), guide.Tip1Click);
            // The tutorial panel is handed to center, not to ui.
            Set(center, "GreenhandPanel", guide);

            // One loading panel is shared by ui and the settings panel.
            LoadingPanel loading = LoadingPanelOn(root);
            ui.loadingpanel = loading;
            Setting_UI setting = Make<Setting_UI>("Setting_UI", root, false);
            setting.ts = Tween<TweenScale>(setting.gameObject, 0.2f);
            setting.ts.from = new Vector3(0.1f, 0.1f, 0.1f);
            setting.loadingpanel = loading;
            // Continue's onClick list: the panel closes, the pause flag clears and the game runs on.
            GameObject cont = Btn(setting.gameObject, "Btn_Continue", setting.SettingClose);
            Btn(cont, ui.GameRecover);
            // The handler looks up CenterFPU.Getinstance when clicked instead of using the center
            // parameter.
            Btn(cont, () => CenterFPU.Getinstance.GameStop(false));
            Btn(setting.gameObject, "Btn_MainUI", setting.exit_mainui);
            // The returned button objects go into setting's fields under the names given as
            // strings.
            Set(setting, "Btn_audioclose", Btn(setting.gameObject, "Btn_audioclose", setting.AudioClose));
            Set(setting, "btn_audioopne", Btn(setting.gameObject, "Btn_audioopen", setting.AudioOpen));
            ui.setting = setting;

            tousupanel tousu = TousuPanel(root);
            tousu.fightscenemainui = ui;
            // The complaint panel is opened from a button on Panel_main but lives on the root.
            Btn(main, "Btn_Tousu", tousu.tousuClick);

            LiBao(root).mainui = ui;
            return root;
        }

        /// <summary>
        /// Creates "takstip" under main with a "xing" group of three stars and four inactive
        /// counters. Each counter's label paths are relative to that counter. For example,
        /// "monsterkill" holds its labels at monster/curlabel and monster/maxlabel.
        /// </summary>
        static TaskTipUI TaskTip(GameObject main)
        {
            TaskTipUI t = Make<TaskTipUI>("takstip", main);
            t.xing = Obj("xing", t.gameObject);
            t.xing1 = Obj("xing1", t.xing);
            t.xing2 = Obj("xing2", t.xing);
            t.xing3 = Obj("xing3", t.xing);
            t.score = Counter(t.gameObject, "score", "score/curscorelabel", "score/maxscorelabel");
            t.suipian = Counter(t.gameObject, "suipian", "suipian/curlabel", "suipian/maxlabel");
            t.monsterkill = Counter(t.gameObject, "monsterkill", "monster/curlabel", "monster/maxlabel");
            t.bosshud = Counter(t.gameObject, "bosshud", "Sprite/Label");
            return t;
        }

        /// <summary>
        /// Returns an inactive object named name, and passes each label path on relative to it.
        /// With no paths it stays bare.
        /// </summary>
        static GameObject Counter(GameObject parent, string name, params string[] labels)
        {
            GameObject go = Obj(name, parent, false);
            foreach (string l in labels) At<UILabel>(go, l);
            return go;
        }

        /// <summary>A skill button (use), its cooldown sprite "CD", its buy button (shown when none are left, over it) and count label.</summary>
        static GameObject SkillButton(GameObject parent, string name, EventDelegate.Callback use, EventDelegate.Callback buy)
        {
            // Btn returns the object it wires, so b is both the button and the parent of the parts
            // below.
            GameObject b = Btn(Obj(name, parent), use);
            GameObject cd = Obj("CD", b, false);
            cd.AddComponent<UISprite>();
            // The cooldown fill runs from full to empty over 5 s and starts inactive.
            TweenFillAmount tf = Tween<TweenFillAmount>(cd, 5f);
            tf.from = 1f;
            tf.to = 0f;
            Btn(Obj("Btn_buy", b, false), buy);
            // The count label is found by the name "Label" later, so it must keep that name.
            Make<UILabel>("Label", b);
            return b;
        }

        /// <summary>
        /// Returns the tween rather than the object; the layer's object is reached through the
        /// tween.
        /// </summary>
        static TweenFillAmount HudLayer(GameObject bar, string name)
        {
            GameObject go = Obj(name, bar);
            go.AddComponent<UISprite>();
            return Tween<TweenFillAmount>(go, 0.3f);
        }

        /// <summary>The revive panel: revive button with its price, close button and the countdown that gives up when it runs out.</summary>
        static GameObject RevivePanel(GameObject popup, FightSceneMainUI ui)
        {
            GameObject panel = Obj("Resurgence", popup, false);
            GameObject box = Obj("GameObject", panel);
            // The box scales up from 0.1 over 0.3 s, and the close button fades in from alpha 0
            // over 0.5 s.
            Tween<TweenScale>(box, 0.3f).from = new Vector3(0.1f, 0.1f, 0.1f);
            Tween<TweenAlpha>(Btn(box, "Btn_Close", ui.ResurgenceCloseBtnClick), 0.5f).from = 0f;
            GameObject cd = Obj("CD", box);
            cd.AddComponent<UISprite>();
            TweenFillAmount count = Tween<TweenFillAmount>(cd, 8f);
            // When the 8 s fill runs out it calls the same handler as Btn_Close, so letting the
            // countdown end acts like closing.
            count.SetOnFinished(ui.ResurgenceCloseBtnClick);
            // The revive button sits inside the countdown sprite and carries a label.
            Make<UILabel>("Label", Btn(cd, "Btn_Resurgence", ui.ResurgenceBtnClick));
            return panel;
        }

        /// <summary>The results panel with its stars, the four flip cards (each its own button), a random flip, continue and again.</summary>
        static GameObject WinPanel(GameObject popup, FightSceneMainUI ui)
        {
            GameObject win = Obj("Winui", popup, false);
            GameObject bg = Obj("BG", win);
            // The background scales up from 0.1 over 0.3 s, and Winui.WinUiShowFinish runs when
            // that tween ends.
            TweenScale ts = Tween<TweenScale>(bg, 0.3f);
            ts.from = new Vector3(0.1f, 0.1f, 0.1f);
            Winui w = win.AddComponent<Winui>();
            Set(w, "TS", ts);
            ts.SetOnFinished(w.WinUiShowFinish);
            GameObject stars = Obj("Xingxing", bg);
            for (int i = 1; i <= 3; i++)
            {
                // This creates inactive stars xingxing1 to xingxing3, each with a 0.25 s scale
                // tween.
                GameObject star = Obj("xingxing" + i, stars, false);
                star.AddComponent<XingXingEffect>();
                Tween<TweenScale>(star, 0.25f);
            }
            w.cards = new GameObject[4];
            // Index i pairs Card(i+1) with CardClick(i+1) and cards[i]; for example, i = 2 gives
            // Card3, CardClick3 and cards[2].
            EventDelegate.Callback[] flips = { w.CardClick1, w.CardClick2, w.CardClick3, w.CardClick4 };
            for (int i = 0; i < 4; i++)
            {
                GameObject slot = Obj("Card" + (i + 1), bg);
                GameObject card = Obj("card", slot);
                // The card turns to 90° about y over 0.3 s, so it ends edge-on. Its award then
                // turns back from 90° over 0.2 s.
                Tween<TweenRotation>(card, 0.3f).to = new Vector3(0, 90, 0);
                Btn(card, flips[i]);
                Obj("Free", card);
                Make<UILabel>("Label", Obj("show", card));
                GameObject award = Obj("Award", slot);
                Tween<TweenRotation>(award, 0.2f).from = new Vector3(0, 90, 0);
                Make<UISprite>("Award", award);
                Make<UILabel>("numLabel", award);
                Make<UISprite>("nameico", award);
                // cards holds each slot's "card" child, not the slot itself.
                w.cards[i] = card;
            }
            Btn(bg, "Btn_Rand", w.RandCardClick);
            Btn(bg, "Btn_Continue", () => ui.BtnContinueClick(win));
            Btn(bg, "Btn_Again", ui.Recover);
            return win;
        }
    }
}
