// MainUI's task panel, daily check-in, online-time rewards and crystal exchange, each button
// joined to its handler.
using System.Collections.Generic;
using UnityEngine;
using static Host.SceneKit;

namespace Host
{
    public static partial class Scenes
    {
        static partial void MainUITasks(GameObject root, List<GameObject> roots)
        {
            GameObject tasks = TaskPanel(root);
            CheckPanelOn(root);
            OnLinetimePanelOn(root);
            ExChangeOn(root);

            // The menu's task button and the header's back button reach the task panel's object.
            foreach (MainUI_MenuBtnClick menu in root.GetComponentsInChildren<MainUI_MenuBtnClick>(true)) Set(menu, "Taskpanel", tasks);
            foreach (MainUI_biaotiBtnClick biaoti in root.GetComponentsInChildren<MainUI_biaotiBtnClick>(true)) Set(biaoti, "TaskPanel", tasks);
        }

        /// <summary>A scale-in tween, off until played.</summary>
        static TweenScale PopTween(TweenScale ts)
        {
            ts.from = new Vector3(0.1f, 0.1f, 0.1f);
            ts.to = Vector3.one;
            ts.duration = 0.3f;
            ts.enabled = false;
            return ts;
        }

        /// <summary>
        /// "TaskPanel" (on) holds MainUI_TaskPanel; its "task" (off) has the tabs (a tap on the plain one
        /// selects it), four task rows with their claim buttons, and the close button.
        /// </summary>
        static GameObject TaskPanel(GameObject root)
        {
            MainUI_TaskPanel panel = Make<MainUI_TaskPanel>("TaskPanel", root);
            GameObject task = Obj("task", panel.gameObject, false);
            Set(panel, "task", task);
            Set(panel, "TS", PopTween(task.AddComponent<TweenScale>()));
            string[] tabs = { "greenhandtask", "DayTask", "achievementTask" };
            EventDelegate.Callback[] selected = { panel.greenhandtaskClickC, panel.DayTaskClickC, panel.achievementTaskClickC };
            EventDelegate.Callback[] select = { panel.greenhandtaskC, panel.DayTaskC, panel.achievementTaskC };
            EventDelegate.Callback[] claims = { panel.AwardgetClick1, panel.AwardgetClick2, panel.AwardgetClick3, panel.AwardgetClick4 };
            for (int i = 0; i < tabs.Length; i++)
            {
                // The selected tab ("...Click") and the plain one, each with its badge.
                GameObject on = Btn(Obj(tabs[i] + "Click", task, i == 0), selected[i]), off = Btn(Obj(tabs[i], task, i != 0), select[i]);
                Make<UILabel>("Label", Obj("title", on, false));
                Make<UILabel>("Label", Obj("title", off, false));
                Set(panel, tabs[i] + "Click", on);
                Set(panel, tabs[i], off);
            }
            UIPanel scroll = Make<UIPanel>("ScrollView", task);
            MaainUI_TaskWrap wrap = Make<MaainUI_TaskWrap>("Grid", scroll.gameObject);
            wrap.panel = scroll;
            wrap.items = new GameObject[4];
            for (int i = 0; i < wrap.items.Length; i++)
            {
                GameObject row = Obj("item" + (i + 1), wrap.gameObject);
                At<UISprite>(row, "taskname/taskname");
                Obj("mask", Path(row, "taskname"), false);
                At<UISprite>(row, "taskcontext");
                foreach (string l in new[] { "Label", "Label1", "Label2", "Label3" }) At<UILabel>(row, "taskcontext/" + l);
                At<UILabel>(row, "progress/TarLabel");
                At<UILabel>(row, "progress/curLabel");
                At<UISprite>(row, "progress/progress/progressSprite");
                At<UISprite>(row, "award/Moneykind");
                At<UILabel>(row, "award/Label");
                Obj("mask", Path(row, "award"), false);
                Btn(row, "Btn_Get", claims[i]).AddComponent<UISprite>();
                At<UISprite>(row, "TaskState");
                wrap.items[i] = row;
                panel.taskitems.Add(row);
            }
            Btn(task, "Btn_close", panel.hide);
            return panel.gameObject;
        }

        /// <summary>"CheckPanel" (off): "BG" with its scale-in, the seven days, the claim and close buttons.</summary>
        static void CheckPanelOn(GameObject root)
        {
            CheckPanel check = Make<CheckPanel>("CheckPanel", root, false);
            GameObject bg = Obj("BG", check.gameObject);
            PopTween(bg.AddComponent<TweenScale>());
            check.days = new GameObject[7];
            for (int i = 0; i < check.days.Length; i++)
            {
                GameObject day = Obj("day" + (i + 1), bg);
                Make<UILabel>("Label", day);
                Make<UISprite>("Moneykind", day);
                Obj("ok", day, false);
                Obj("today", day, false);
                check.days[i] = day;
            }
            check.Btn_Get = Btn(Obj("Btn_Get", bg, false), check.AwardGetClick);
            Btn(bg, "Btn_close", check.closePanel);
        }

        /// <summary>"OnLinetimePanel" (on): the countdown label, and the reward popup (Mask and BG, off) with its wheel and close buttons.</summary>
        static void OnLinetimePanelOn(GameObject root)
        {
            OnLinetimePanel online = Make<OnLinetimePanel>("OnLinetimePanel", root);
            online.timelabel = Make<UILabel>("timelabel", online.gameObject);
            online.Mask = Obj("Mask", online.gameObject, false);
            online.BG = Obj("BG", online.gameObject, false);
            online.ChoujiangBtn = Make<UIButton>("Btn_Choujiang", online.BG);
            online.ChoujiangBtn.gameObject.AddComponent<UISprite>();
            Btn(online.ChoujiangBtn.gameObject, online.GoChoujiangClick);
            Btn(online.BG, "Btn_close", online.hide);
            online.tishi = Obj("tishi", online.gameObject, false);
        }

        /// <summary>
        /// "ExChangePanel" (off): ExChange with its effect, the crystal count, the free button (whose collider
        /// the code turns off once taken), six exchange buttons, the close button and the popup (a tap hides it).
        /// </summary>
        static void ExChangeOn(GameObject root)
        {
            ExChange ex = Make<ExChange>("ExChangePanel", root, false);
            PopTween(ex.gameObject.AddComponent<TweenScale>());
            ex.gameObject.AddComponent<LibaoPanelEffect>();
            Set(ex, "ShuijinHave", Make<UILabel>("ShuijinHave", ex.gameObject));
            UIButton free = Make<UIButton>("Btn_ShuijinGet", ex.gameObject);
            free.gameObject.AddComponent<UISprite>();
            Btn(free.gameObject, ex.GetShuiJinClick);
            Set(ex, "Btn_ShuijinGet", free);
            EventDelegate.Callback[] starts = { ex.StartClick1, ex.StartClick2, ex.StartClick3, ex.StartClick4, ex.StartClick5, ex.StartClick6 };
            UIButton[] btns = new UIButton[6];
            for (int i = 0; i < btns.Length; i++)
            {
                btns[i] = Btn(ex.gameObject, "Btn_Exchange" + (i + 1), starts[i]).GetComponent<UIButton>();
                btns[i].gameObject.AddComponent<UISprite>();
            }
            Set(ex, "Exchangebtns", btns);
            Btn(ex.gameObject, "Btn_close", ex.ClosePanel);
            ex.Tanchan = Make<UIButton>("Tanchuan", ex.gameObject, false);
            ex.Tanchan.gameObject.AddComponent<UISprite>();
            Btn(ex.Tanchan.gameObject, ex.TanchuanHide);
            ex.TA_tanchuan = ex.Tanchan.gameObject.AddComponent<TweenAlpha>();
            ex.TA_tanchuan.duration = 0.3f;
            ex.TA_tanchuan.enabled = false;
        }
    }
}
