// MainUI's shop part: the shop panel with its three tabs and buy buttons, the gift packs (LiBaoCenter and
// LiBaoPanel, with pack 22, the monthly pass, and pack 23 after it), the menu's gift-pack button and marks.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void MainUIShop(GameObject root, List<GameObject> roots)
        {
            // The shop, off until ShopPanel.Show; it scales up on opening and down on Close.
            ShopPanel shop = Make<ShopPanel>("ShopPanel", root, false);
            shop.TS = shop.gameObject.AddComponent<TweenScale>();
            shop.TS.from = new Vector3(0.1f, 0.1f, 0.1f);
            shop.TS.duration = 0.3f;
            shop.TS.enabled = false;
            // Tab buttons: their sprite names end in the state digit the tabs switch (1 normal, 2 selected).
            shop.zuanshi = ShopTab(shop.gameObject, "Btn_zuanshi", shop.ZuanShiClick);
            shop.canbaoge = ShopTab(shop.gameObject, "Btn_canbaoge", shop.CanbaogeClick);
            shop.xianshibuy = ShopTab(shop.gameObject, "Btn_xianshi", shop.xianshiBuyClick);
            Btn(shop.gameObject, "Btn_close", shop.Close);
            // Tab pages: item1 diamonds (packs 8, 9, 20), item2 treasure (12, 13, 14), item3 the one-time
            // bundles 1-3 as libao4-6, each with its buy button and its bought label.
            ShopButton shopbuttons = shop.gameObject.AddComponent<ShopButton>();
            List<UIButton> buys = new List<UIButton>();
            List<UISprite> prices = new List<UISprite>();
            shop.item1 = Obj("item1", shop.gameObject);
            shop.item2 = Obj("item2", shop.gameObject, false);
            shop.item3 = Obj("item3", shop.gameObject, false);
            EventDelegate.Callback[] zuanshibuys = { shop.Zuanshi1Buy, shop.Zuanshi2buy, shop.Zuanshi3Buy };
            EventDelegate.Callback[] canbaogebuys = { shop.Canbaoge1Buy, shop.Canbaoge2Buy, shop.Canboage3Buy };
            EventDelegate.Callback[] xianshibuys = { shop.Xianshi1Buy, shop.Xianshi2Buy, shop.Xianshi3Buy };
            for (int i = 1; i <= 3; i++)
            {
                buys.Add(Btn(shop.item1, "libao" + i + "/Btn_buy", zuanshibuys[i - 1]).GetComponent<UIButton>());
                prices.Add(At<UISprite>(shop.item1, "libao" + i + "/zifei"));
                buys.Add(Btn(shop.item2, "libao" + i + "/Btn_buy", canbaogebuys[i - 1]).GetComponent<UIButton>());
                prices.Add(At<UISprite>(shop.item2, "libao" + i + "/zifei"));
                buys.Add(Btn(shop.item3, "libao" + (i + 3) + "/Btn_buy", xianshibuys[i - 1]).GetComponent<UIButton>());
                prices.Add(At<UISprite>(shop.item3, "libao" + (i + 3) + "/zifei"));
                At<UILabel>(shop.item3, "libao" + (i + 3) + "/buyedLabel").gameObject.SetActive(false);
            }
            shopbuttons.button = buys.ToArray();
            shopbuttons.zifei = prices.ToArray();

            // The menu's gift-pack button, which opens the shop (its art set by MainButton), and the
            // limited-time and lucky marks.
            GameObject menu = Path(root, "Panel_Menu");
            MainButton mb = Make<MainButton>("Btn_libao", menu);
            mb.button = Btn(mb.gameObject, menu.GetComponent<MainUI_MenuBtnClick>().ShopClick).GetComponent<UIButton>();
            mb.gameObject.AddComponent<UISprite>();
            LiBao marks = Make<LiBao>("LiBaoMarks", root);
            marks.xianshi = Make<UISprite>("xianshi", marks.gameObject);
            marks.xingyun = Make<UISprite>("xingyun", marks.gameObject);

            LiBaoCenter center = LiBao(root);
            center.shoppanel = shop;
        }

        /// <summary>A shop tab button joined to its handler.</summary>
        static UIButton ShopTab(GameObject parent, string name, EventDelegate.Callback handler)
        {
            UIButton b = Btn(parent, name, handler).GetComponent<UIButton>();
            b.gameObject.AddComponent<UISprite>().spriteName = name + "1";
            return b;
        }
    }
}
