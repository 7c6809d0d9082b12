// MainUI's mode select (story, endless, challenge), the stage select with its item row and models, and
// the item and play purchase pop-up.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void MainUIModes(GameObject root, List<GameObject> roots)
        {
            GameObject buy = UseItemBuyOn(root);
            GameObject stages = StageSelectOn(root, buy);
            MainUI_ModelSelect modes = ModeSelectOn(root, buy, stages);

            // The menu's start button opens the mode select; the header's back button closes it (its
            // ClosePanel: the mode select has no close button of its own) and the stage select back to the
            // menu, which the mode select hides when a mode is picked.
            foreach (MainUI_MenuBtnClick menu in root.GetComponentsInChildren<MainUI_MenuBtnClick>(true))
            {
                Set(menu, "ModelSelectPanel", modes.gameObject);
                Set(modes, "menupanel", menu.gameObject);
            }
            foreach (MainUI_biaotiBtnClick biaoti in root.GetComponentsInChildren<MainUI_biaotiBtnClick>(true))
                Set(biaoti, "panel_modelselect", stages);
        }

        /// <summary>A tween on go, off until played.</summary>
        static T ModeTween<T>(GameObject go, float duration) where T : UITweener
        {
            T t = go.AddComponent<T>();
            t.duration = duration;
            t.enabled = false;
            return t;
        }

        /// <summary>
        /// "ModelSelect" (off): three mode cards that slide in from the right and zoom when picked, the
        /// mask that fades in over them, and on the endless and challenge cards the star lock and the plays.
        /// </summary>
        static MainUI_ModelSelect ModeSelectOn(GameObject root, GameObject buy, GameObject stages)
        {
            MainUI_ModelSelect modes = Make<MainUI_ModelSelect>("ModelSelect", root, false);
            GameObject mask = Obj("Mask", modes.gameObject);
            mask.AddComponent<UISprite>().alpha = 0;
            modes.TA_Mask = ModeTween<TweenAlpha>(mask, 0.3f);
            modes.TA_Mask.from = 0;
            GameObject[] cards = new GameObject[3];
            string[] names = { "Story", "Unlimited", "Challenge" };
            for (int i = 0; i < 3; i++)
            {
                cards[i] = Obj(names[i], modes.gameObject);
                cards[i].AddComponent<UISprite>().depth = 9;
                cards[i].transform.localPosition = new Vector3(-300 + 300 * i, 0, 0);
                TweenPosition tp = ModeTween<TweenPosition>(cards[i], 0.5f);
                tp.from = new Vector3(1700 + 300 * i, 0, 0);
                TweenScale ts = ModeTween<TweenScale>(cards[i], 0.3f);
                ts.to = new Vector3(1.2f, 1.2f, 1.2f);
            }
            modes.StoryBtn = cards[0];
            modes.UnlimitedBtn = cards[1];
            modes.ChallengeBtn = cards[2];
            modes.TP_S = cards[0].GetComponent<TweenPosition>();
            modes.TP_U = cards[1].GetComponent<TweenPosition>();
            modes.TP_C = cards[2].GetComponent<TweenPosition>();
            modes.TS_S = cards[0].GetComponent<TweenScale>();
            modes.TS_U = cards[1].GetComponent<TweenScale>();
            modes.TS_C = cards[2].GetComponent<TweenScale>();
            modes.Mask_Unlimited = Path(cards[1], "mask");
            modes.Mask_Challenge = Path(cards[2], "mask");
            modes.UnlimitedCount = Path(cards[1], "count");
            modes.ChallengeCount = Path(cards[2], "count");
            // A card's star lock covers it: its collider takes the tap, as the topmost one does in NGUI.
            foreach (GameObject g in new[] { modes.Mask_Unlimited, modes.Mask_Challenge })
            {
                At<UILabel>(g, "Label");
                g.AddComponent<BoxCollider>();
            }
            foreach (GameObject g in new[] { modes.UnlimitedCount, modes.ChallengeCount })
            {
                At<UILabel>(g, "curnum");
                At<UILabel>(g, "maxnum");
            }
            modes.useitembuy = buy;
            Set(modes, "ModelSelectPanel", stages);
            return modes;
        }

        /// <summary>
        /// "Panel_ModelSelect" (off): 32 stages on 6 pages of 6 with the page dots and arrows, the stage
        /// goal, the endless and challenge best scores, the item row and the equipped models.
        /// </summary>
        static GameObject StageSelectOn(GameObject root, GameObject buy)
        {
            ModelSelectPanel1 panel = Make<ModelSelectPanel1>("Panel_ModelSelect", root, false);
            GameObject go = panel.gameObject;
            panel.StoryGuankaPanel = Obj("StoryGuanka", go);
            panel.GuankaParents = new TweenPosition[6];
            panel.guankas = new Transform[32];
            // A stage is picked by its slot on the page shown.
            EventDelegate.Callback[] slots = { panel.Guanka1Click, panel.Guanka2Click, panel.Guanka3Click, panel.Guanka4Click, panel.Guanka5Click, panel.Guanka6Click };
            panel.dains = new GameObject[6];
            for (int page = 0; page < 6; page++)
            {
                GameObject parent = Obj("page" + (page + 1), panel.StoryGuankaPanel);
                parent.transform.localPosition = new Vector3(548 * page, 0, 0);
                TweenPosition tp = ModeTween<TweenPosition>(parent, 0.3f);
                tp.from = tp.to = parent.transform.localPosition;
                panel.GuankaParents[page] = tp;
                panel.dains[page] = At<UISprite>(go, "dian/dian" + (page + 1)).gameObject;
                panel.dains[page].GetComponent<UISprite>().spriteName = page == 0 ? "xuanzheguankaN_XZ" : "xuanzheguankaN_KX";
                for (int slot = 0; slot < 6 && page * 6 + slot < 32; slot++)
                {
                    GameObject stage = Obj("guanka" + (page * 6 + slot + 1), parent);
                    foreach (string part in new[] { "mask", "newbg", "newico", "xing1", "xing2", "xing3", "lock" }) Obj(part, stage, false);
                    Make<UISprite>("curlevel", stage, false);
                    panel.guankas[page * 6 + slot] = stage.transform;
                    Btn(stage, slots[slot]);
                }
            }
            panel.NextBtn = Btn(go, "NextBtn", panel.NextBtnClick);
            panel.FowardBtn = Btn(go, "FowardBtn", panel.ForwardBtnClick);
            Btn(go, "Btn_StartGame", panel.StartGame);
            panel.describeico = Make<UISprite>("describe", go);
            Make<UISprite>("scoreico", panel.describeico.gameObject);
            panel.wujinmoshi = Obj("wujinmoshi", go, false);
            panel.tiaozhanmoshi = Obj("tiaozhanmoshi", go, false);
            At<UILabel>(panel.wujinmoshi, "Label");
            At<UILabel>(panel.tiaozhanmoshi, "Label");

            ItemBtnClick_MSP itembtns = Make<ItemBtnClick_MSP>("items", go);
            Set(itembtns, "UseItemBuy", buy);
            panel.items = new GameObject[4];
            // Each item of the row is its button: it picks the item and opens the purchase pop-up.
            EventDelegate.Callback[] picks = { itembtns.Item1Click, itembtns.Item2Click, itembtns.Item3Click, itembtns.Item4Click };
            for (int i = 0; i < 4; i++)
            {
                panel.items[i] = Btn(Obj("item" + (i + 1), itembtns.gameObject), picks[i]);
                Obj("Sprite", panel.items[i], false);
                At<UILabel>(panel.items[i], "Sprite/Label");
            }

            // The equipped hero, car and weapon, each a model named by its id, off until shown.
            Modelselecttemp models = Make<Modelselecttemp>("Models", go);
            models.camera = Obj("Camera", models.gameObject);
            models.players = IdModels(models.gameObject, 1);
            models.car = IdModels(models.gameObject, 11);
            models.weapon = IdModels(models.gameObject, 21);
            return go;
        }

        /// <summary>Five inactive objects named first .. first+4.</summary>
        static GameObject[] IdModels(GameObject parent, int first)
        {
            GameObject[] set = new GameObject[5];
            for (int i = 0; i < 5; i++) set[i] = Obj((first + i).ToString(), parent, false);
            return set;
        }

        /// <summary>
        /// "UseItemBuy" (off): the purchase pop-up, its "BG" scaling in, the count and the price, with its
        /// close, buy and count up and down buttons.
        /// </summary>
        static GameObject UseItemBuyOn(GameObject root)
        {
            UseItemBuyTanchuan buy = Make<UseItemBuyTanchuan>("UseItemBuy", root, false);
            GameObject bg = Obj("BG", buy.gameObject);
            TweenScale ts = ModeTween<TweenScale>(bg, 0.3f);
            ts.from = new Vector3(0.1f, 0.1f, 0.1f);
            Set(buy, "ts", ts);
            buy.numlabel = Make<UILabel>("num", bg);
            buy.moneyneedlabel = Make<UILabel>("moneyneed", bg);
            buy.moneytype = Make<UISprite>("moneytype", bg);
            buy.itemico = Make<UISprite>("itemico", bg);
            buy.itemdescribe = Make<UISprite>("itemdescribe", bg);
            Btn(bg, "Btn_close", buy.CloseBtnClick);
            Btn(bg, "Btn_buy", buy.BuyBtnClick);
            Btn(bg, "Btn_add", buy.AddBtnClick);
            Btn(bg, "Btn_reduce", buy.ReduceBtnClick);
            return buy.gameObject;
        }
    }
}
