/*
 * Drives the title bar of the main UI. BackClick closes whichever panel curpanelname names, or
 * starts loading "StartUI" from the menu. SetBtnClick opens the settings panel. goldUpdate and
 * zuanshiupdate change the player's currency and play a floating "+n"/"-n" label that rises above
 * the counter. The player reference is cached in Start, so the update methods depend on Start
 * having run first.
 */
using System.Xml.Serialization;
using UnityEngine;
public class MainUI_biaotiBtnClick : MonoBehaviour
{
    /// <summary>
    /// BackClick compares this against fixed panel names, and any other value, including null, only
    /// plays the click sound.
    /// </summary>
    public string curpanelname;
    [SerializeField]
    private GameObject menupanel;
    [SerializeField]
    private GameObject cankupanel;
    [SerializeField]
    private GameObject setpanel;
    [SerializeField]
    private MainUI_ModelSelect modelselectpanel;
    [SerializeField]
    private GameObject panel_modelselect;
    [SerializeField]
    private GameObject TaskPanel;
    [SerializeField]
    private CheckPanel CheckPanel;
    [SerializeField]
    private MainUI_SwitchPanel switchpanel;
    public Modelselecttemp modelselecttemp;
    [SerializeField]
    private chongzhipanel chongzhipanel;
    public LoadingPanel loadingpanel;
    public TaoZuanPanel taozhuanpanel;
    public TweenAlpha zuanshita;
    public TweenPosition zuanshitp;
    public TweenAlpha goldta;
    public TweenPosition goldtp;
    public UILabel goldlabel, zuanshilabel;
    Player player;
    private void Start()
    {
        player = Player.GetInstance();
        goldlabel.text = player.NumberToString(player.gold);
        zuanshilabel.text = player.NumberToString(player.zuanshi);
        // Each floating label tweens straight up by 104 units from where it sits, e.g. from (0,
        // 20, 0) to (0, 124, 0).
        zuanshitp.from = zuanshitp.transform.localPosition;
        zuanshitp.to = new Vector3(zuanshitp.from.x, zuanshitp.from.y + 104, zuanshitp.from.z);
        goldtp.from = goldtp.transform.localPosition;
        goldtp.to = new Vector3(goldtp.from.x, goldtp.from.y + 104, goldtp.from.z);
        // Both floating labels start invisible until their first update plays the tweens.
        zuanshitp.GetComponent<UILabel>().alpha = 0;
        goldtp.GetComponent<UILabel>().alpha = 0;
    }
    public void BackClick()
    {
        if (curpanelname == "Panel_Menu")
        {
            loadingpanel.Startloading("StartUI");
        }
        else if (curpanelname == "Panel_canku")
        {
            // The ranged panel's own close logic runs before the object is deactivated and the
            // view switches back to "MenuPanel".
            cankupanel.GetComponent<MainUI_CanKuBtnClick>().PanelClose();
            NGUITools.SetActive(cankupanel, false);
            switchpanel.StartSwitch("MenuPanel");
        }
        else if (curpanelname == "ModelSelect")
        {
            modelselectpanel.ClosePanel();
        }
        else if (curpanelname == "Panel_ModelSelect")
        {
            NGUITools.SetActive(panel_modelselect, false);
            NGUITools.SetActive(menupanel, true);
        }
        else if (curpanelname == "TaskPanel")
        {
            TaskPanel.GetComponent<MainUI_TaskPanel>().hide();
        }
        else if (curpanelname == "CheckPanel")
        {
            this.CheckPanel.closePanel();
        }
        else if (curpanelname == "chongzhipanel")
        {
            this.chongzhipanel.Hidepanel();
        }

        // The click sound plays for every back press, whether or not a branch matched.
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void SetBtnClick()
    {
        
        NGUITools.SetActive(setpanel, true);
        setpanel.GetComponent<Setting_UI>().SetPanelShow();
        Player.GetInstance().AudioPlay("dianjianniu");
        
    }
    /// <summary>
    /// Adding always succeeds. Subtracting happens only when gold is at least num: with gold 50,
    /// num 80 returns false and changes nothing, while num 50 leaves gold 0 and shows "-50".
    /// </summary>
    public bool goldUpdate(int num, bool add)
    {
        if (add)
        {
            player.goldAdd(num);
            goldta.GetComponent<UILabel>().text = "+" + player.NumberToString(num);
        }
        else
        {
            if (player.gold < num)
            {
                return false;
            }
            player.UseGold(num);
            goldta.GetComponent<UILabel>().text = "-" + player.NumberToString(num);
        }
        // Both tweens are reset before playing, so a quick repeat update restarts the rise from
        // the bottom.
        goldtp.ResetToBeginning();
        goldta.ResetToBeginning();
        goldta.Play(true);
        goldtp.Play(true);
        // The counter is reread from the player after the change, not computed locally.
        goldlabel.text = player.NumberToString(player.gold);
        return true;
    }
    /// <summary>
    /// Mirrors goldUpdate for zuanshi, with the same refusal when the balance is below num.
    /// </summary>
    public bool zuanshiupdate(int num, bool add)
    {
        if (add)
        {
            player.zuanshiAdd(num);
            zuanshita.GetComponent<UILabel>().text = "+" + player.NumberToString(num);
        }
        else
        {

            if (player.zuanshi < num)
            {
                return false;
            }
            player.Usezuanshi(num);
            zuanshita.GetComponent<UILabel>().text = "-" + player.NumberToString(num);
        }
        zuanshitp.ResetToBeginning();
        zuanshita.ResetToBeginning();
        zuanshita.Play(true);
        zuanshitp.Play(true);
        zuanshilabel.text = player.NumberToString(player.zuanshi);
        return true;
    }
    public void ZuanshiBuy()
    {
        // Shortage handling is left to LiBaoCenter; the two buy methods add no checks of their
        // own.
        LiBaoCenter.Getinstance.zuanshibuzu();
    }
    public void GoldBuy()
    {
        LiBaoCenter.Getinstance.jinbibuzu();
    }
}
