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
        DontDestroyOnLoad(gameObject);
	}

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
        string[] strarray = info.Split(',');
        var p = Player.GetInstance();
        p.imei = strarray[0];
        p.imsi = strarray[1];
        p.mac = strarray[2];
        p.channelid = strarray[3];
        p.verison = strarray[4];
        getProbability();
        Invoke("showKefu", 2);
    }

    private void getProbability()
    {
        netio.zhuanpanActivity();
        netio.del = getProbability;
        netio.propablity();
        netio.del2 = HD;
    }

    public void getProbability1()
    {
        netio.del = getProbability;
        netio.propablity();
    }

    private void HD(string str)
    {
        var p = Player.GetInstance();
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
            string[] a = Regex.Split(str, ",\"", RegexOptions.IgnoreCase);
            if (a[0].Contains("-1"))
            {
                LogWrite.Log(a[0]);
                Player.GetInstance().canchoujiang = true;
            }
            else
            {
                LogWrite.Log(a[0]);
                Player.GetInstance().canchoujiang = false;
            }
            string ss = a[1];
            ss = ss.Replace("Probability\":[", string.Empty);
            ss = ss.Replace("]}", string.Empty);
            Debug.Log(ss);
            string[] strarray;
            strarray = ss.Split(',');
            if (strarray.Length >= 8)
            {
                int zs = 0;
                for (int i = 0; i < strarray.Length; i++)
                {
                    zs += int.Parse(strarray[i]);
                }

                var p = Player.GetInstance();

                Truntable ttnew3;
                ttnew3 = new Truntable();
                ttnew3.id = p.truntabledatas[0].id;
                ttnew3.max = p.truntabledatas[0].max;
                ttnew3.min = p.truntabledatas[0].min;
                ttnew3.probability = float.Parse(strarray[5]) / zs;
                p.truntabledatas[0] = ttnew3;

                Truntable ttnew4;
                ttnew4 = new Truntable();
                ttnew4.id = p.truntabledatas[1].id;
                ttnew4.max = p.truntabledatas[1].max;
                ttnew4.min = p.truntabledatas[1].min;
                ttnew4.probability = float.Parse(strarray[6]) / zs;
                p.truntabledatas[1] = ttnew4;

                Truntable ttnew1;
                ttnew1 = new Truntable();
                ttnew1.id = p.truntabledatas[2].id;
                ttnew1.max = p.truntabledatas[2].max;
                ttnew1.min = p.truntabledatas[2].min;
                ttnew1.probability = float.Parse(strarray[0]) / zs;
                p.truntabledatas[2] = ttnew1;

                Truntable ttnew2;
                ttnew2 = new Truntable();
                ttnew2.id = p.truntabledatas[3].id;
                ttnew2.max = p.truntabledatas[3].max;
                ttnew2.min = p.truntabledatas[3].min;
                ttnew2.probability = float.Parse(strarray[4]) / zs;
                p.truntabledatas[3] = ttnew2;

                Truntable ttnew;
                ttnew = new Truntable();
                ttnew.id = p.truntabledatas[4].id;
                ttnew.max = p.truntabledatas[4].max;
                ttnew.min = p.truntabledatas[4].min;
                ttnew.probability = float.Parse(strarray[2]) / zs;
                p.truntabledatas[4] = ttnew;

                Truntable ttnew7;
                ttnew7 = new Truntable();
                ttnew7.id = p.truntabledatas[5].id;
                ttnew7.max = p.truntabledatas[5].max;
                ttnew7.min = p.truntabledatas[5].min;
                ttnew7.probability = float.Parse(strarray[7]) / zs;
                p.truntabledatas[5] = ttnew7;

                Truntable ttnew6;
                ttnew6 = new Truntable();
                ttnew6.id = p.truntabledatas[6].id;
                ttnew6.max = p.truntabledatas[6].max;
                ttnew6.min = p.truntabledatas[6].min;
                ttnew6.probability = float.Parse(strarray[3]) / zs;
                p.truntabledatas[6] = ttnew6;

                Truntable ttnew5;
                ttnew5 = new Truntable();
                ttnew5.id = p.truntabledatas[7].id;
                ttnew5.max = p.truntabledatas[7].max;
                ttnew5.min = p.truntabledatas[7].min;
                ttnew5.probability = float.Parse(strarray[1]) / zs;
                p.truntabledatas[7] = ttnew5;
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
        float f = float.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
        Player.GetInstance().sdk_ZiFeiScale = f;
    }
}
