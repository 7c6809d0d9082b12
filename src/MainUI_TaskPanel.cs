/*
 * Drives a task panel with three tabs, each of which fills one shared pool of row objects from a
 * list of task ids held by the Player singleton. The greenhandtaskC, DayTaskC and achievementTaskC
 * handlers swap the highlighted tab button, set CurTaskType and refill the rows. For each row,
 * TaskFinishStateinit compares a player counter with the task's target and picks an in-progress,
 * claimable or claimed look. CurTaskType and curtaskindex_id are the shared state: the first picks
 * the counters and the award category, and the second maps each visible row back to its task id so
 * a claim button can find it. Show opens the panel with a scale tween, and hide plays it in
 * reverse, with panelclose running when that reverse tween finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainUI_TaskPanel : MonoBehaviour
{
    [SerializeField]
    private GameObject task;
    [SerializeField]
    private TweenScale TS;
    [SerializeField]
    private MaainUI_TaskWrap TaskWrap;
    [SerializeField]
    private GameObject greenhandtaskClick;
    [SerializeField]
    private GameObject DayTaskClick;
    [SerializeField]
    private GameObject achievementTaskClick;
    [SerializeField]
    private GameObject greenhandtask;
    [SerializeField]
    private GameObject DayTask;
    [SerializeField]
    private GameObject achievementTask;
    [SerializeField]
    private MainUI_biaotiBtnClick biaoti;
    [SerializeField]
    private MainUI_MenuBtnClick menubtn;

    private float itemhight = 0;

    /// <summary>
    /// Reusable row objects. Row i displays the i-th id of whichever task list is current, so the
    /// pool must hold at least as many rows as the longest list, or the fill loops index past its
    /// end.
    /// </summary>
    public List<GameObject> taskitems = new List<GameObject>();
    public int maxshownum;

    private bool isfirst = true;
    /// <summary>
    /// Holds "Greenhandtask", "DayTask" or "AchievementTask". Any other value makes the tab toggles
    /// and the award branch in AwardGetDeal do nothing.
    /// </summary>
    private string CurTaskType;

    /// <summary>
    /// Row-to-task-id map for the current tab: entry i is the taskdatas id shown in taskitems[i].
    /// Each fill method clears it and rebuilds it in row order, and AwardGetDeal relies on that
    /// order to look up a claimed row's task.
    /// </summary>
    private ArrayList curtaskindex_id = new ArrayList();
    /// <summary>
    /// Assigned in Start, so Show, Init and the tab handlers must not run before Start.
    /// </summary>
    private Player player;

    [SerializeField]
    private TweenPosition TP_Down;

    /// <summary>
    /// Becomes true once the daily date check has run with a known network date, whether or not it
    /// reset anything, so Show repeats the check only if Start found no date yet.
    /// </summary>
    private bool DaytaskClear = false;

    // Use this for initialization
    void Start()
    {
        // Starts on the Greenhandtask tab, which matches the list that Init fills.
        CurTaskType = "Greenhandtask";

        player = Player.GetInstance();

        // Sets the tween to move from the current local position to a point 10 units lower on y,
        // then plays it forward.
        this.TP_Down.from = this.TP_Down.transform.localPosition;
        this.TP_Down.to = new Vector3(this.TP_Down.from.x, this.TP_Down.from.y - 10, this.TP_Down.from.z);
        this.TP_Down.Play(true);

        // Unity's Invoke fills the rows and badges 0.1 seconds later instead of during Start.
        this.Invoke("Init",0.1f);

        // A zero day, month or year means the network date is not known yet, so the daily check is
        // left for Show.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            // The stored last-task day, month and year must form a valid calendar date, or the
            // DateTime constructor throws.
            System.DateTime TaskDate = new System.DateTime(player.lastyerar_task, player.lastmonth_task, player.lastday_task);
            System.DateTime CurDate = new System.DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);

            // TimeSpan.Days counts whole days. The next calendar day gives 1 and triggers the
            // reset, and the same day gives 0. A current date earlier than the stored one gives a
            // negative value and no reset.
            if ((CurDate - TaskDate).Days >= 1)
            {
                // 清零每天副本挑战
                player.GuankatiaozhanCountClear_Day();
            }

            // Marked done even when no reset happened, so Show does not repeat the check.
            DaytaskClear = true;
        }
    }

    public void Show()
    {
        // Same daily check as in Start, run here only when Start could not run it.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0 && !DaytaskClear)
        {
            System.DateTime TaskDate = new System.DateTime(player.lastyerar_task, player.lastmonth_task, player.lastday_task);
            System.DateTime CurDate = new System.DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);

            if ((CurDate - TaskDate).Days >= 1)
            {
                // 清零每天副本挑战
                player.GuankatiaozhanCountClear_Day();
            }

            DaytaskClear = true;
        }

        // Rebuilds the rows and the tab badges from the player's current data each time the panel
        // opens.
        this.Init();

        // Tells the title component that this panel is current; panelclose sets the name back.
        this.biaoti.curpanelname = "TaskPanel";

        NGUITools.SetActive(task, true);
        // Removes the panelclose callback that hide attached. Left in place, that callback would
        // fire when the opening tween finished and close the panel again.
        TS.onFinished.Clear();
        TS.Play(true);

        // Reopens on the Greenhandtask tab on every Show. Because greenhandtaskC refills the rows,
        // GreenhandtaskInit runs twice per Show, once through Init and once here.
        this.greenhandtaskC();
    }

    public void hide()
    {
        // Plays the scale tween in reverse, and the panel is deactivated only when that tween
        // finishes, through panelclose.
        TS.Play(false);
        TS.SetOnFinished(() => { panelclose(); });
    }

    /// <summary>
    /// Fills the rows with the Greenhandtask list whatever CurTaskType holds, then refreshes the
    /// finished-count badges.
    /// </summary>
    public void Init()
    {
        GreenhandtaskInit();

        TaskTitleinit();
    }

    /// <summary>
    /// Fills row i from the task id at Greenhandtasks[i] and records that id in curtaskindex_id,
    /// then deactivates the unused rows after the list's end.
    /// </summary>
    void GreenhandtaskInit()
    {
        // The wrap component receives the row count before PanelPostionRest is called at the end
        // of the fill.
        TaskWrap.allitemnum = player.Greenhandtasks.Length;
        curtaskindex_id.Clear();
        for (int i = 0; i < player.Greenhandtasks.Length; i++)
        {
            // The value called index here is a task id into taskdatas, not a row number; the row
            // is i.
            int index = player.Greenhandtasks[i];

            taskitems[i].transform.Find("taskname/taskname").GetComponent<UISprite>().spriteName = player.taskdatas[index].tasknameico;
            taskitems[i].transform.Find("taskcontext").GetComponent<UISprite>().spriteName = player.taskdatas[index].taskintroduce;

            UILabel tarLabel = taskitems[i].transform.Find("progress/TarLabel").GetComponent<UILabel>();
            // The target count is written first because TaskFinishStateinit may overwrite it, as
            // it does for task type 8.
            tarLabel.text = player.taskdatas[index].asknum.ToString();

            // Sets the progress bar, the state sprite, the claim button and the masks for this
            // row.
            this.TaskFinishStateinit(i, index);

            NGUITools.SetActive(taskitems[i], true);

            // Added in row order so that curtaskindex_id[i] matches taskitems[i].
            curtaskindex_id.Add(index);

            // 处理奖励类型的选择
            if (player.taskdatas[index].Awardkind == 1)
            {
                // Award kinds 1 and 2 each get their own sprite, plus a currency word after the
                // amount; for example, kind 1 with awardnum 50 gives "50金币". Any other kind leaves
                // whatever sprite and text the row showed last.
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "jinbibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "金币";
            }
            else if (player.taskdatas[index].Awardkind == 2)
            {
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "zhuanshibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "钻石";
            }
        }
        // Rows past the list's end are deactivated. With 3 ids and 4 rows, only row 3 is hidden.
        for (int i = player.Greenhandtasks.Length; i < taskitems.Count; i++)
        {
            NGUITools.SetActive(taskitems[i], false);
        }

        TaskWrap.PanelPostionRest();
    }

    /// <summary>
    /// Same row fill as GreenhandtaskInit, driven by player.DayTasks. DayTaskC sets CurTaskType to
    /// "DayTask" before calling this, so story, unlimited and challenge tasks read the player's
    /// temp counters.
    /// </summary>
    void DayTaskInit()
    {
        TaskWrap.allitemnum = player.DayTasks.Length;
        curtaskindex_id.Clear();
        for (int i = 0; i < player.DayTasks.Length; i++)
        {
            int index = player.DayTasks[i];

            taskitems[i].transform.Find("taskname/taskname").GetComponent<UISprite>().spriteName = player.taskdatas[index].tasknameico;
            taskitems[i].transform.Find("taskcontext").GetComponent<UISprite>().spriteName = player.taskdatas[index].taskintroduce;

            UILabel tarLabel = taskitems[i].transform.Find("progress/TarLabel").GetComponent<UILabel>();
            tarLabel.text = player.taskdatas[index].asknum.ToString();

            this.TaskFinishStateinit(i, index);

            NGUITools.SetActive(taskitems[i], true);

            curtaskindex_id.Add(index);

            // 处理奖励类型的选择
            if (player.taskdatas[index].Awardkind == 1)
            {
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "jinbibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "金币";
            }
            else if (player.taskdatas[index].Awardkind == 2)
            {
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "zhuanshibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "钻石";
            }
        }
        for (int i = player.DayTasks.Length; i < taskitems.Count; i++)
        {
            NGUITools.SetActive(taskitems[i], false);
        }

        TaskWrap.PanelPostionRest();
    }

    /// <summary>
    /// Same row fill for player.AchievementTasks. Here each row is activated after its award fields
    /// are set, with the same end result as the other two lists.
    /// </summary>
    void AchievementTaskInit()
    {
        TaskWrap.allitemnum = player.AchievementTasks.Length;
        curtaskindex_id.Clear();
        for (int i = 0; i < player.AchievementTasks.Length; i++)
        {
            int index = player.AchievementTasks[i];

            taskitems[i].transform.Find("taskname/taskname").GetComponent<UISprite>().spriteName = player.taskdatas[index].tasknameico;
            taskitems[i].transform.Find("taskcontext").GetComponent<UISprite>().spriteName = player.taskdatas[index].taskintroduce;

            UILabel tarLabel = taskitems[i].transform.Find("progress/TarLabel").GetComponent<UILabel>();
            tarLabel.text = player.taskdatas[index].asknum.ToString();

            this.TaskFinishStateinit(i, index);

            // 处理奖励类型的选择
            if (player.taskdatas[index].Awardkind == 1)
            {
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "jinbibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "金币";
            }
            else if (player.taskdatas[index].Awardkind == 2)
            {
                taskitems[i].transform.Find("award/Moneykind").GetComponent<UISprite>().spriteName = "zhuanshibit";
                taskitems[i].transform.Find("award/Label").GetComponent<UILabel>().text = player.taskdatas[index].awardnum.ToString() + "钻石";
            }

            NGUITools.SetActive(taskitems[i], true);

            curtaskindex_id.Add(index);
        }
        // Hides the rows beyond the achievement list so that entries from a longer previous list
        // do not stay visible.
        for (int i = player.AchievementTasks.Length; i < taskitems.Count; i++)
        {
            NGUITools.SetActive(taskitems[i], false);
        }

        TaskWrap.PanelPostionRest();
    }

    /// <summary>
    /// Sets one row's progress and state. The index parameter is the row in taskitems, and id is
    /// the task's key into taskdatas. The task type picks which player counter is compared with the
    /// target asknum and which of the four taskcontext labels shows that target; the other three
    /// labels are hidden.
    /// </summary>
    void TaskFinishStateinit(int index, int id)
    {
        int finishtype = player.taskdatas[id].taskfinishType;
        int finishneednum = player.taskdatas[id].asknum;
        bool taskfinish = false;

        // The target goes to Label for types 1 to 4, to Label3 for type 5, to Label2 for types 6
        // and 7, and to Label1 for type 8.
        switch (finishtype)
        {
            case 1://通关剧情
                // On the DayTask tab the *temp counter is read; the other tabs read the cumulative
                // counter.
                if (CurTaskType != "DayTask")
                {
                    if (player.StoryModelcount >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        // This branch is only reached when the count is below the target, so the
                        // fill stays under 1; for example, StoryModelcount 3 with asknum 5 gives
                        // 0.6 and the label "3". A target of zero with a non-negative count takes
                        // the finished branch instead of this division.
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.StoryModelcount / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.StoryModelcount.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }
                else
                {
                    if (player.StoryModelcounttemp >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.StoryModelcounttemp / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.StoryModelcounttemp.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }

                break;
            case 2://通关无限
                if (CurTaskType != "DayTask")
                {
                    if (player.UnlimitedModelcount >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.UnlimitedModelcount / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.UnlimitedModelcount.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }
                else
                {
                    if (player.UnlimitedModelcounttemp >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.UnlimitedModelcounttemp / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.UnlimitedModelcounttemp.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }

                break;
            case 3://通关挑战
                if (CurTaskType != "DayTask")
                {
                    if (player.ChallengeModelCount >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.ChallengeModelCount / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.ChallengeModelCount.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }
                else
                {
                    if (player.ChallengeModelCounttemp >= finishneednum)
                    {
                        taskfinish = true;
                    }
                    else
                    {
                        taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.ChallengeModelCounttemp / finishneednum;
                        taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.ChallengeModelCounttemp.ToString();
                    }

                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                    NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                    taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                }

                break;
            case 4://装备强化
                // Types 4 to 8 read one counter whichever tab is active; they have no temp
                // variant.
                if (player.equipintensifycount >= finishneednum)
                {
                    taskfinish = true;
                }
                else
                {
                    taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.equipintensifycount / finishneednum;
                    taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.equipintensifycount.ToString();
                }

                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                taskitems[index].transform.Find("taskcontext/Label").GetComponent<UILabel>().text = finishneednum.ToString();
                break;
            case 5://努力升星
                if (player.xingxinghave >= finishneednum)
                {
                    taskfinish = true;
                }
                else
                {
                    taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.xingxinghave / finishneednum;
                    taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.xingxinghave.ToString();
                }

                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, true);
                taskitems[index].transform.Find("taskcontext/Label3").GetComponent<UILabel>().text = finishneednum.ToString();
                break;
            case 6://怪物杀手
                if (player.monsterkillcount >= finishneednum)
                {
                    taskfinish = true;
                }
                else
                {
                    taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.monsterkillcount / finishneednum;
                    taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.monsterkillcount.ToString();
                }

                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                taskitems[index].transform.Find("taskcontext/Label2").GetComponent<UILabel>().text = finishneednum.ToString();
                break;
            case 7://BOSS屠戮
                if (player.bosskillcount >= finishneednum)
                {
                    taskfinish = true;
                }
                else
                {
                    taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.bosskillcount / finishneednum;
                    taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.bosskillcount.ToString();
                }

                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                taskitems[index].transform.Find("taskcontext/Label2").GetComponent<UILabel>().text = finishneednum.ToString();
                break;
            case 8://百炼神兵
                if (player.equipcount_20 >= 1)
                {
                    taskfinish = true;
                }
                else
                {
                    // The target here is fixed at 1 instead of asknum, and TarLabel is rewritten
                    // to "1". With equipcount_20 at 0, the fill is 0 and curLabel shows "0".
                    taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = (float)player.equipcount_20 / 1;
                    taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = player.equipcount_20.ToString();
                    taskitems[index].transform.Find("progress/TarLabel").GetComponent<UILabel>().text = "1";
                }

                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label1").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label2").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskcontext/Label3").gameObject, false);
                // Label1 receives the fixed text "10" instead of the target.
                taskitems[index].transform.Find("taskcontext/Label1").GetComponent<UILabel>().text = "10";
                break;
            // An unknown type leaves taskfinish false and writes no progress, so the fill and
            // curLabel keep whatever this row showed for its previous task.
            default:
                break;
        }

        // A finished task whose id passes finishtasksContain is shown as claimed, with the
        // renwu-ok sprite and both masks. Otherwise it is claimable and Btn_Get is shown. Both
        // cases set a full bar.
        if (taskfinish)
        {
            if (player.finishtasksContain(id))
            {
                NGUITools.SetActive(taskitems[index].transform.Find("Btn_Get").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("TaskState").gameObject, true);
                taskitems[index].transform.Find("TaskState").GetComponent<UISprite>().spriteName = "renwu-ok";
                NGUITools.SetActive(taskitems[index].transform.Find("taskname/mask").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("award/mask").gameObject, true);
            }
            else
            {
                NGUITools.SetActive(taskitems[index].transform.Find("Btn_Get").gameObject, true);
                NGUITools.SetActive(taskitems[index].transform.Find("TaskState").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("taskname/mask").gameObject, false);
                NGUITools.SetActive(taskitems[index].transform.Find("award/mask").gameObject, false);
            }

            taskitems[index].transform.Find("progress/progress/progressSprite").GetComponent<UISprite>().fillAmount = 1;
            // In the finished state the current-count label shows the target, not the player's
            // actual counter.
            taskitems[index].transform.Find("progress/curLabel").GetComponent<UILabel>().text = finishneednum.ToString();
        }
        else
        {
            // Unfinished tasks never show Btn_Get, so a claim can only start from a finished,
            // unclaimed row.
            NGUITools.SetActive(taskitems[index].transform.Find("Btn_Get").gameObject, false);
            NGUITools.SetActive(taskitems[index].transform.Find("TaskState").gameObject, true);
            taskitems[index].transform.Find("TaskState").GetComponent<UISprite>().spriteName = "renwu-jinxingzhong";
            NGUITools.SetActive(taskitems[index].transform.Find("taskname/mask").gameObject, false);
            NGUITools.SetActive(taskitems[index].transform.Find("award/mask").gameObject, false);
        }
    }

    /// <summary>
    /// Updates the finished-count badge on both the normal and the highlighted button of each tab,
    /// and hides both badges when the count is zero or below. For example, DayTaskFinishcount 2
    /// shows "2" on both DayTask badges.
    /// </summary>
    void TaskTitleinit()
    {
        if (player.GreenhandtaskFinishcount <= 0)
        {
            NGUITools.SetActive(greenhandtaskClick.transform.Find("title").gameObject, false);
            NGUITools.SetActive(greenhandtask.transform.Find("title").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(greenhandtaskClick.transform.Find("title").gameObject, true);
            NGUITools.SetActive(greenhandtask.transform.Find("title").gameObject, true);

            greenhandtaskClick.transform.Find("title/Label").GetComponent<UILabel>().text = player.GreenhandtaskFinishcount.ToString();
            greenhandtask.transform.Find("title/Label").GetComponent<UILabel>().text = player.GreenhandtaskFinishcount.ToString();
        }

        if (player.DayTaskFinishcount <= 0)
        {
            NGUITools.SetActive(DayTaskClick.transform.Find("title").gameObject, false);
            NGUITools.SetActive(DayTask.transform.Find("title").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(DayTaskClick.transform.Find("title").gameObject, true);
            NGUITools.SetActive(DayTask.transform.Find("title").gameObject, true);

            DayTaskClick.transform.Find("title/Label").GetComponent<UILabel>().text = player.DayTaskFinishcount.ToString();
            DayTask.transform.Find("title/Label").GetComponent<UILabel>().text = player.DayTaskFinishcount.ToString();
        }

        if (player.AchievementFinishcount <= 0)
        {
            NGUITools.SetActive(achievementTaskClick.transform.Find("title").gameObject, false);
            NGUITools.SetActive(achievementTask.transform.Find("title").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(achievementTaskClick.transform.Find("title").gameObject, true);
            NGUITools.SetActive(achievementTask.transform.Find("title").gameObject, true);

            achievementTaskClick.transform.Find("title/Label").GetComponent<UILabel>().text = player.AchievementFinishcount.ToString();
            achievementTask.transform.Find("title/Label").GetComponent<UILabel>().text = player.AchievementFinishcount.ToString();
        }
    }

    /// <summary>
    /// Runs after the reverse scale tween. It sets the title component's current panel name back to
    /// "Panel_Menu" and deactivates the panel root.
    /// </summary>
    void panelclose()
    {
        this.biaoti.curpanelname = "Panel_Menu";
        NGUITools.SetActive(task, false);
    }

    //绿手任务
    public void greenhandtaskClickC()
    {
    }

    //日常任务
    public void DayTaskClickC()
    {
    }

    //成就任务
    public void achievementTaskClickC()
    {
    }

    /// <summary>
    /// HideCurClickBtn must run while CurTaskType still names the previous tab, so that tab's
    /// highlighted button is swapped back before the new tab is set and highlighted.
    /// </summary>
    public void greenhandtaskC()
    {
        HideCurClickBtn();
        CurTaskType = "Greenhandtask";
        ShowCurClickBtn();
        GreenhandtaskInit();

        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// CurTaskType must be set before DayTaskInit, because TaskFinishStateinit reads it to choose
    /// the temp counters.
    /// </summary>
    public void DayTaskC()
    {
        HideCurClickBtn();
        CurTaskType = "DayTask";
        ShowCurClickBtn();
        DayTaskInit();

        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// Switches to the achievement list with the same hide, set, show and fill sequence as the
    /// other tabs.
    /// </summary>
    public void achievementTaskC()
    {
        HideCurClickBtn();
        CurTaskType = "AchievementTask";
        ShowCurClickBtn();
        AchievementTaskInit();

        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// Each tab has a highlighted object (its *Click field) and a normal one. This method and
    /// ShowCurClickBtn switch which object of a pair is active.
    /// </summary>
    void HideCurClickBtn()
    {
        if (CurTaskType == "Greenhandtask")
        {
            NGUITools.SetActive(greenhandtaskClick, false);
            NGUITools.SetActive(greenhandtask, true);
        }
        else if (CurTaskType == "DayTask")
        {
            NGUITools.SetActive(DayTaskClick, false);
            NGUITools.SetActive(DayTask, true);
        }
        else if (CurTaskType == "AchievementTask")
        {
            NGUITools.SetActive(achievementTaskClick, false);
            NGUITools.SetActive(achievementTask, true);
        }
    }

    /// <summary>
    /// Mirror of HideCurClickBtn for the new CurTaskType. An unknown value leaves every pair
    /// unchanged.
    /// </summary>
    void ShowCurClickBtn()
    {
        if (CurTaskType == "Greenhandtask")
        {
            NGUITools.SetActive(greenhandtaskClick, true);
            NGUITools.SetActive(greenhandtask, false);
        }
        else if (CurTaskType == "DayTask")
        {
            NGUITools.SetActive(DayTaskClick, true);
            NGUITools.SetActive(DayTask, false);
        }
        else if (CurTaskType == "AchievementTask")
        {
            NGUITools.SetActive(achievementTaskClick, true);
            NGUITools.SetActive(achievementTask, false);
        }
    }

    /// <summary>
    /// Claim buttons for the first four rows. Each passes a fixed row index from 0 to 3, so only
    /// rows 0 to 3 can be claimed through these handlers.
    /// </summary>
    public void AwardgetClick1()
    {
        AwardGetDeal(0);
    }
    public void AwardgetClick2()
    {
        AwardGetDeal(1);
    }
    public void AwardgetClick3()
    {
        AwardGetDeal(2);
    }
    public void AwardgetClick4()
    {
        AwardGetDeal(3);
    }

    /// <summary>
    /// Claims the award of the given row. It marks the row as claimed at once, finds the task id
    /// through curtaskindex_id and reports the claim to the player under the tab's category string.
    /// It then updates the currency display and refreshes the counts, badges and menu buttons.
    /// </summary>
    void AwardGetDeal(int index)
    {
        Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
        
        // Applies the same look as the claimed state in TaskFinishStateinit directly, without
        // refilling the row.
        NGUITools.SetActive(taskitems[index].transform.Find("Btn_Get").gameObject, false);
        NGUITools.SetActive(taskitems[index].transform.Find("TaskState").gameObject, true);
        taskitems[index].transform.Find("TaskState").GetComponent<UISprite>().spriteName = "renwu-ok";
        NGUITools.SetActive(taskitems[index].transform.Find("taskname/mask").gameObject, true);
        NGUITools.SetActive(taskitems[index].transform.Find("award/mask").gameObject, true);

        int taskid;

        // These stay -1 when CurTaskType matches no tab, so no currency update follows.
        int awardnum = -1;
        int awardkind = -1;

        if (CurTaskType == "Greenhandtask")
        {
            // The row index must be below curtaskindex_id.Count, or the ArrayList indexer throws.
            // The map belongs to whichever tab last filled the rows.
            taskid = (int)curtaskindex_id[index];

            // The award amount and kind are read before TaskFnishAwardGet is called.
            awardnum = player.taskdatas[taskid].awardnum;
            awardkind = player.taskdatas[taskid].Awardkind;

            player.TaskFnishAwardGet("Greenhandtask", taskid);
        }
        else if (CurTaskType == "DayTask")
        {
            taskid = (int)curtaskindex_id[index];

            awardnum = player.taskdatas[taskid].awardnum;
            awardkind = player.taskdatas[taskid].Awardkind;

            player.TaskFnishAwardGet("DayTask", taskid);
        }
        else if (CurTaskType == "AchievementTask")
        {
            taskid = (int)curtaskindex_id[index];

            awardnum = player.taskdatas[taskid].awardnum;
            awardkind = player.taskdatas[taskid].Awardkind;

            player.TaskFnishAwardGet("AchievementTask", taskid);
        }

        // Kind 1 goes to goldUpdate and kind 2 goes to zuanshiupdate, each with the task's
        // awardnum. Other kinds update neither.
        if (awardkind == 1)
        {
            biaoti.goldUpdate(awardnum, true);
        }
        else if (awardkind == 2)
        {
            biaoti.zuanshiupdate(awardnum, true);
        }

        // Called before TaskTitleinit so that the badges read the player's counts after this call.
        player.TaskFinishAwardCountGet();

        TaskTitleinit();

        // menubtn is reinitialised last, after the player's data has changed.
        menubtn.Init();
    }
}
