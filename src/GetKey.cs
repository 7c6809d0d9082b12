/*
 * Receives string messages and turns them into game state. The OnLiBao and OnHuoDong handlers pass
 * rewards to LiBaoCenter.Getinstance, and the other setters copy their text into sdk fields on
 * Player that UI scripts read in their Start. Setphoneinfo stores the device fields, starts the
 * probability and activity requests on netio, and after two seconds asks the Android activity
 * whether TousuShow's button should be shown. getProbability(string) parses the reply into
 * turntable weights.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class GetKey : MonoBehaviour
{
    public NetIO netio;
    public GameMessage info;
    public TousuShow tousushow;

	void Start () 
    {
        // The object survives scene loads, so these handlers stay in place after a scene change.
        DontDestroyOnLoad(gameObject);
	}

    /// <summary>
    /// Each OnLiBao handler acts only when the message is exactly "true" and then passes its own
    /// number to LiBaoCenter.Getinstance.get. Any other text, including "True", is ignored.
    /// </summary>
    public void OnLiBao1(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(1);
    }
    public void OnLiBao2(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(2);
    }
    public void OnLiBao3(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(3);
    }
    public void OnLiBao4(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(4);
    }
    public void OnLiBao5(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(5);
    }
    public void OnLiBao6(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(6);
    }
    public void OnLiBao7(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(7);
    }
    public void OnLiBao8(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(8);
    }
    public void OnLiBao9(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(9);
    }
    public void OnLiBao10(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(10);
    }
    public void OnLiBao11(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(11);
    }
    public void OnLiBao12(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(12);
    }
    public void OnLiBao13(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(13);
    }
    public void OnLiBao14(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(14);
    }
    public void OnLiBao15(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.get(15);
    }



    /// <summary>
    /// OnHuoDong0 to 3 share the same "true" guard. OnHuoDong0 calls EquipUnlock(6), and 1 to 3
    /// call ZuanshiAdd, GoldAdd and ItemAdd with fixed amounts.
    /// </summary>
    public void OnHuoDong0(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.EquipUnlock(6);
    }
    public void OnHuoDong1(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.ZuanshiAdd(38);
        LiBaoCenter.Getinstance.GoldAdd(38888);
        LiBaoCenter.Getinstance.ItemAdd(3, 10);
    }
    public void OnHuoDong2(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.ZuanshiAdd(88);
        LiBaoCenter.Getinstance.GoldAdd(88888);
        LiBaoCenter.Getinstance.ItemAdd(4, 20);
    }
    public void OnHuoDong3(string str)
    {
        if (str != "true")
            return;
        LiBaoCenter.Getinstance.ZuanshiAdd(128);
        LiBaoCenter.Getinstance.GoldAdd(188888);
        LiBaoCenter.Getinstance.ItemAdd(3, 20);
        LiBaoCenter.Getinstance.ItemAdd(4, 20);
    }
    /// <summary>
    /// OnHuoDong4 to 9 have no guard and pass the raw message on for LiBaoCenter to read.
    /// </summary>
    public void OnHuoDong4(string str)
    {
        LiBaoCenter.Getinstance.gold(str);
    }
    public void OnHuoDong5(string str)
    {
        LiBaoCenter.Getinstance.zuan(str);
    }
    public void OnHuoDong6(string str)
    {
        LiBaoCenter.Getinstance.item1(str);
    }
    public void OnHuoDong7(string str)
    {
        LiBaoCenter.Getinstance.item2(str);
    }
    public void OnHuoDong8(string str)
    {
        LiBaoCenter.Getinstance.item3(str);
    }
    public void OnHuoDong9(string str)
    {
        LiBaoCenter.Getinstance.item4(str);
    }


    public void OnXianShi(string str)
    {
        var p = Player.GetInstance();
        p.sdk_xianshi = str;
    }
    public void OnXingYun(string str)
    {
        var p = Player.GetInstance();
        p.sdk_xingyun = str;

    }
    public void Isbuy(string str)
    {
        var p = Player.GetInstance();
        p.sdk_isbuy = str;
    }
    public void Isdrop_B(string str)
    {
        var p = Player.GetInstance();
        p.sdk_drop_B = str;
    }
    public void Isdrop_C(string str)
    {
        var p = Player.GetInstance();
        p.sdk_drop_C = str;
    }
    public void Isshow(string str)
    {
        var p = Player.GetInstance();
        p.sdk_isshow = str;

    }
    public void Istime(string str)
    {
        var p = Player.GetInstance();
        p.sdk_istime = str;
    }
    /// <summary>
    /// The message text is not read; every call reports a failure.
    /// </summary>
    public void BuyFail(string str)
    {
        LiBaoCenter.Getinstance.BuyFail();
    }
    public void Isdrop_A(string str)
    {
        var p = Player.GetInstance();
        p.sdk_drop_A = str;
    }
    public void showKefu()
    {
        using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Calls the TouShu method on the current Android activity. Only a result of 1
                // turns the flag on; any other value turns it off.
                int show = jo.Call<int>("TouShu");
                Debug.LogError(show);
                if (show == 1)
                {
                    Player.GetInstance().sdk_showKefu = true;
                }
                else
                {
                    Player.GetInstance().sdk_showKefu = false;
                }
                // Refreshes the button at once when a TousuShow is linked; otherwise TousuShow
                // picks up the flag in its own OnEnable.
                if (tousushow != null)
                {
                    tousushow.Init();
                }
                else
                {
                    tousushow = null;
                }
            }
        }
    }
    public void Setphoneinfo(string info)
    {
        Debug.LogError(info);
        // Expects at least five comma-separated fields, in the order imei, imsi, mac, channel id,
        // version. With fewer fields, indexing throws after the earlier ones are stored, and
        // neither the requests nor showKefu run.
        string[] strarray = info.Split(',');
        var p = Player.GetInstance();
        p.imei = strarray[0];
        p.imsi = strarray[1];
        p.mac = strarray[2];
        p.channelid = strarray[3];
        p.verison = strarray[4];
        getProbability();
        // Delayed by two seconds through Invoke, which calls the method by name.
        Invoke("showKefu", 2);
    }

    /// <summary>
    /// Starts netio.zhuanpanActivity and netio.propablity, registering getProbability as netio.del
    /// and HD as netio.del2.
    /// </summary>
    private void getProbability()
    {
        netio.zhuanpanActivity();
        netio.del = getProbability;
        netio.propablity();
        netio.del2 = HD;
    }

    /// <summary>
    /// Repeats only the probability request, with the same handler.
    /// </summary>
    public void getProbability1()
    {
        netio.del = getProbability;
        netio.propablity();
    }

    private void HD(string str)
    {
        var p = Player.GetInstance();
        // Any reply that contains "true" sets sdk_isdonghua, which MainInit reads to show or hide
        // huodng; info's sprite is then refreshed.
        if (str.Contains("true") == true)
        {
            p.sdk_isdonghua = "true";
        }
        else
            p.sdk_isdonghua = "false";
        info.UpDataSprite();
    }

    private void getProbability(string str)
    {
        LogWrite.Log(str);
        try
        {
            // Splits on a comma followed by a double quote. parts[0] sets canchoujiang, which is
            // true when it contains "-1", and parts[1] carries the Probability array.
            string[] parts = Regex.Split(str, ",\"", RegexOptions.IgnoreCase);
            if (parts[0].Contains("-1"))
            {
                LogWrite.Log(parts[0]);
                Player.GetInstance().canchoujiang = true;
            }
            else
            {
                LogWrite.Log(parts[0]);
                Player.GetInstance().canchoujiang = false;
            }
            string weights = parts[1];
            weights = weights.Replace("Probability\":[", string.Empty);
            weights = weights.Replace("]}", string.Empty);
            Debug.Log(weights);
            string[] strarray;
            // After the Probability":[ prefix and the ]} suffix are removed, the list is split on
            // commas; fewer than eight weights leaves the table unchanged.
            strarray = weights.Split(',');
            if (strarray.Length >= 8)
            {
                // Every weight is parsed here before any entry is replaced, so a non-numeric
                // weight throws into the catch with the table untouched. zs sums all the weights,
                // including any beyond the eighth.
                int zs = 0;
                for (int i = 0; i < strarray.Length; i++)
                {
                    zs += int.Parse(strarray[i]);
                }

                var p = Player.GetInstance();

                // Each entry keeps its id, max and min and gets a new probability of weight
                // divided by zs. The weights map out of order: entries 0 to 7 take weights 5, 6,
                // 0, 4, 2, 7, 3, 1. For example, weights 10,20,30,40,50,60,70,80 give zs = 360,
                // and entry 0 gets 60/360 ≈ 0.167.
                Truntable entry0;
                entry0 = new Truntable();
                entry0.id = p.truntabledatas[0].id;
                entry0.max = p.truntabledatas[0].max;
                entry0.min = p.truntabledatas[0].min;
                entry0.probability = float.Parse(strarray[5]) / zs;
                p.truntabledatas[0] = entry0;

                Truntable entry1;
                entry1 = new Truntable();
                entry1.id = p.truntabledatas[1].id;
                entry1.max = p.truntabledatas[1].max;
                entry1.min = p.truntabledatas[1].min;
                entry1.probability = float.Parse(strarray[6]) / zs;
                p.truntabledatas[1] = entry1;

                Truntable entry2;
                entry2 = new Truntable();
                entry2.id = p.truntabledatas[2].id;
                entry2.max = p.truntabledatas[2].max;
                entry2.min = p.truntabledatas[2].min;
                entry2.probability = float.Parse(strarray[0]) / zs;
                p.truntabledatas[2] = entry2;

                Truntable entry3;
                entry3 = new Truntable();
                entry3.id = p.truntabledatas[3].id;
                entry3.max = p.truntabledatas[3].max;
                entry3.min = p.truntabledatas[3].min;
                entry3.probability = float.Parse(strarray[4]) / zs;
                p.truntabledatas[3] = entry3;

                Truntable entry4;
                entry4 = new Truntable();
                entry4.id = p.truntabledatas[4].id;
                entry4.max = p.truntabledatas[4].max;
                entry4.min = p.truntabledatas[4].min;
                entry4.probability = float.Parse(strarray[2]) / zs;
                p.truntabledatas[4] = entry4;

                Truntable entry5;
                entry5 = new Truntable();
                entry5.id = p.truntabledatas[5].id;
                entry5.max = p.truntabledatas[5].max;
                entry5.min = p.truntabledatas[5].min;
                entry5.probability = float.Parse(strarray[7]) / zs;
                p.truntabledatas[5] = entry5;

                Truntable entry6;
                entry6 = new Truntable();
                entry6.id = p.truntabledatas[6].id;
                entry6.max = p.truntabledatas[6].max;
                entry6.min = p.truntabledatas[6].min;
                entry6.probability = float.Parse(strarray[3]) / zs;
                p.truntabledatas[6] = entry6;

                Truntable entry7;
                entry7 = new Truntable();
                entry7.id = p.truntabledatas[7].id;
                entry7.max = p.truntabledatas[7].max;
                entry7.min = p.truntabledatas[7].min;
                entry7.probability = float.Parse(strarray[1]) / zs;
                p.truntabledatas[7] = entry7;
                // Logs each probability times zs, which gives back the entry's raw weight.
                for (int i = 0; i < p.truntabledatas.Count; i++)
                {
                    LogWrite.Log(p.truntabledatas[i].probability * zs);
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    public void SetYiledTime(string time)
    {
        // The invariant culture makes "0.5" parse the same under every device locale; text that
        // cannot be parsed throws FormatException to the caller.
        float t = float.Parse(time, System.Globalization.CultureInfo.InvariantCulture);
        Player.GetInstance().sdk_yieldTime = t;
    }

    private void ChouJiang(string isChouJiang)
    {
    }

    public void JieSuan(string isJieSuan)
    {
        Player.GetInstance().sdk_jiesuan = isJieSuan;
    }

    public void baoyuexianshi(string str)
    {
        Player.GetInstance().sdk_liantong = str;
    }
    public void IsButtomSprite(string str)
    {
        Player.GetInstance().sak_isButtonSprite = str;
    }
    public void ZiFeiScale(string str)
    {
        // Parsed with the invariant culture, the same way as in SetYiledTime.
        float f = float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        Player.GetInstance().sdk_ZiFeiScale = f;
    }
}
