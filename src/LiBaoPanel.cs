/*
 * Drives a set of purchase panels. ShowLiBao opens a shared backdrop plus one of 23 numbered
 * panels, choosing the libaoN set or the parallel libaoN_1 set by whether Player's sdk_istime
 * equals "true". The buy buttons store an order code and pass it to the current Android activity's
 * "order" method, either at once or after sdk_yieldTime seconds; the canbuy flag blocks a second
 * order until BuyFail, Hide or a reopen resets it. Get applies the rewards for a type through
 * LiBaoCenter, reports a pay amount to analytics and, for types 1 to 15, closes the panel through
 * Hide. Hide resets the flags and has the open panel's LibaoPanelEffect close with hidelibao as
 * its callback, which deactivates the panel and fires LiBaoCenter's one-shot voiddel and booldel
 * delegates. The flags CanShow, canbuy and buysucess are shared by all of these paths, so the
 * order of calls matters.
 */
using UnityEngine;

public class LiBaoPanel : MonoBehaviour
{
    /// <summary>
    /// Scene references assigned in the Inspector. libaoBg is the backdrop used by every panel.
    /// libao1..libao23 and libao1_1..libao23_1 are two parallel sets, and the same number in each
    /// set serves the same type in ShowLiBao. Every panel object must carry a LibaoPanelEffect
    /// component, because ShowLiBao, Hide, libao15show and libao16show call it through GetComponent
    /// without a null check, and a missing component gives a NullReferenceException.
    /// </summary>
    public UnityEngine.GameObject libaoBg, libao1, libao2, libao3, libao4, libao5,
    libao6, libao7, libao8, libao9, libao10, libao11, libao12, libao13, libao14,
    libao15, libao16, libao17, libao18, libao19, libao20, libao21, libao22, libao23,
    libao1_1, libao2_1, libao3_1, libao4_1, libao5_1, libao6_1, libao7_1, libao8_1, libao9_1, libao10_1, libao11_1,
    libao12_1, libao13_1, libao14_1, libao15_1, libao16_1, libao17_1, libao18_1, libao19_1, libao20_1, libao21_1, libao22_1, libao23_1;
    /// <summary>
    /// Order code written by each libaoNBuy method and read by SetBuy. When SetBuy is delayed with
    /// Invoke, the value sent is whatever this field holds when the delay ends. Because canbuy is
    /// false in the meantime, the other buy methods cannot overwrite it unless something resets
    /// canbuy first.
    /// </summary>
    string sdk_name;
    /// <summary>
    /// Marks that Get granted a purchase during the current panel session. ShowLiBao clears it.
    /// Hide reads it to pick its sound, and hidelibao passes it to LiBaoCenter's booldel delegate,
    /// so it must be set before either of them runs.
    /// </summary>
    bool buysucess;
    /// <summary>
    /// Gate for ShowLiBao. Opening a panel sets it false, so later calls do nothing until Hide,
    /// libao15show, libao16show or an unknown type in ShowLiBao sets it true again.
    /// </summary>
    bool CanShow = true;
    /// <summary>
    /// Gate for the buy methods. It is set false when an order starts and set true by ShowLiBao,
    /// Hide, BuyFail, libao15show and libao16show.
    /// </summary>
    bool canbuy = true;

    #region 显示/设置/关闭礼包面板
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="type"></param>
    public void ShowLiBao(int type)
    {

        // While a panel is already up, CanShow is false and the request is ignored, with no sound
        // and no state change.
        if (CanShow)
        {
            // Starts a fresh session. buysucess is cleared so that a Hide without a purchase plays
            // the plain click sound, and canbuy is re-armed so the new panel's buy button works.
            buysucess = false;
            CanShow = false;
            canbuy = true;
            libaoBg.SetActive(true);
            // sdk_istime is compared as a string. Any value other than exactly "true", including
            // null, selects the libaoN set; "true" selects the libaoN_1 set. Hide and hidelibao
            // make the same test, so this value must not change while a panel is open, or the
            // close path will look in the other set.
            if (Player.GetInstance().sdk_istime != "true")
            {
                // Each case activates the panel first and then starts its opening effect.
                // EffectStart is called on an object that is already active. For example, type 3
                // activates libao3 and calls EffectStart on its LibaoPanelEffect.
                switch (type)
                {
                    case 1:
                        libao1.SetActive(true);
                        libao1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 2:
                        libao2.SetActive(true);
                        libao2.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 3:
                        libao3.SetActive(true);
                        libao3.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 4:
                        libao4.SetActive(true);
                        libao4.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 5:
                        libao5.SetActive(true);
                        libao5.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 6:
                        libao6.SetActive(true);
                        libao6.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 7:
                        libao7.SetActive(true);
                        libao7.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 8:
                        libao8.SetActive(true);
                        libao8.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 9:
                        libao9.SetActive(true);
                        libao9.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 10:
                        libao10.SetActive(true);
                        libao10.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 11:
                        libao11.SetActive(true);
                        libao11.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 12:
                        libao12.SetActive(true);
                        libao12.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 13:
                        libao13.SetActive(true);
                        libao13.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 14:
                        libao14.SetActive(true);
                        libao14.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 15:
                        libao15.SetActive(true);
                        libao15.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 16:
                        libao16.SetActive(true);
                        libao16.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 17:
                        libao17.SetActive(true);
                        libao17.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 18:
                        libao18.SetActive(true);
                        libao18.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 19:
                        libao19.SetActive(true);
                        libao19.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 20:
                        libao20.SetActive(true);
                        libao20.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 21:
                        libao21.SetActive(true);
                        libao21.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 22:
                        libao22.SetActive(true);
                        libao22.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 23:
                        libao23.SetActive(true);
                        libao23.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    // An unknown type (0, 24, a negative number and so on) activates no panel.
                    // CanShow and canbuy are restored so that a later call with a valid type can
                    // still open.
                    default:
                        CanShow = true;
                        canbuy = true;
                        break;
                }
            }
            else
            {
                // Same mapping as above, applied to the libaoN_1 set. For example, type 23 opens
                // libao23_1.
                switch (type)
                {
                    case 1:
                        libao1_1.SetActive(true);
                        libao1_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 2:
                        libao2_1.SetActive(true);
                        libao2_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 3:
                        libao3_1.SetActive(true);
                        libao3_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 4:
                        libao4_1.SetActive(true);
                        libao4_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 5:
                        libao5_1.SetActive(true);
                        libao5_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 6:
                        libao6_1.SetActive(true);
                        libao6_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 7:
                        libao7_1.SetActive(true);
                        libao7_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 8:
                        libao8_1.SetActive(true);
                        libao8_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 9:
                        libao9_1.SetActive(true);
                        libao9_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 10:
                        libao10_1.SetActive(true);
                        libao10_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 11:
                        libao11_1.SetActive(true);
                        libao11_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 12:
                        libao12_1.SetActive(true);
                        libao12_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 13:
                        libao13_1.SetActive(true);
                        libao13_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 14:
                        libao14_1.SetActive(true);
                        libao14_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 15:
                        libao15_1.SetActive(true);
                        libao15_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 16:
                        libao16_1.SetActive(true);
                        libao16_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 17:
                        libao17_1.SetActive(true);
                        libao17_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 18:
                        libao18_1.SetActive(true);
                        libao18_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 19:
                        libao19_1.SetActive(true);
                        libao19_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 20:
                        libao20_1.SetActive(true);
                        libao20_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 21:
                        libao21_1.SetActive(true);
                        libao21_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 22:
                        libao22_1.SetActive(true);
                        libao22_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    case 23:
                        libao23_1.SetActive(true);
                        libao23_1.GetComponent<LibaoPanelEffect>().EffectStart();
                        break;
                    default:
                        CanShow = true;
                        canbuy = true;
                        break;
                }
            }
            // The click sound plays for every call that passes the CanShow gate, including one
            // with an unknown type.
            Player.GetInstance().AudioPlay("dianjianniu");
        }
    }
    /// <summary>
    /// 设置金币
    /// </summary>
    /// <param name="num">礼包中金币数量</param>
    public void SetGold(string num)
    {
        // int.Parse throws FormatException for text that is not an integer, ArgumentNullException
        // for null and OverflowException outside the int range. Nothing is caught here, so bad
        // input stops before GoldAdd is reached. "1000" becomes 1000.
        int num_ = int.Parse(num);
        LiBaoCenter.Getinstance.GoldAdd(num_);
    }
    /// <summary>
    /// 设置钻石
    /// </summary>
    /// <param name="num">礼包中钻石数量</param>
    public void SetZuan(string num)
    {
        // Same parsing rules as SetGold. The parsed count goes to ZuanshiAdd, for example "60"
        // becomes ZuanshiAdd(60).
        int num_ = int.Parse(num);
        LiBaoCenter.Getinstance.ZuanshiAdd(num_);
    }
    /// <summary>
    /// 设置道具
    /// </summary>
    /// <param name="id">道具ID</param>
    /// <param name="num">礼包中道具数量</param>
    public void SetItem(int id, string num)
    {
        // Only the count is parsed from text; the item id arrives as an int. For example,
        // SetItem(3, "2") calls ItemAdd(3, 2).
        int num_ = int.Parse(num);
        LiBaoCenter.Getinstance.ItemAdd(id, num_);
    }
    /// <summary>
    /// 获得
    /// </summary>
    /// <param name="type">类型</param>
    public void Get(int type)
    {
        // s starts empty so that, if nothing else assigns it, the empty-string branch of the pay
        // report below still applies.
        string s = string.Empty;
        // Gets the current Android activity from UnityPlayer and calls its getType method for a
        // code that selects the pay source further down. Both using blocks dispose the Java
        // wrappers once the string has been read.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                s = jo.Call<string>("getType");
            }
        }

        // a is the amount passed to the pay report at the end. It stays 0 for a type with no
        // matching case, and that 0 is still reported if s matches one of the codes.
        double a = 0;
        // Each case sets buysucess to true before calling Hide, because Hide chooses its sound
        // from that flag and hidelibao forwards it to booldel. The default case grants nothing and
        // leaves the panel open.
        switch (type)
        {
            // Type 1 grants 10 to ZuanshiAdd and 1000 to GoldAdd, records LibaoBuy(1) on Player,
            // closes the panel, then asks LiBaoCenter for ShowShoppanel(3). Hide runs before
            // ShowShoppanel, so the backdrop is already down when that call is made.
            case 1:
                buysucess = true;
                Umeng.Analytics.Event("001");
                a = 0.01;
                LiBaoCenter.Getinstance.ZuanshiAdd(10);
                LiBaoCenter.Getinstance.GoldAdd(1000);
                Player.GetInstance().LibaoBuy(1);
                Hide();
                LiBaoCenter.Getinstance.ShowShoppanel(3);
                break;
            // Worked example: Get(2) with getType returning "2" calls ZuanshiAdd(10),
            // GoldAdd(10000), ItemAdd(3, 1), ItemAdd(4, 1) and LibaoBuy(2). It then runs Hide and
            // ShowShoppanel(3), and finally reports Pay(0.1) with the PaySource chosen for code
            // "2".
            case 2:
                buysucess = true;
                Umeng.Analytics.Event("002");
                a = 0.1;
                LiBaoCenter.Getinstance.ZuanshiAdd(10);
                LiBaoCenter.Getinstance.GoldAdd(10000);
                LiBaoCenter.Getinstance.ItemAdd(3, 1);
                LiBaoCenter.Getinstance.ItemAdd(4, 1);
                Player.GetInstance().LibaoBuy(2);
                Hide();
                LiBaoCenter.Getinstance.ShowShoppanel(3);
                break;
            // Same shape as type 2 with larger amounts: 60, 30000, and two of items 3 and 4,
            // reported as 6.
            case 3:
                buysucess = true;
                a = 6;
                Umeng.Analytics.Event("003");
                LiBaoCenter.Getinstance.ZuanshiAdd(60);
                LiBaoCenter.Getinstance.GoldAdd(30000);
                LiBaoCenter.Getinstance.ItemAdd(3, 2);
                LiBaoCenter.Getinstance.ItemAdd(4, 2);
                Player.GetInstance().LibaoBuy(3);
                Hide();
                LiBaoCenter.Getinstance.ShowShoppanel(3);
                break;
            // Types 4 to 6 differ only in the reported amount and the event name; each calls the
            // parameterless EquipUnlock on LiBaoCenter.
            case 4:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("004");
                LiBaoCenter.Getinstance.EquipUnlock();
                Hide();
                break;
            case 5:
                buysucess = true;
                a = 15;
                Umeng.Analytics.Event("005");
                LiBaoCenter.Getinstance.EquipUnlock();
                Hide();
                break;
            case 6:
                buysucess = true;
                a = 20;
                Umeng.Analytics.Event("006");
                LiBaoCenter.Getinstance.EquipUnlock();
                Hide();
                break;
            case 7:
                buysucess = true;
                // Type 7 calls the overload of EquipUnlock that takes an int and passes 6.
                LiBaoCenter.Getinstance.EquipUnlock(6);
                a = 30;
                Umeng.Analytics.Event("007");
                Hide();
                break;
            // Types 8 to 10 only call ZuanshiAdd, with 60, 120 and 400, and do not reopen any
            // other panel after Hide.
            case 8:
                buysucess = true;
                a = 6;
                Umeng.Analytics.Event("008");
                LiBaoCenter.Getinstance.ZuanshiAdd(60);
                Hide();
                break;
            case 9:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("009");
                LiBaoCenter.Getinstance.ZuanshiAdd(120);
                Hide();
                break;
            case 10:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("010");
                LiBaoCenter.Getinstance.ZuanshiAdd(400);
                Hide();
                break;
            // Type 11 calls UpMax on LiBaoCenter and grants no currency.
            case 11:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("011");
                LiBaoCenter.Getinstance.UpMax();
                Hide();
                break;
            // Types 12 to 14 pair a ZuanshiAdd and a GoldAdd with item grants: type 12 gives item
            // 3 ×10, type 13 gives item 4 ×20, and type 14 gives both items ×20.
            case 12:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("012");
                LiBaoCenter.Getinstance.ZuanshiAdd(38);
                LiBaoCenter.Getinstance.GoldAdd(38888);
                LiBaoCenter.Getinstance.ItemAdd(3, 10);
                Hide();
                break;
            case 13:
                buysucess = true;
                a = 20;
                Umeng.Analytics.Event("013");
                LiBaoCenter.Getinstance.ZuanshiAdd(88);
                LiBaoCenter.Getinstance.GoldAdd(88888);
                LiBaoCenter.Getinstance.ItemAdd(4, 20);
                Hide();
                break;
            case 14:
                buysucess = true;
                a = 30;
                Umeng.Analytics.Event("014");
                LiBaoCenter.Getinstance.ZuanshiAdd(128);
                LiBaoCenter.Getinstance.GoldAdd(188888);
                LiBaoCenter.Getinstance.ItemAdd(3, 20);
                LiBaoCenter.Getinstance.ItemAdd(4, 20);
                Hide();
                break;
            // Type 15 grants currency and items, closes the current panel, opens panel 23 and then
            // calls the two Player baoyue methods. The steps run in exactly this order.
            case 15:
                buysucess = true;
                a = 10;
                Umeng.Analytics.Event("015");
                LiBaoCenter.Getinstance.ZuanshiAdd(128);
                LiBaoCenter.Getinstance.GoldAdd(128888);
                LiBaoCenter.Getinstance.ItemAdd(3, 10);
                LiBaoCenter.Getinstance.ItemAdd(4, 10);
                Hide();
                // Hide has just set CanShow back to true, which is what lets this ShowLiBao call
                // pass its gate. If the order were reversed, the call would be ignored.
                ShowLiBao(23);
                // ShowLiBao(23) resets buysucess to false. Setting it again here means any later
                // read, such as Hide's sound choice or the argument hidelibao passes to booldel,
                // sees the purchase as successful.
                buysucess = true;
                Player.GetInstance().baoyuebuy(true);
                Player.GetInstance().baoyueawardget();
                break;
            default:
                break;
        }

        // Maps the code from getType onto a PaySource member: "1", "2" and "3" each pick their own
        // member. Any code other than "1" to "4" or empty, including null, skips the pay report
        // entirely.
        if (s == "1")
        {
            Umeng.GA.Pay(a, Umeng.GA.PaySource.移动, 0);
        }
        else if (s == "2")
        {
            Umeng.GA.Pay(a, Umeng.GA.PaySource.联通, 0);
        }
        else if (s == "3")
        {
            Umeng.GA.Pay(a, Umeng.GA.PaySource.电信, 0);
        }
        else if (s == "4" || s == string.Empty)
        {
            // "4" and the empty string share one PaySource member, so a blank result from getType
            // is still reported.
            Umeng.GA.Pay(a, Umeng.GA.PaySource.不知道, 0);
        }
    }
    /// <summary>
    /// 隐藏礼包面板
    /// </summary>
    public void Hide()
    {
        // buysucess is true only after Get has run in this session, so a plain close plays the
        // click sound and a completed purchase plays the other clip.
        if (buysucess == false)
        {
            Player.GetInstance().AudioPlay("dianjianniu");
        }
        else
        {
            Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
        }
        // The flags are reset at once, before the close effect finishes, so ShowLiBao can accept a
        // new request straight away. This is what Get's type 15 path relies on.
        CanShow = true;
        canbuy = true;
        // The backdrop is hidden immediately. The panel itself is hidden later by hidelibao,
        // through the Close callback.
        libaoBg.SetActive(false);
        // Scans the set picked by sdk_istime in ascending order and closes only the first active
        // panel it finds. If two panels were active, the higher-numbered one would stay up. If
        // none is active, Close is never called, so hidelibao and LiBaoCenter's delegates are not
        // reached from this call.
        if (Player.GetInstance().sdk_istime != "true")
        {
            if (libao1.activeInHierarchy)
            {
                libao1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao2.activeInHierarchy)
            {
                libao2.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao3.activeInHierarchy)
            {
                libao3.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao4.activeInHierarchy)
            {
                libao4.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao5.activeInHierarchy)
            {
                libao5.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao6.activeInHierarchy)
            {
                libao6.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao7.activeInHierarchy)
            {
                libao7.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao8.activeInHierarchy)
            {
                libao8.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao9.activeInHierarchy)
            {
                libao9.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao10.activeInHierarchy)
            {
                libao10.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao11.activeInHierarchy)
            {
                libao11.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao12.activeInHierarchy)
            {
                libao12.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao13.activeInHierarchy)
            {
                libao13.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao14.activeInHierarchy)
            {
                libao14.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao15.activeInHierarchy)
            {
                libao15.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao16.activeInHierarchy)
            {
                libao16.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao17.activeInHierarchy)
            {
                libao17.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao18.activeInHierarchy)
            {
                libao18.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao19.activeInHierarchy)
            {
                libao19.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao20.activeInHierarchy)
            {
                libao20.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao21.activeInHierarchy)
            {
                libao21.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao22.activeInHierarchy)
            {
                libao22.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao23.activeInHierarchy)
            {
                libao23.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
        }
        else
        {
            // Same scan over the libaoN_1 set. As in ShowLiBao, the set is chosen by the current
            // sdk_istime value.
            if (libao1_1.activeInHierarchy)
            {
                libao1_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao2_1.activeInHierarchy)
            {
                libao2_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao3_1.activeInHierarchy)
            {
                libao3_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao4_1.activeInHierarchy)
            {
                libao4_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao5_1.activeInHierarchy)
            {
                libao5_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao6_1.activeInHierarchy)
            {
                libao6_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao7_1.activeInHierarchy)
            {
                libao7_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao8_1.activeInHierarchy)
            {
                libao8_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao9_1.activeInHierarchy)
            {
                libao9_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao10_1.activeInHierarchy)
            {
                libao10_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao11_1.activeInHierarchy)
            {
                libao11_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao12_1.activeInHierarchy)
            {
                libao12_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao13_1.activeInHierarchy)
            {
                libao13_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao14_1.activeInHierarchy)
            {
                libao14_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao15_1.activeInHierarchy)
            {
                libao15_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao16_1.activeInHierarchy)
            {
                libao16_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao17_1.activeInHierarchy)
            {
                libao17_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao18_1.activeInHierarchy)
            {
                libao18_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao19_1.activeInHierarchy)
            {
                libao19_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao20_1.activeInHierarchy)
            {
                libao20_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao21_1.activeInHierarchy)
            {
                libao21_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }

            else if (libao22_1.activeInHierarchy)
            {
                libao22_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
            else if (libao23_1.activeInHierarchy)
            {
                libao23_1.GetComponent<LibaoPanelEffect>().Close(hidelibao);
            }
        }
    }
    /// <summary>
    /// 隐藏礼包面板2
    /// </summary>
    public void hidelibao()
    {
        // Close callback for Hide. It deactivates the first active panel in the current set
        // through NGUITools.SetActive, then runs LiBaoCenter's pending delegates. The scan order
        // matches Hide's, so it normally hides the panel that Hide closed.
        if (Player.GetInstance().sdk_istime != "true")
        {
            // Uses NGUITools.SetActive rather than GameObject.SetActive, so NGUI's own activation
            // handling applies to the panel and its children.
            if (libao1.activeInHierarchy)
            {
                NGUITools.SetActive(libao1, false);
            }
            else if (libao2.activeInHierarchy)
            {
                NGUITools.SetActive(libao2, false);
            }
            else if (libao3.activeInHierarchy)
            {
                NGUITools.SetActive(libao3, false);
            }
            else if (libao4.activeInHierarchy)
            {
                NGUITools.SetActive(libao4, false);
            }
            else if (libao5.activeInHierarchy)
            {
                NGUITools.SetActive(libao5, false);
            }
            else if (libao6.activeInHierarchy)
            {
                NGUITools.SetActive(libao6, false);
            }
            else if (libao7.activeInHierarchy)
            {
                NGUITools.SetActive(libao7, false);
            }
            else if (libao8.activeInHierarchy)
            {
                NGUITools.SetActive(libao8, false);
            }
            else if (libao9.activeInHierarchy)
            {
                NGUITools.SetActive(libao9, false);
            }
            else if (libao10.activeInHierarchy)
            {
                NGUITools.SetActive(libao10, false);
            }
            else if (libao11.activeInHierarchy)
            {
                NGUITools.SetActive(libao11, false);
            }
            else if (libao12.activeInHierarchy)
            {
                NGUITools.SetActive(libao12, false);
            }
            else if (libao13.activeInHierarchy)
            {
                NGUITools.SetActive(libao13, false);
            }
            else if (libao14.activeInHierarchy)
            {
                NGUITools.SetActive(libao14, false);
            }
            else if (libao15.activeInHierarchy)
            {
                NGUITools.SetActive(libao15, false);
            }
            else if (libao16.activeInHierarchy)
            {
                NGUITools.SetActive(libao16, false);
            }
            else if (libao17.activeInHierarchy)
            {
                NGUITools.SetActive(libao17, false);
            }
            else if (libao18.activeInHierarchy)
            {
                NGUITools.SetActive(libao18, false);
            }
            else if (libao19.activeInHierarchy)
            {
                NGUITools.SetActive(libao19, false);
            }
            else if (libao20.activeInHierarchy)
            {
                NGUITools.SetActive(libao20, false);
            }
            else if (libao21.activeInHierarchy)
            {
                NGUITools.SetActive(libao21, false);
            }
            else if (libao22.activeInHierarchy)
            {
                NGUITools.SetActive(libao22, false);
            }
            else if (libao23.activeInHierarchy)
            {
                NGUITools.SetActive(libao23, false);
            }


        }
        else
        {
            // Same deactivation for the libaoN_1 set.
            if (libao1_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao1_1, false);
            }
            else if (libao2_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao2_1, false);
            }
            else if (libao3_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao3_1, false);
            }
            else if (libao4_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao4_1, false);
            }
            else if (libao5_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao5_1, false);
            }
            else if (libao6_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao6_1, false);
            }
            else if (libao7_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao7_1, false);
            }
            else if (libao8_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao8_1, false);
            }
            else if (libao9_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao9_1, false);
            }
            else if (libao10_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao10_1, false);
            }
            else if (libao11_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao11_1, false);
            }
            else if (libao12_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao12_1, false);
            }
            else if (libao13_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao13_1, false);
            }
            else if (libao14_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao14_1, false);
            }
            else if (libao15_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao15_1, false);
            }
            else if (libao16_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao16_1, false);
            }
            else if (libao17_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao17_1, false);
            }
            else if (libao18_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao18_1, false);
            }
            else if (libao19_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao19_1, false);
            }
            else if (libao20_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao20_1, false);
            }
            else if (libao21_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao21_1, false);
            }
            else if (libao22_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao22_1, false);
            }
            else if (libao23_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao23_1, false);
            }
        }
        // voiddel runs before booldel, and each is checked for null first, so either may be unset.
        if (LiBaoCenter.Getinstance.voiddel != null)
        {
            LiBaoCenter.Getinstance.voiddel();
            // Each delegate is cleared after it runs, so it fires for one close only. A caller
            // must register again before the next panel if it wants another notification.
            LiBaoCenter.Getinstance.voiddel = null;
        }
        if (LiBaoCenter.Getinstance.booldel != null)
        {
            // booldel receives buysucess as it is when this callback runs. That value is true
            // after a Get call in this session and false after a plain close.
            LiBaoCenter.Getinstance.booldel(buysucess);
            LiBaoCenter.Getinstance.booldel = null;
        }
    }
    #endregion

    #region 购买礼包
    /// <summary>
    /// Buy button handler for order code 001. The canbuy gate makes repeated taps start only one
    /// order, and the flag stays false until BuyFail, Hide, ShowLiBao, libao15show or libao16show
    /// sets it back. The methods below follow the same pattern with their own code.
    /// </summary>
    public void libao1Buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao1Buy");
            // canbuy is cleared before the order is sent, so a second tap during the delay or the
            // SDK call is ignored.
            canbuy = false;
            Umeng.Analytics.Event("dj001");
            // Stored in a field rather than passed as an argument, because Invoke can only call
            // the parameterless SetBuy.
            sdk_name = "001";

            // When sdk_istime is "true", the order is sent after sdk_yieldTime seconds through
            // Invoke. Otherwise it is sent in the same frame.
            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                // Invoke finds SetBuy by its name string, so renaming SetBuy would silently stop
                // every delayed order.
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }

        }
    }
    /// <summary>
    /// Same as libao1Buy with order code 002.
    /// </summary>
    public void libao2Buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao2Buy");
            canbuy = false;
            Umeng.Analytics.Event("dj002");
            sdk_name = "002";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao3Buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao3Buy");
            canbuy = false;
            Umeng.Analytics.Event("dj003");
            sdk_name = "003";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao4Buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao4Buy");
            canbuy = false;
            Umeng.Analytics.Event("dj004");
            sdk_name = "004";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao5Buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao5Buy");
            canbuy = false;
            Umeng.Analytics.Event("dj005");
            sdk_name = "005";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao6buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao6buy");
            canbuy = false;
            Umeng.Analytics.Event("dj006");
            sdk_name = "006";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao7buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao7buy");
            canbuy = false;
            Umeng.Analytics.Event("dj007");
            sdk_name = "007";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao8buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao8buy");
            canbuy = false;
            Umeng.Analytics.Event("dj008");
            sdk_name = "008";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao9buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao9buy");
            canbuy = false;
            Umeng.Analytics.Event("dj009");
            sdk_name = "009";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao10buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao10buy");
            canbuy = false;
            Umeng.Analytics.Event("dj010");
            sdk_name = "010";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao11buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao11buy");
            canbuy = false;
            Umeng.Analytics.Event("dj011");
            sdk_name = "011";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao12buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao12buy");
            canbuy = false;
            Umeng.Analytics.Event("dj012");
            sdk_name = "012";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao13buy()
    {
        if (canbuy)
        {
            canbuy = false;
            LogWrite.Log("libao13buy");
            Umeng.Analytics.Event("dj013");
            sdk_name = "013";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    public void libao14buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao14buy");
            canbuy = false;
            Umeng.Analytics.Event("dj014");
            sdk_name = "014";

            string str = Player.GetInstance().sdk_istime;
            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    /// <summary>
    /// Despite its name, this handler logs "libao22buy" but sends order code 015 and records event
    /// dj015. It is the only handler for that code.
    /// </summary>
    public void libao22buy()
    {
        if (canbuy)
        {
            LogWrite.Log("libao22buy");
            canbuy = false;
            Umeng.Analytics.Event("dj015");
            sdk_name = "015";
            string str = Player.GetInstance().sdk_istime;

            if (str == "true")
            {
                Invoke("SetBuy", Player.GetInstance().sdk_yieldTime);
            }
            else
            {
                SetBuy();
            }
        }
    }
    /// <summary>
    /// Runs directly on Player, with no canbuy gate, no order and no flag changes. It unlocks
    /// equipment 5, 15 and 25 where needed, applies them, resorts the lists and copies the current
    /// ids into the temp fields.
    /// </summary>
    public void libao16buy()
    {
        Player p = Player.GetInstance();
        // Each id is unlocked only where EquipLockState returns false, so all three have been
        // through the unlock check before any equipreplace call below.
        if (!p.EquipLockState(5))
            p.equipunlock(5);
        if (!p.EquipLockState(15))
            p.equipunlock(15);
        if (!p.EquipLockState(25))
            p.equipunlock(25);
        // The replace calls run in the order 15, 25, 5 and only after all three unlock checks.
        p.equipreplace(15);
        p.equipreplace(25);
        p.equipreplace(5);
        // The three sort calls come after the replace calls, so they see the equipment as it was
        // just set.
        p.weaponsort();
        p.carsort();
        p.chaorensort();
        p.zuifeitaozhuantiyan = false;
        // The temp ids are copied last, so they capture carid, weaponid and chaorenid as they
        // stand after the replace and sort calls.
        p.caridtemp = p.carid;
        p.weaponidtemp = p.weaponid;
        p.chaorenidtemp = p.chaorenid;
    }

    /// <summary>
    /// Sends sdk_name to the current Android activity's "order" method. It is reached either
    /// directly from a buy handler or later through Invoke, and it reads sdk_name at the moment it
    /// runs.
    /// </summary>
    private void SetBuy()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Only the order is started here. Completion is handled separately: Get grants
                // rewards and BuyFail re-enables the buy button.
                jo.Call("order", sdk_name);
            }
        }
    }
    #endregion




    /// <summary>
    /// Close callback used by libao15show and libao16show. It hides whichever of panels 15 and 16
    /// is active in the current set. Unlike hidelibao, it leaves LiBaoCenter's voiddel and booldel
    /// untouched.
    /// </summary>
    public void hidelibao1()
    {
        // Panel 15 is checked before panel 16, so only one of them is hidden per call.
        if (Player.GetInstance().sdk_istime != "true")
        {
            if (libao15.activeInHierarchy)
            {
                NGUITools.SetActive(libao15, false);
            }
            else if (libao16.activeInHierarchy)
            {
                NGUITools.SetActive(libao16, false);
            }
        }
        else
        {
            if (libao15_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao15_1, false);
            }
            else if (libao16_1.activeInHierarchy)
            {
                NGUITools.SetActive(libao16_1, false);
            }
        }
    }
    /// <summary>
    /// Switches from panel 15 or 16 to panel 7 without going through Hide. The flags are reset, the
    /// current panel's close effect is started, and then ShowLiBao(7) opens the new panel.
    /// </summary>
    public void libao16show()
    {
        // CanShow must be true before ShowLiBao(7) at the end, because ShowLiBao ignores requests
        // while a panel is marked as shown.
        CanShow = true;
        canbuy = true;
        // The backdrop is not hidden here and no click or success sound plays apart from
        // ShowLiBao's own, so the backdrop stays up while panel 7 opens.
        if (Player.GetInstance().sdk_istime != "true")
        {
            if (libao15.activeInHierarchy)
            {
                libao15.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
            else if (libao16.activeInHierarchy)
            {
                libao16.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }

        }
        else
        {
            if (libao15_1.activeInHierarchy)
            {
                libao15_1.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
            else if (libao16_1.activeInHierarchy)
            {
                libao16_1.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
        }
        // ShowLiBao also clears buysucess, so the panel-7 session starts as not yet bought.
        ShowLiBao(7);
    }
    /// <summary>
    /// Same body as libao16show: it closes whichever of panels 15 and 16 is active with hidelibao1
    /// and then opens panel 7.
    /// </summary>
    public void libao15show()
    {
        CanShow = true;
        canbuy = true;
        if (Player.GetInstance().sdk_istime != "true")
        {
            if (libao15.activeInHierarchy)
            {
                libao15.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
            else if (libao16.activeInHierarchy)
            {
                libao16.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }

        }
        else
        {
            if (libao15_1.activeInHierarchy)
            {
                libao15_1.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
            else if (libao16_1.activeInHierarchy)
            {
                libao16_1.GetComponent<LibaoPanelEffect>().Close(hidelibao1);
            }
        }
        // As in libao16show, this runs right after Close is requested on panel 15 or 16. The type
        // is 7 here as well.
        ShowLiBao(7);
    }

    /// <summary>
    /// Re-enables the buy buttons after an order fails. The panel stays open and buysucess is not
    /// touched, so the user can try the same panel again.
    /// </summary>
    public void BuyFail()
    {
        canbuy = true;
    }
}
