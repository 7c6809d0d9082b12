// MainUI's networked panels: the prize wheel (Turntable with its prize tip and phone-number panel), the
// gift-code panel (ExchangeCode, opened by its menu button) and the complaint panel (tousupanel, opened
// by the menu's button that TousuShow shows), each with its own NetIO pointed at the game server stand-in,
// and each button joined to its handler.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void MainUINet(GameObject root, List<GameObject> roots)
        {
            // The wheel, off until Show: it spins on "zhuanpan" while "zhizhen" wobbles.
            Turntable wheel = Make<Turntable>("Turntable", root, false);
            GameObject w = wheel.gameObject;
            TweenScale scale = w.AddComponent<TweenScale>();
            scale.from = new Vector3(0.1f, 0.1f, 0.1f);
            scale.duration = 0.2f;
            scale.enabled = false;
            LibaoPanelEffect effect = w.AddComponent<LibaoPanelEffect>();
            Set(effect, "TS", scale);
            Set(wheel, "effect", effect);
            wheel.TR_turntable = Make<TweenRotation>("zhuanpan", w);
            wheel.TR_turntable.duration = 4f;
            wheel.TR_turntable.enabled = false;
            wheel.TR_pointer = Make<TweenRotation>("zhizhen", w);
            wheel.TR_pointer.to = new Vector3(0, 0, 15);
            wheel.TR_pointer.style = UITweener.Style.PingPong;
            wheel.TR_pointer.enabled = false;
            wheel.tishi = Obj("tishi", w);
            Set(wheel, "ChouJiang", Btn(w, "Btn_ChouJiang", wheel.ChouJiangClick).GetComponent<UIButton>());
            Btn(w, "Btn_close", wheel.ClosePanel);
            Set(wheel, "netio", NetIOOn(w));
            // The prize tip fades in with the prize's sprite; a tap on it closes it.
            TweenAlpha ta = Make<TweenAlpha>("AwardTip", w, false);
            ta.gameObject.AddComponent<UISprite>();
            ta.from = 0f;
            ta.duration = 0.3f;
            ta.enabled = false;
            Set(wheel, "TA", ta);
            Set(wheel, "AwardSprite", Btn(ta.gameObject, "AwardSprite", wheel.TAClose).GetComponent<UIButton>());
            // A phone-credit prize asks for the phone number, sent by its confirm button.
            GameObject award = Obj("AwardPanel", w, false);
            Set(wheel, "awardpanel", award);
            Set(wheel, "input", Make<UIInput>("Input", award));
            Set(wheel, "errorlabel", Make<UILabel>("ErrorLabel", award, false));
            Btn(award, "Btn_OK", wheel.awardpanelclose);

            // Gift codes: the panel, off until its menu button opens it; the code is typed into its input.
            ExchangeCode code = Make<ExchangeCode>("ExchangeCode", root, false);
            code.resultlabel = Make<UILabel>("ResultLabel", code.gameObject);
            code.input = Make<UIInput>("Input", code.gameObject);
            code.tishi = Obj("tishi", code.gameObject, false);
            code.netio = NetIOOn(code.gameObject);
            Btn(code.gameObject, "Btn_send", code.sendclick);
            Btn(code.gameObject, "Btn_close", code.Hide);
            GameObject menu = Path(root, "Panel_Menu");
            Btn(menu, "Btn_ExchangeCode", code.Show);

            // Complaints: the panel stops time while it is open; TousuShow shows its button when the
            // activity offers customer service.
            tousupanel tousu = TousuPanel(root);
            TousuShow show = Make<TousuShow>("TousuShow", menu);
            show.btn = Btn(show.gameObject, "Btn_tousu", tousu.tousuClick);
        }

        /// <summary>
        /// The complaint panel, off until opened, with its inputs, hints and a NetIO pointed at the server;
        /// its buttons (customer service by QQ or phone, send, close) joined, and each hint closed by a tap.
        /// </summary>
        static tousupanel TousuPanel(GameObject root)
        {
            tousupanel tousu = Make<tousupanel>("tousupanel", root, false);
            GameObject t = tousu.gameObject;
            tousu.content = Make<UIInput>("Content", t);
            tousu.phone = Make<UIInput>("Phone", t);
            tousu.tishi1 = Obj("tishi1", t, false);
            tousu.tishilabel = Make<UILabel>("Label", tousu.tishi1);
            tousu.tishi2 = Obj("tishi2", t, false);
            Btn(tousu.tishi1, tousu.tishihide1);
            Btn(tousu.tishi2, tousu.tishihide2);
            Btn(t, "Btn_QQ", tousu.QQClick);
            Btn(t, "Btn_Phone", tousu.PhoneClick);
            Btn(t, "Btn_TiJiao", tousu.TiJiaoClick);
            Btn(t, "Btn_close", tousu.Hide);
            tousu.ISTimeScacle = true;
            tousu.netio = NetIOOn(t);
            return tousu;
        }
    }
}
