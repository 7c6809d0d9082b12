/*
 * Runs a daily prize wheel. Init decides from the network date fields whether the free spin is
 * available, and ChouJiangClick spends it. Awardcalculate picks a weighted prize, spins
 * TR_turntable to an angle inside that prize's range and schedules PointerStop for when the spin
 * ends. GetAward then grants the prize through LiBaoCenter or opens awardpanel, and reports it
 * through netio. CanClick blocks another spin, and closing the panel, for the length of the spin;
 * the TA popup closes after one second or earlier through TAClose.
 */
using UnityEngine;

public class Turntable : MonoBehaviour {

    private Player player;
    public TweenRotation TR_turntable;
    public TweenRotation TR_pointer;
    public GameObject tishi;
    [SerializeField]
    private LibaoPanelEffect effect;
    [SerializeField]
    private UIButton ChouJiang;
    [SerializeField]
    private MainUI_biaotiBtnClick biaoti;
    [SerializeField]
    private TweenAlpha TA;
    [SerializeField]
    private UIButton AwardSprite;
    /// <summary>
    /// Id of the pending one-second auto-close timer; set to -1 once that timer has fired or been
    /// cancelled.
    /// </summary>
    private int Taskid;
    [SerializeField]
    private UIInput input;
    [SerializeField]
    private GameObject awardpanel;
    [SerializeField]
    private UILabel errorlabel;
    [SerializeField]
    private NetIO netio;
    /// <summary>
    /// Set only for the prizes that open awardpanel, and sent together with the input text by
    /// awardpanelclose.
    /// </summary>
    private string awardid;


    /// <summary>
    /// False for TR_turntable.duration after a spin starts.
    /// </summary>
    private bool CanClick = true;
    /// <summary>
    /// Lets only the first TAClose call per popup start the reverse fade; TAHide resets it when the
    /// fade ends.
    /// </summary>
    private bool IsFirstClose = true;

    private int angeletest;

    /// <summary>
    /// Roll from 1 to 10000; ransum is the running total of the scaled probabilities.
    /// </summary>
    int ran;
    int ransum;

    public int testindex;

    void Awake()
    {

        player = Player.GetInstance();
    }
    void OnEnable()
    {
        Init();
    }
    public void Show()
    {
        NGUITools.SetActive(this.gameObject,true);
        effect.EffectStart();
    }
    public void init1()
    {
        if (player == null)
        {
            player = Player.GetInstance();
        }
        Init();
    }
    private void Init()
    {
        // If no spin has been used, the button shows the ready sprite. Otherwise a new spin is
        // granted once the network date is at least one day after the stored last-spin date. All
        // three network fields must be non-zero; without them the button stays in its used state.
        if (!player.CheckAwardGet_ChouJiang)
        {
            ChouJiang.normalSprite = "choujiang_lijichoujiang";
            if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
            {
                player.ChouJiangTimeUpdate();
            }
        }
        else
        {
            if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
            {
                // new DateTime throws if the stored last-spin fields do not form a valid date.
                System.DateTime Last = new System.DateTime(player.lastyear_ChouJiang, player.lastmonth_ChouJiang, player.lastday_ChouJiang);
                System.DateTime CurDay = new System.DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);
                // Both values are midnight dates, so the same calendar day gives 0 days and the
                // next day gives 1.
                System.TimeSpan span = CurDay - Last;
                int days = span.Days;
                if (days > 0)
                {
                    player.CheckAwardGet_ChouJiang = false;
                    ChouJiang.normalSprite = "choujiang_lijichoujiang";
                    player.ChouJiangFreeUpdate();
                    player.ChouJiangTimeUpdate();
                }
                else
                {
                    ChouJiang.normalSprite = "choujiang_lijichoujiangfuck";
                }
            }
            else
            {
                ChouJiang.normalSprite = "choujiang_lijichoujiangfuck";
            }
        }
    }
    public void ChouJiangClick()
    {
        if (CanClick)
        {
            if (!player.CheckAwardGet_ChouJiang)
            {
                // CanClick comes back after TR_turntable.duration, the same delay after which
                // PointerStop runs.
                CanClick = false;
                TimeHelper.GetInstance.AddTimer(TR_turntable.duration, () =>
                {
                    CanClick = true;
                });
                TR_pointer.enabled = true;
                Awardcalculate();
                // Marks the spin as used before Init, so Init refreshes the button sprite from the
                // new state.
                player.CheckAwardGet_ChouJiang = true;
                player.ChouJiangFreeUpdate();
                Init();
                player.AudioPlay("dianjianniu");
                LogWrite.LogError(player.ChouJiangCount + "  " + System.DateTime.Now);
                NGUITools.SetActive(tishi,false);
            }
        }
    }
    /// <summary>
    /// 计算奖励
    /// </summary>
    private void Awardcalculate()
    {
        // Integer Random.Range excludes its upper bound, so ran is 1 to 10000.
        ran = UnityEngine.Random.Range(1, 10001);
        ransum = 0;
        for(int i=0;i<player.truntabledatas.Count;i++)
        {
            // Probabilities are scaled by 10000, truncated by the int cast and summed in list
            // order; the first entry whose sum reaches ran wins. For example, 0.3 and 0.5 give
            // sums 3000 and 8000, so ran 4200 picks entry 1.
            ransum += (int)(player.truntabledatas[i].probability * 10000);
            if(ransum >= ran)
            {
                TR_turntable.from = new Vector3(0, 0, TR_turntable.transform.localEulerAngles.z);
                // Keeps the stop angle at least 10 degrees inside the entry's range; with min 0
                // and max 45 the result is 10 to 34, because max-10 is excluded.
                int  angle = UnityEngine.Random.Range(player.truntabledatas[i].min+10,player.truntabledatas[i].max-10);
                int index = i;
                // When player.canchoujiang is false, an angle in 90–135, 180–225 or 315–360 is
                // replaced by 250, and the prize by index 5.
                if(!player.canchoujiang)
                {
                    if ((angle <= 135 && angle >= 90) || (angle <= 225 && angle >= 180) || (angle <= 360 && angle >= 315))
                    {
                        angle = 250;
                        index = 5;
                    }
                }
                
                // 2520 adds seven full turns to the target angle, and from starts at the wheel's
                // current z, so each spin continues from where the last one stopped.
                TR_turntable.to = new Vector3(0, 0, 2520 + angle);
                TR_turntable.ResetToBeginning();
                TR_turntable.Play(true);
                // The pointer tween slows in steps: 0.05 s at the start, 0.1 s at half the spin,
                // 0.2 s at three quarters and 0.3 s at 0.95 of the duration.
                TR_pointer.duration = 0.05f;
                LogWrite.Log(ran);
                TimeHelper.GetInstance.AddTimer(TR_turntable.duration/2, () =>
                {
                    TR_pointer.duration = 0.1f;
                });
                TimeHelper.GetInstance.AddTimer(TR_turntable.duration / 2+TR_turntable.duration/4, () =>
                {
                    TR_pointer.duration = 0.2f;
                });
                TimeHelper.GetInstance.AddTimer(TR_turntable.duration / 2 + TR_turntable.duration / 4+ TR_turntable.duration/5, () =>
                {
                    TR_pointer.duration = 0.3f;
                });
                TimeHelper.GetInstance.AddTimer(TR_turntable.duration, () =>
                {
                    PointerStop(index);
                });
                
                // Stops at the first matching entry, so only one spin and one PointerStop are
                // scheduled.
                break;
            }
        }
        
    }
    /// <summary>
    /// 转盘停下时调用
    /// </summary>
    /// <param name="index">奖励序号（从0开始顺时针）</param>
    private void PointerStop(int index)
    {
        // Stops the pointer's motion and resets its rotation before the prize is granted.
        TR_pointer.enabled = false;
        TR_pointer.transform.localEulerAngles = Vector3.zero;
        GetAward(index);
    }
    /// <summary>
    /// 获取奖励
    /// </summary>
    private void GetAward(int index)
    {
        // index follows the order of truntabledatas; cases 2, 4 and 7 open awardpanel and record
        // awardid instead of showing the TA popup.
        switch(index)
        {
            case 0:
                LogWrite.Log("无敌护盾*3  "+System.DateTime.Now);
                LiBaoCenter.Getinstance.ItemAdd(3,3);
                TAShow(index);
                netio.turntablemessagesendaward("6");
                break;
            case 1:
                LogWrite.Log("金币*500  "+System.DateTime.Now);
                LiBaoCenter.Getinstance.GoldAdd(500);
                TAShow(index);
                netio.turntablemessagesendaward("7");
                break;
            case 2:
                LogWrite.Log("话费50元  "+System.DateTime.Now);
                NGUITools.SetActive(awardpanel,true);
                netio.turntablemessagesendaward("1");
                awardid = "1";
                break;
            case 3:
                LogWrite.Log("必杀绝技*5  " + System.DateTime.Now);
                LiBaoCenter.Getinstance.ItemAdd(4,5);
                TAShow(index);
                netio.turntablemessagesendaward("5");
                break;
            case 4:
                LogWrite.Log("话费10元  " + System.DateTime.Now);
                NGUITools.SetActive(awardpanel,true);
                netio.turntablemessagesendaward("3");
                awardid = "3";
                break;
            case 5:
                LogWrite.Log("金币*200  " + System.DateTime.Now);
                LiBaoCenter.Getinstance.GoldAdd(200);
                TAShow(index);
                netio.turntablemessagesendaward("8");
                break;
            case 6:
                LogWrite.Log("飞鹰战车/钻石*100  " + System.DateTime.Now);
                // If equipment 15 is already unlocked, diamonds are added and popup 8 is shown;
                // otherwise the equipment is unlocked.
                if(player.EquipLockState(15))
                {
                    LiBaoCenter.Getinstance.ZuanshiAdd(100);
                    TAShow(8);
                }
                else
                {
                    LiBaoCenter.Getinstance.EquipUnlockById(15);
                    TAShow(index);
                }
                netio.turntablemessagesendaward("4");
                break;
            case 7:
                LogWrite.Log("话费30元 " + System.DateTime.Now);
                NGUITools.SetActive(awardpanel,true);
                netio.turntablemessagesendaward("2");
                awardid = "2";
                break;
        }
        // An active object named ReturnKey with a GetKey component must exist, since
        // GameObject.Find looks it up on every prize.
        GameObject.Find("ReturnKey").GetComponent<GetKey>().getProbability1();
    }





    #region 通用界面
    /// <summary>
    /// 关闭面板
    /// </summary>
    public void ClosePanel()
    {
        // Ignored while a spin is running.
        if (CanClick)
        {
            player.AudioPlay("dianjianniu");
            effect.Close(hidepanel);
        }
        
    }
    /// <summary>
    /// 在回调中隐藏此界面
    /// </summary>
    private void hidepanel()
    {
        NGUITools.SetActive(this.gameObject,false);
    }

    #endregion

    private void TAShow(int index)
    {
        // Picks the popup sprite for the prize; index 8 comes only from GetAward case 6.
        switch (index)
        {
            case 0:
                AwardSprite.normalSprite = "choujiang_a3";
                break;
            case 1:
                AwardSprite.normalSprite = "choujiang_a5";
                break;
            case 2:
                AwardSprite.normalSprite = "choujiang_a1";
                break;
            case 3:
                AwardSprite.normalSprite = "choujiang_a4";
                break;
            case 4:
                AwardSprite.normalSprite = "choujiang_a1";
                break;
            case 5:
                AwardSprite.normalSprite = "choujiang_a1";
                break;
            case 6:
                AwardSprite.normalSprite = "choujiang_a6";
                break;
            case 7:
                AwardSprite.normalSprite = "choujiang_a1";
                break;
            case 8:
                AwardSprite.normalSprite = "choujiang_a2";
                break;
        }
        NGUITools.SetActive(TA.gameObject,true);
        TA.PlayForward();
        //设置自动关闭，手动关闭和它互相切断
        Taskid=TimeHelper.GetInstance.AddTimer(1f,()=>
            {
                // Taskid is cleared before TAClose so TAClose does not delete the timer that is
                // already running.
                Taskid = -1;
                TAClose();
            },false,null,false);
        player.AudioPlay("zhuangbeiqianghua");

    }
    
    /// <summary>
    /// 关闭提示
    /// </summary>
    public void TAClose()
    {
        // Only the first call per popup starts the reverse fade and schedules TAHide after
        // TA.duration; every call cancels the auto-close timer if it is still pending.
        if(IsFirstClose)
        {
            IsFirstClose = false;
            TimeHelper.GetInstance.AddTimer(TA.duration, () =>
            {
                TAHide();
            });
            TA.PlayReverse();
        }
        //取消自动关闭
        if(Taskid != -1)
        {
           TimeHelper.GetInstance.DelTimer(Taskid);
           Taskid = -1;
        }
        
    }
    private void TAHide()
    {
        IsFirstClose = true;
        NGUITools.SetActive(TA.gameObject,false);
    } 

    public void awardpanelclose()
    {
        // Input shorter than 11 characters shows errorlabel and keeps the panel open; otherwise
        // the text is sent with awardid and the panel closes.
        if(input.value.Length < 11)
        {
            NGUITools.SetActive(errorlabel.gameObject,true);
        }
        else
        {
            netio.turntablemessagesend(input.value,awardid);
            NGUITools.SetActive(errorlabel.gameObject,false);
            NGUITools.SetActive(awardpanel,false);
        }
    }
}
