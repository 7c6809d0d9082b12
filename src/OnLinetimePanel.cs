/*
 * Tracks online-time reward steps. Start caches Player, fills the thresholds, runs init, and
 * schedules timejuge every 10 seconds after a 1-second delay. init clears the online counters once
 * a new day has begun. timejuge moves Player.Online_count to the highest threshold reached,
 * unlocks a free turntable draw while ChouJiangCount is below 8, and pops up the panel, which Show
 * hides after 5 seconds.
 */
using UnityEngine;
using System;

public class OnLinetimePanel : MonoBehaviour
{
    private Player player;
    private int[] times;
    public UILabel timelabel;
    public GameObject Mask;
    public GameObject BG;
    [SerializeField]
    Turntable turntable;
    public GameObject tishi;
    public UIButton ChoujiangBtn;

    void Start()
    {
        player = Player.GetInstance();
        // Thresholds in seconds: 10 s, then 5, 10, 20, 30 and 60 minutes. Online_count is the
        // number of thresholds already rewarded.
        times = new int[] { 10, 5 * 60, 10 * 60, 20*60, 30*60, 60*60};
        InvokeRepeating("timejuge", 1, 10);
		init ();
    }

    /// <summary>
    /// 如果游戏时间过长 需要重置在线时间
    /// </summary>
    void init()
    {
        // Runs only when all three network date parts are nonzero. The stored last-online date
        // must also form a valid DateTime, and a gap of one or more whole days resets both
        // counters.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            LogWrite.Log(player.CurDay_Net + "  " + player.CurMouth_Net + "  " + player.CurYear_Net);
            DateTime last = new DateTime(player.lastyear_OnLine, player.lastmouth_OnLine, player.lastday_OnLine);
            DateTime current = new DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);
            TimeSpan span = current.Subtract(last);
            int days = span.Days;
            if (days >=1)
            {
                player.Online_count = 0;
                player.OnLineTime = 0;
                player.OnLineCountUpdate();
                player.OnLineTimeUpdate();
            }
        }
    }
    public void Show()
    {
        TimeLabelUpdate();
        NGUITools.SetActive(Mask, true);
        NGUITools.SetActive(BG, true);
        
        if (!player.CheckAwardGet_ChouJiang)
        {
            ChoujiangBtn.normalSprite = "zaixianjiangli_go";
        }
        else
        {
            ChoujiangBtn.normalSprite = "fuckgo";
        }
        // Auto-hides after 5 seconds; hide cancels this, so a manual close leaves no pending call.
        Invoke("hide", 5);
    }
    public void hide()
    {
        CancelInvoke("hide");
        NGUITools.SetActive(Mask, false);
        NGUITools.SetActive(BG, false);

    }
    public void GoChoujiangClick()
    {
        // The turntable opens only while the draw is unclaimed.
        if (!player.CheckAwardGet_ChouJiang)
        {
            hide();
            turntable.Show();
        }
    }
    void timejuge()
    {
        if (player.ISqianghuanFirst)
        {
            // Polling stops for good once every threshold has been rewarded.
            if (player.Online_count >= times.Length)
            {
                CancelInvoke("timejuge");
            }
            else
            {
                // Scans from the highest threshold down, so the largest one reached wins and lower
                // ones then fail the count check. Example: count 1 and 700 s: 3600, 1800 and 1200
                // fail, 600 matches, count becomes 3, and the label shows (1200 - 600) / 60 = 10.
                for (int i = times.Length - 1; i >= player.Online_count; i--)
                {
                    if (player.OnLineTime >= times[i] && player.Online_count < (i + 1))
                    {
                        LogWrite.Log(player.Online_count);
                        player.Online_count = i + 1;
                        if (i < times.Length - 1)
                        {
                            timelabel.text = ((times[i + 1] - times[i]) / 60).ToString();
                        }
                        else
                        {
                            timelabel.text = string.Empty;
                        }
                        player.OnLineCountUpdate();

                        //抽奖开始
                        if (player.ChouJiangCount < 8)
                        {
                            player.CheckAwardGet_ChouJiang = false;
                            player.ChouJiangFreeUpdate();
                            turntable.init1();
                            NGUITools.SetActive(tishi, true); 
                        }
                        Show();
                        LogWrite.LogError("show");

                    }
                }
            }
            LogWrite.Log(player.OnLineTime);
        }
    }


    void TimeLabelUpdate()
    {
        // Once the last step has been reached, no countdown is shown.
        if (player.Online_count >= times.Length)
        {
            //设置为空
            timelabel.text = string.Empty;
            return;
        }
        // Minutes to the next threshold, truncated toward zero. Under a full minute but not
        // exactly on the threshold shows 1, e.g. 300 - 250 = 50 s gives 0, which is shown as 1.
        int t = (int)((times[player.Online_count] - player.OnLineTime) / 60);
        if (t == 0 && times[player.Online_count] != player.OnLineTime)
            t = 1;
       timelabel.text =  t.ToString();
    }
}
