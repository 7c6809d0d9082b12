using UnityEngine;

/// <summary>
/// The daily check-in panel. days[i] shows the Check table's row i + 1 (its award and award type);
/// CurDay is the day that is claimed next, and CheckAwardGet says today's reward is taken. A device
/// date later than the one CheckTaskFinish recorded lets the next day be claimed.
/// </summary>
public class CheckPanel : MonoBehaviour {
    public GameObject[] days;
    public GameObject Btn_Get;
    [SerializeField]
    private MainUI_biaotiBtnClick biaoti;
    private Player player;

    void OnEnable()
    {
        player = Player.GetInstance();
        this.biaoti.curpanelname = "CheckPanel";

        // 签到过后换了一天 可以签到下一天
        if (player.CheckAwardGet)
        {
            System.DateTime last = new System.DateTime(player.lastyear, player.lastmonth, player.lastday);
            if ((System.DateTime.Now.Date - last).Days >= 1)
            {
                player.CheckAwardGet = false;
            }
        }
        init();
    }

    //面板初始化
    void init()
    {
        // After a claim CurDay already names the next day, so today's row is the one before it.
        int today = player.CheckAwardGet ? player.CurDay - 1 : player.CurDay;
        for (int i = 1; i < player.checkdatas.Count; i++)
        {
            GameObject day = days[i - 1];
            if (player.checkdatas[i].awardtype == 1)
            {
                day.transform.Find("Moneykind").GetComponent<UISprite>().spriteName = "jinbibit";
                day.transform.Find("Label").GetComponent<UILabel>().text = player.checkdatas[i].award.ToString() + "金币";
            }
            else if (player.checkdatas[i].awardtype == 2)
            {
                day.transform.Find("Moneykind").GetComponent<UISprite>().spriteName = "zhuanshibit";
                day.transform.Find("Label").GetComponent<UILabel>().text = player.checkdatas[i].award.ToString() + "钻石";
            }
            NGUITools.SetActive(day.transform.Find("ok").gameObject, player.checkdatas[i].days < player.CurDay);
            NGUITools.SetActive(day.transform.Find("today").gameObject, player.checkdatas[i].days == today);
        }
        NGUITools.SetActive(Btn_Get, !player.CheckAwardGet && TodayIndex() > 0);
    }

    // The table row of the day to claim; -1 past the table's last day.
    int TodayIndex()
    {
        for (int i = 1; i < player.checkdatas.Count; i++)
        {
            if (player.checkdatas[i].days == player.CurDay)
            {
                return i;
            }
        }
        return -1;
    }

    //领取今天的签到奖励
    public void AwardGetClick()
    {
        player.AudioPlay("dianjianniu");
        int index = TodayIndex();
        if (player.CheckAwardGet || index < 0)
        {
            return;
        }
        if (player.checkdatas[index].awardtype == 1)
        {
            biaoti.goldUpdate(player.checkdatas[index].award, true);
        }
        else if (player.checkdatas[index].awardtype == 2)
        {
            biaoti.zuanshiupdate(player.checkdatas[index].award, true);
        }
        player.CheckTaskFinish();
        init();
    }

    public void closePanel()
    {
        this.biaoti.curpanelname = "Panel_Menu";
        TweenScale TS = transform.Find("BG").GetComponent<TweenScale>();
        TS.Play(false);
        // The panel is turned off once the closing tween ends, as the task panel does.
        TS.SetOnFinished(() => { NGUITools.SetActive(gameObject, false); });
    }
}
