using System.Collections;
using UnityEngine;

/// <summary>
/// Talks to the game server. Each call is a form post in a coroutine; the reply text goes to del (del2
/// for the activity flag) when it arrives, so callers assign them after sending. The date of every
/// reply is the network date the daily checks read.
/// </summary>
public class NetIO : MonoBehaviour {
    public delegate void stringdelegate(string str);
    public stringdelegate del;
    public stringdelegate del2;
    public string url;//服务器地址

    public void zhuanpanActivity()
    {
        StartCoroutine(Send("zhuanpanActivity", new WWWForm(), 2));
    }

    public void propablity()
    {
        StartCoroutine(Send("propablity", new WWWForm(), 1));
    }

    public void exchangemessagesend(string code)
    {
        WWWForm form = new WWWForm();
        form.AddField("str", code);
        StartCoroutine(Send("exchange", form, 1));
    }

    public void turntablemessagesendaward(string awardid)
    {
        WWWForm form = new WWWForm();
        form.AddField("awardid", awardid);
        StartCoroutine(Send("award", form, 0));
    }

    public void turntablemessagesend(string phone, string awardid)
    {
        WWWForm form = new WWWForm();
        form.AddField("phone", phone);
        form.AddField("awardid", awardid);
        StartCoroutine(Send("phone", form, 0));
    }

    public void tousu(string content, string phone)
    {
        WWWForm form = new WWWForm();
        form.AddField("content", content);
        form.AddField("phone", phone);
        StartCoroutine(Send("tousu", form, 0));
    }

    /// <summary>
    /// Posts the form and waits for the reply; reply 1 hands it to del, 2 to del2, 0 to neither.
    /// </summary>
    IEnumerator Send(string page, WWWForm form, int reply)
    {
        WWW www = new WWW(url + page, form);
        yield return www;
        if (www.responseHeaders.ContainsKey("DATE"))
        {
            System.DateTime date = System.DateTime.Parse(www.responseHeaders["DATE"]);
            Player player = Player.GetInstance();
            player.CurYear_Net = date.Year;
            player.CurMouth_Net = date.Month;
            player.CurDay_Net = date.Day;
        }
        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
            yield break;
        }
        if (reply == 1 && del != null)
        {
            del(www.text);
        }
        else if (reply == 2 && del2 != null)
        {
            del2(www.text);
        }
    }
}
