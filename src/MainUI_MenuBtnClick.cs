/*
 * Drives the main menu panel. At start it shows or hides a group of objects and one button
 * according to two string flags on the Player singleton, and a second later compares the network
 * date with the stored year and month to call player.baoyuebuy(false). Each time the panel is
 * enabled it writes its name into the title controller and, after 0.2 seconds, refreshes the task
 * button badge. The click handlers either hide this panel and ask the switch panel to go to
 * "CanKuPanel" with callbacks that pick the tab and sort order, or open other panels.
 */
using UnityEngine;
public class MainUI_MenuBtnClick : MonoBehaviour
{
    [SerializeField]
    private GameObject CanKuPanel;
    [SerializeField]
    private MainUI_biaotiBtnClick mainbiao;
    [SerializeField]
    private MainUI_CanKuBtnClick maincankubtnclick;
    [SerializeField]
    private GameObject ModelSelectPanel;
    [SerializeField]
    private GameObject Taskpanel;
    [SerializeField] private GameObject TaskBtn;
    [SerializeField] private MainUI_SwitchPanel switchpanel;
    [SerializeField] private CheckPanel Checkpanel;
    [SerializeField] private ShopPanel shoppanel;
    [SerializeField] private ExChange exchangepanel;
    [SerializeField] private Turntable turntable;
    public GameObject[] gameObjectSet;
    public GameObject Btn_taohuibaoyue;
    void Start()
    {
        // The flag must equal the exact string "true"; any other value, including null, takes the
        // hiding branch.
        if (Player.GetInstance().sdk_showchoujiag=="true")
        {
            SetShow(true);
        }
        else
        {
            SetShow(false);
        }

        if (Player.GetInstance().sdk_liantong=="true")
        {
            Btn_taohuibaoyue.SetActive(true);
        }
        else
        {
            Btn_taohuibaoyue.SetActive(false);
        }
        // Invoke calls the method by name, so renaming Jugetime would silently stop this delayed
        // check.
        Invoke("Jugetime", 1f);
    }

    private void Jugetime()
    {
        Player player = Player.GetInstance();
        // A zero in any of the three network fields means the date is not known yet, and nothing
        // is done.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            // Passes when the stored year is Y with month 11 and the current date is year Y month
            // 12, or any month of year Y+1. A later day in the same month does not pass.
            if ((player.CurYear_Net == player.Lastyear_baoyue && player.CurMouth_Net > player.lastmonth_baoyue) ||
                (player.CurYear_Net > player.Lastyear_baoyue))
            {
                // baoyuebuy(false) is called only while ISbaoyue is set.
                if (player.ISbaoyue)
                {
                    player.baoyuebuy(false);
                }
            }
         
        }

    }
    private void SetShow(bool setShow)
    {
        // Every entry of gameObjectSet must be assigned, because a null entry throws here.
        for (int i = 0; i < gameObjectSet.Length; i++)
        {
            gameObjectSet[i].SetActive(setShow);
        }
    }
     
    
    void OnEnable()
    {
        mainbiao.curpanelname = "Panel_Menu";
        // Init runs by name 0.2 seconds after each enable.
        Invoke("Init", 0.2f);
    }

    public void Init()
    {
        // This runs before CurTaskAwardGetCount is read. The "title" badge is shown only for a
        // positive count, and its "title/Label" child then displays that number.
        Player.GetInstance().TaskFinishAwardCountGet();
        if (Player.GetInstance().CurTaskAwardGetCount <= 0)
        {
            NGUITools.SetActive(TaskBtn.transform.Find("title").gameObject,false);
        }
        else
        {
            NGUITools.SetActive(TaskBtn.transform.Find("title").gameObject,true);
            TaskBtn.transform.Find("title/Label").GetComponent<UILabel>().text = Player.GetInstance().CurTaskAwardGetCount.ToString();
        }
    }
    public void CanKuClick()
    {
        // The menu hides itself before the switch panel starts moving to the warehouse panel.
        NGUITools.SetActive(gameObject, false);
        switchpanel.StartSwitch("CanKuPanel");
        // del gathers handlers with +=, while del1 holds one sort initializer that each click
        // replaces with =.
        switchpanel.del += maincankubtnclick.chaorenbtnclick;
        switchpanel.del += maincankubtnclick.ItemClick1;
        switchpanel.del1 =maincankubtnclick.GetComponent<MainUI_CanKu>().ChaorenSortInit;
        Player.GetInstance().AudioPlay("dianjianniu");

    }

    public void ChaoRenClick()
    {
        NGUITools.SetActive(gameObject, false);
        switchpanel.StartSwitch("CanKuPanel");
        switchpanel.del += maincankubtnclick.chaorenbtnclick;
        switchpanel.del += maincankubtnclick.ItemClick1;
        switchpanel.del1 =maincankubtnclick.GetComponent<MainUI_CanKu>().ChaorenSortInit;
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// Only the tab handler and the sort initializer differ from CanKuClick.
    /// </summary>
    public void CarClick()
    {
        NGUITools.SetActive(gameObject, false);
        switchpanel.StartSwitch("CanKuPanel");
        switchpanel.del += maincankubtnclick.carbtnclick;
         switchpanel.del += maincankubtnclick.ItemClick1;
         switchpanel.del1 =maincankubtnclick.GetComponent<MainUI_CanKu>().CarSortInit;
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// This matches CarClick but uses the weapon tab handler and WeaponSortInit.
    /// </summary>
    public void WeaponClick()
    {
        NGUITools.SetActive(gameObject, false);
        switchpanel.StartSwitch("CanKuPanel");
        switchpanel.del += maincankubtnclick.weaponbtnclick;
        switchpanel.del += maincankubtnclick.ItemClick1;
        switchpanel.del1 =maincankubtnclick.GetComponent<MainUI_CanKu>().WeaponSortInit;
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void HouDongClick()
    {
        // This handler only writes a log entry.
        Debug.Log("HouDongClick");
    }

    public void TaskClick()
    {
        Taskpanel.GetComponent<MainUI_TaskPanel>().Show();
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void StartGame()
    {
        LiBaoCenter.Getinstance.SelectEquip();
        NGUITools.SetActive(ModelSelectPanel, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void CheckClick()
    {
        Checkpanel.gameObject.SetActive(true);
        // The scale tween is reset and its onFinished callbacks are cleared before it plays
        // forward. As a result the panel always grows from the tween's starting scale, and no
        // earlier callback runs.
        Checkpanel.transform.Find("BG").GetComponent<TweenScale>().ResetToBeginning();
        Checkpanel.transform.Find("BG").GetComponent<TweenScale>().onFinished.Clear();
        Checkpanel.transform.Find("BG").GetComponent<TweenScale>().Play(true);
    }

    public void ShopClick()
    {
        shoppanel.Show();
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void ExchangeClick() 
    {
        exchangepanel.ShowPanel();
    }

    public void TurnTbaleClick()
    {
        turntable.Show();
    }

    public void baoyueclick()
    {
       // The number 22 is passed to ShowLiBao unchanged.
       LiBaoCenter.Getinstance.ShowLiBao(22);
    }
}
