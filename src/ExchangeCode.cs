/*
 * Redeems a code typed into a UI input. sendclick checks the code's length, sends it through netio
 * and registers ResultDeal as the reply handler. ResultDeal splits the reply into "type,amount"
 * entries, and itemget turns each entry into a reward. On success a notice shows and the panel
 * hides itself two seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public class ExchangeCode : MonoBehaviour
{
    public UILabel resultlabel;
    public UIInput input;
    public NetIO netio;
    public GameObject tishi;
    static Dictionary<string, int> co;
    public void Show()
    {
        NGUITools.SetActive(this.gameObject, true);
        resultlabel.text = null;
    }
    public void Hide()
    {
        NGUITools.SetActive(this.gameObject, false);
        resultlabel.text = string.Empty;
        NGUITools.SetActive(tishi, false);
        // Cancelling the pending timed Hide stops a panel reopened within two seconds from being
        // closed by the earlier success.
        CancelInvoke("Hide");
    }
    public void sendclick()
    {
        WWWForm form = new WWWForm();
        form.AddField("str", input.value);
        LogWrite.Log(input.value + "  " + form.data);

        // Codes shorter than eight characters get an error message and are never sent.
        if (input.value.Length < 8)
        {
            resultlabel.text = "错误兑换码，请重新输入";
            return;
        }
        netio.exchangemessagesend(input.value);
        netio.del = ResultDeal;
    }
    void ResultDeal(string result)
    {
        result = result.Replace("{", string.Empty);
        result = result.Replace("}", string.Empty);
        // For example, {"r":"1","code":"1,100|3,2"} loses its braces and splits into s[0] = "r":"1
        // and s[1] = code":"1,100|3,2". Because s[0] contains a 1, it counts as success. Stripping
        // the code prefix and the trailing quote leaves 1,100|3,2, which calls GoldAdd(100) and
        // then ItemAdd(1, 2).
        string[] s = Regex.Split(result, "\",\"", RegexOptions.IgnoreCase);
        if (s[0].Contains("1"))//兑换成功
        {
            string items = s[1].Replace("code\":\"", string.Empty).TrimEnd('"');
            string[] itemsarray = items.Split('|');
            for (int i = 0; i < itemsarray.Length; ++i)
            {
                itemget(itemsarray[i]);
            }
            resultlabel.text = string.Empty;
            NGUITools.SetActive(tishi, true);
            Invoke("Hide", 2.0f);
        }
        else
        {
            resultlabel.text = "兑换码无效或已使用";
        }
    }
    void itemget(string str)
    {
        string[] s = str.Split(',');
        // Type codes 1 and 2 call GoldAdd and ZuanshiAdd, and codes 3 to 6 become ItemAdd ids 1 to
        // 4. Other codes are ignored, and a non-numeric amount makes int.Parse throw.
        switch (s[0])
        {
            case "1":
                LogWrite.Log("金币：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.GoldAdd(int.Parse(s[1]));
                break;
            case "2":
                LogWrite.Log("钻石：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.ZuanshiAdd(int.Parse(s[1]));
                break;
            case "3":
                LogWrite.Log("金币加成：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.ItemAdd(1, int.Parse(s[1]));
                break;
            case "4":
                LogWrite.Log("攻击加成：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.ItemAdd(2, int.Parse(s[1]));
                break;
            case "5":
                LogWrite.Log("无敌护盾：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.ItemAdd(3, int.Parse(s[1]));
                break;
            case "6":
                LogWrite.Log("必杀绝技：" + int.Parse(s[1]));
                LiBaoCenter.Getinstance.ItemAdd(4, int.Parse(s[1]));
                break;
        }
    }
}
