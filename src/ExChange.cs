/*
 * Runs a panel that shows the player's shuijin balance, offers one shuijin claim per day, and has
 * up to six exchange buttons that trade shuijin for rewards. Each time the panel is enabled, init
 * compares the stored last-claim date with the network date to decide whether the claim button is
 * live, and ExchangeStateUpdate then greys out exchanges the balance can't cover. A successful
 * exchange deducts the cost through Player and passes the entry's id to ExchangeResult, which
 * grants the reward through LiBaoCenter, refreshes the view and shows a popup. The popup methods
 * share Taskid and ISTanchuanhide to schedule and cancel its auto-hide.
 */
using UnityEngine;
using System;

public class ExChange : MonoBehaviour
{
    private Player player;
    /// <summary>
    /// Handle of the pending popup auto-hide timer from TimeHelper; -1 means none is scheduled.
    /// </summary>
    int Taskid = -1;
     [SerializeField]
    private UILabel ShuijinHave;
    [SerializeField]
    private UIButton[] Exchangebtns;
    [SerializeField]
    private UIButton Btn_ShuijinGet;
    private LibaoPanelEffect effect;
    /// <summary>
    /// True while no hide fade is running; TanchuanHide clears it for the length of the reverse
    /// tween, so repeated calls during a fade start no second one.
    /// </summary>
    bool ISTanchuanhide = true;
    public UIButton Tanchan;
    public TweenAlpha TA_tanchuan;
    void Awake()
    {

        player = Player.GetInstance();
        if (effect == null)
        {
            effect = GetComponent<LibaoPanelEffect>();
        }
    }

   
    /// <summary>
    /// Runs on every activation, including the SetActive in ShowPanel, so the claim state and
    /// balances are rebuilt whenever the panel opens.
    /// </summary>
    void OnEnable()
    {
        init();
    }
    //面板初始化
    void init()
    {
        ShuijinHave.text = player.shuijin.ToString();
        if (!player.CheckAwardGet_shuijin)
        {
            Btn_ShuijinGet.GetComponent<BoxCollider>().enabled = true;
            Btn_ShuijinGet.normalSprite = "duihuan_mianfeilingqu";
        }
        else if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            // Reached only when the claim was already taken and all three network date parts are
            // nonzero; a zero part means no network date, which falls to the final else and keeps
            // the button disabled. DateTime throws ArgumentOutOfRangeException if the stored
            // last-claim parts don't form a valid date.
            LogWrite.Log(player.lastyear_shuijin+"  "+ player.lastmonth_shuijin+"  "+ player.lastday_shuijin);
            DateTime last = new DateTime(player.lastyear_shuijin, player.lastmonth_shuijin, player.lastday_shuijin);
            DateTime current = new DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);
            TimeSpan sub = current - last;
            // Days counts whole days between the two dates: last claim on day 10 and current day
            // 12 of one month gives 2, which reopens the claim and, being above 1, resets
            // CurDay_shuijin to 1; current day 11 gives 1, which reopens it without the reset; the
            // same day gives 0 and keeps it locked.
            int days = sub.Days;
            if (days > 0)
            {
                // Clearing the flag here keeps the claim open even if the panel is closed and
                // reopened before the button is pressed.
                player.CheckAwardGet_shuijin = false;
                if (days > 1)
                {
                    player.CurDay_shuijin = 1;
                }
                Btn_ShuijinGet.GetComponent<BoxCollider>().enabled = true;
                Btn_ShuijinGet.normalSprite = "duihuan_mianfeilingqu";
            }
            else
            {
                Btn_ShuijinGet.GetComponent<BoxCollider>().enabled = false;
                Btn_ShuijinGet.normalSprite = "duihuan_mianfeilingqu_1";
            }
        }
        else
        {
            Btn_ShuijinGet.GetComponent<BoxCollider>().enabled = false;
            Btn_ShuijinGet.normalSprite = "duihuan_mianfeilingqu_1";
        }
        ExchangeStateUpdate();
    }
    public void ShowPanel()
    {
        // Fetched again because Awake doesn't run on an object that has never been active;
        // activating it then triggers Awake and OnEnable before the opening effect starts.
        if (effect == null)
        {
            effect = GetComponent<LibaoPanelEffect>();
        }
        gameObject.SetActive(true);
        effect.EffectStart();
    }
    //刷新兑换链接的状态
    void ExchangeStateUpdate()
    {
        for (int i = 0; i < player.exchangedatas.Count; i++)
        {
            // An entry is enabled when the balance covers its Neednum: a balance of 30 enables an
            // entry costing 30 but not one costing 31.
            if (player.shuijin >= player.exchangedatas[i].Neednum)
            {
                Exchangebtns[i].enabled = true;
                Exchangebtns[i].normalSprite = "duihuan_duianb";
            }
            else
            {
                Exchangebtns[i].enabled = false;
                Exchangebtns[i].normalSprite = "duihuan_duianb_1";
            }
        }
    }
    //领取每日水晶
    public void GetShuiJinClick()
    {
        player.AudioPlay("dianjianniu");
        // Records the claim through Player before adding 2 shuijin; the button stays locked until
        // init sees a later network day.
        player.ShuijinGet();
        player.shuijinadd(2);
        Btn_ShuijinGet.GetComponent<BoxCollider>().enabled = false;
        Btn_ShuijinGet.normalSprite = "duihuan_mianfeilingqu_1";
        ShuijinHave.text = player.shuijin.ToString();
        ExchangeStateUpdate();
    }
    //兑换按钮事件
    public void StartClick1()
    {
        player.AudioPlay("dianjianniu");
        // StartClick1 to StartClick6 each serve a fixed slot 0 to 5; shuijinreduce returns whether
        // the deduction went through, and only then is the reward given, chosen by the entry's id
        // rather than its slot.
        if (player.shuijinreduce(player.exchangedatas[0].Neednum))
        {
            ExchangeResult(player.exchangedatas[0].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
    public void StartClick2()
    {
        player.AudioPlay("dianjianniu");
        if (player.shuijinreduce(player.exchangedatas[1].Neednum))
        {
            ExchangeResult(player.exchangedatas[1].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
    public void StartClick3()
    {
        player.AudioPlay("dianjianniu");
        if (player.shuijinreduce(player.exchangedatas[2].Neednum))
        {
            ExchangeResult(player.exchangedatas[2].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
    public void StartClick4()
    {
        player.AudioPlay("dianjianniu");
        if (player.shuijinreduce(player.exchangedatas[3].Neednum))
        {
            ExchangeResult(player.exchangedatas[3].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
    public void StartClick5()
    {
        player.AudioPlay("dianjianniu");
        if (player.shuijinreduce(player.exchangedatas[4].Neednum))
        {
            ExchangeResult(player.exchangedatas[4].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
    public void StartClick6()
    {
        player.AudioPlay("dianjianniu");
        if (player.shuijinreduce(player.exchangedatas[5].Neednum))
        {
            ExchangeResult(player.exchangedatas[5].id);
        }
        else
        {
            LogWrite.Log("兑换失败");
            player.AudioPlay("dianjianniu");
        }
    }
   public void ClosePanel()
    {
        player.AudioPlay("dianjianniu");
        // The effect plays its closing animation and then calls hide, so the object is deactivated
        // only after the animation.
        effect.Close(new LibaoPanelEffect.voiddelegate(hide));
    }
    void hide()
    {
        NGUITools.SetActive(gameObject, false);
    }
    //兑换事件
    void ExchangeResult(int index)
    {
        // Ids 1 to 6 map to fixed rewards wherever they sit in the list; any other id only logs,
        // yet the refresh and popup below still run.
        switch (index)
        {
            case 1:
                LiBaoCenter.Getinstance.GoldAdd(10000);
                break;
            case 2:
                LiBaoCenter.Getinstance.ZuanshiAdd(20);
                break;
            case 3:
                LiBaoCenter.Getinstance.ItemAdd(3, 5);
                break;
            case 4:
                LiBaoCenter.Getinstance.ItemAdd(4, 10);
                break;
            case 5:
                // When EquipLockState(4) is true, the case in which LiBaoCenter skips equipunlock,
                // 100 zuanshi is given in place of the unlock.
                if (player.EquipLockState(4))
                {
                    LiBaoCenter.Getinstance.ZuanshiAdd(100);
                }
                else
                {
                    LiBaoCenter.Getinstance.EquipUnlockById(4);
                }
                break;
            case 6:
                // 150 zuanshi is given only when 5, 15 and 25 all report true; otherwise
                // EquipUnlock(6) is called, whose Player fallback in LiBaoCenter targets exactly
                // these ids: 6-1, 6+9 and 6+19.
                if (player.EquipLockState(5) && player.EquipLockState(15) & player.EquipLockState(25))
                {
                    LiBaoCenter.Getinstance.ZuanshiAdd(150);
                }
                else
                {
                    LiBaoCenter.Getinstance.EquipUnlock(6);
                }
                break;
            default:
                LogWrite.Log(index );
                break;
        }
        ShuijinHave.text = player.shuijin.ToString();
        
        ExchangeStateUpdate();
        TanchunShow(index);
    }
    void TanchunShow(int index)
    {
        player.AudioPlay("zhuangbeiqianghua");
        TA_tanchuan.from = 0;
        TA_tanchuan.to = 1;
        // The popup sprite is named from the id: id 3 gives "duihuan_3_1".
        Tanchan.normalSprite = "duihuan_" + index + "_1";
        NGUITools.SetActive(Tanchan.gameObject, true);
        TA_tanchuan.PlayForward();
        // Auto-hide after one second; Taskid keeps the timer so a manual hide can cancel it. A
        // pending one from an earlier popup is cancelled first.
        if (Taskid != -1)
        {
            TimeHelper.GetInstance.DelTimer(Taskid);
        }
        // AddTimer returns the handle kept in Taskid; the callback resets it to -1 before hiding,
        // so TanchuanHide doesn't try to delete a timer that has already fired.
        Taskid = TimeHelper.GetInstance.AddTimer(1, delegate
        {
            Taskid = -1;
            TanchuanHide();
        }, false, null, false);
    }
    /// <summary>
    /// Public so the popup can be closed early: it fades out, deactivates the popup once the
    /// tween's duration has passed, and cancels any pending auto-hide.
    /// </summary>
    public void TanchuanHide()
    {
        if (ISTanchuanhide)
        {
            ISTanchuanhide = false;
            TA_tanchuan.PlayReverse();
            TimeHelper.GetInstance.AddTimer(TA_tanchuan.duration, delegate
            {
                NGUITools.SetActive(Tanchan.gameObject, false);
                ISTanchuanhide = true;
            }, true, null, false);
        }
        // Runs even when a fade is already under way, so a manual close always cancels the
        // auto-hide timer.
        if (Taskid != -1)
        {
            TimeHelper.GetInstance.DelTimer(Taskid);
            Taskid = -1;
        }
    }
}
