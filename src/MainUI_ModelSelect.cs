/*
 * Runs the three-entry mode selection panel, which uses position and scale tweens for the entries
 * S, U and C and an alpha tween for a mask. Awake, or the first OnEnable if the network date was
 * not yet known, compares that date with the stored last date and calls taozhancountRecover once
 * at least a day has passed. The first enable records the laid-out positions as slide targets and
 * keeps the tween settings, and every enable restores them and slides the entries in. A click on
 * an entry that has a count left scales it up. The scale tween then ends in LoadModel, which hides
 * the menu and this panel and shows ModelSelectPanel. ClosePanel slides the entries out to the
 * left and then hides the panel.
 */
using UnityEngine;

public class MainUI_ModelSelect : MonoBehaviour 
{
    public TweenPosition TP_S;
    public TweenPosition TP_U;
    public TweenPosition TP_C;
    public TweenAlpha TA_Mask;
    public TweenScale TS_S;
    public TweenScale TS_C;
    public TweenScale TS_U;

    [SerializeField] private MainUI_biaotiBtnClick biaoti;
    [SerializeField]
    private GameObject ModelSelectPanel;
    [SerializeField] private GameObject menupanel;
    public GameObject StoryBtn;
    public GameObject UnlimitedBtn;
    public GameObject ChallengeBtn;
    public GameObject useitembuy;

    /// <summary>
    /// This is set after the first OnEnable has captured the layout, so the capture happens only
    /// once.
    /// </summary>
    private bool isfrist;
    private Vector3 TPS_TO;
    private Vector3 TPU_TO;
    private Vector3 TPC_TO;
    private Vector3 TPS_From;
    private Vector3 TPU_From;
    private Vector3 TPC_From;
    private float TPS_Duration;
    private float TPC_Duration;
    private float TPU_Duration;

    public GameObject Mask_Unlimited;
    public GameObject Mask_Challenge;
    public GameObject UnlimitedCount;
    public GameObject ChallengeCount;
    private Player player;

    /// <summary>
    /// This is true once a date check has run, so OnEnable does not repeat the check that Awake
    /// already made. It shares its name with the Player method that it guards.
    /// </summary>
    private bool taozhancountRecover;

    void Awake()
    {
        
        UIEventListener.Get(StoryBtn).onClick = StoryModelClick;
        UIEventListener.Get(UnlimitedBtn).onClick = UnlimitedModelClick;
        UIEventListener.Get(ChallengeBtn).onClick = ChallengeModelClick;
        player=Player.GetInstance();
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0)
        {
            // The DateTime constructor throws ArgumentOutOfRangeException if the stored year,
            // month and day do not form a valid date.
            System.DateTime d1 = new System.DateTime(player.lastyerar_taozhan, player.lastmonth_taozhan, player.lastday_taozhan);
            System.DateTime d2 = new System.DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);
            // Days counts whole days. For example, a stored day of 10 and a current day of 11 in
            // the same month gives 1, so the count is recovered, while the same day gives 0.
            if((d2-d1).Days>=1)
            {
                player.taozhancountRecover();   
            }
            // This is set even when no recovery happened, so the check runs once per instance.
            taozhancountRecover = true;
        }

    }

    void OnEnable()
    {
        biaoti.curpanelname = "ModelSelect";
        // This is the same check as in Awake. It runs here only if Awake found the network date
        // still unknown.
        if (player.CurDay_Net != 0 && player.CurMouth_Net != 0 && player.CurYear_Net != 0&&!taozhancountRecover)
        {
            System.DateTime d1 = new System.DateTime(player.lastyerar_taozhan, player.lastmonth_taozhan, player.lastday_taozhan);
            System.DateTime d2 = new System.DateTime(player.CurYear_Net, player.CurMouth_Net, player.CurDay_Net);
            if ((d2 - d1).Days >= 1)
            {
                player.taozhancountRecover();
            }
            taozhancountRecover = true;
        }
        if (!isfrist)
        {
            // The position set in the scene becomes the slide-in target. Each start position keeps
            // its own x and z but takes the target's y, so each entry slides only horizontally.
            TP_S.to = TP_S.transform.localPosition;
            TPS_TO = TP_S.transform.localPosition;
            TP_C.to = TP_C.transform.localPosition;
            TPC_TO = TP_C.transform.localPosition;
            TP_U.to = TP_U.transform.localPosition;
            TPU_TO = TP_U.transform.localPosition;
            TP_S.from = new Vector3(TP_S.from.x, TP_S.to.y, TP_S.from.z);
            TP_C.from = new Vector3(TP_C.from.x, TP_C.to.y, TP_C.from.z);
            TP_U.from = new Vector3(TP_U.from.x, TP_U.to.y, TP_U.from.z);

            // These copies are kept because ClosePanel overwrites from, to and duration, and every
            // enable restores them.
            TPS_From = TP_S.from;
            TPC_From = TP_C.from;
            TPU_From = TP_U.from;
            TPS_Duration = TP_S.duration;
            TPC_Duration = TP_C.duration;
            TPU_Duration = TP_U.duration;
            isfrist = true;
        }
        // A click raises one entry's depth to 10, so all three are reset to depth 9 and full
        // alpha.
        TP_C.GetComponent<UISprite>().alpha = 1;
        TP_S.GetComponent<UISprite>().alpha = 1;
        TP_U.GetComponent<UISprite>().alpha = 1;
        TP_C.GetComponent<UISprite>().depth = 9;
        TP_S.GetComponent<UISprite>().depth = 9;
        TP_U.GetComponent<UISprite>().depth = 9;
        TP_S.to = TPS_TO;
        TP_C.to = TPC_TO;
        TP_U.to = TPU_TO;
        TP_S.from = TPS_From;
        TP_C.from = TPC_From;
        TP_U.from = TPU_From;
        TP_S.duration = TPS_Duration;
        TP_U.duration = TPU_Duration;
        TP_C.duration = TPC_Duration;
        // Each tween is reset before it plays, so each enable replays the animations from their
        // starting values.
        TA_Mask.ResetToBeginning();
        TP_C.ResetToBeginning();
        TP_U.ResetToBeginning();
        TP_S.ResetToBeginning();
        TS_C.ResetToBeginning();
        TS_U.ResetToBeginning();
        TS_S.ResetToBeginning();
        // Clearing these callbacks removes the Hide callback that ClosePanel attached to TP_C, so
        // the slide-in does not deactivate the panel.
        TA_Mask.onFinished.Clear();
        TP_S.onFinished.Clear();
        TP_U.onFinished.Clear();
        TP_C.onFinished.Clear();
        // SetOnFinished replaces the existing callbacks, so each scale tween ends in exactly one
        // LoadModel call.
        TS_S.SetOnFinished(delegate() { LoadModel(); });
        TS_C.SetOnFinished(delegate() { LoadModel(); });
        TS_U.SetOnFinished(delegate() { LoadModel(); });
        TP_S.Play(true);
        TP_U.Play(true);
        TP_C.Play(true);
        Taozhancountinit();
    }

    public void Taozhancountinit()
    {
        // The unlimited mode unlocks at 10 xingxinghave and the challenge mode at 20. Locked modes
        // show a mask labelled with the amount needed, and unlocked ones show the current count
        // against fixed maxima of "10" and "3".
        if (player.xingxinghave >= 10)
        {
            Mask_Unlimited.SetActive(false);
            UnlimitedCount.SetActive(true);
            UnlimitedCount.transform.Find("curnum").GetComponent<UILabel>().text = player.UnlimitedModelHave.ToString();
            UnlimitedCount.transform.Find("maxnum").GetComponent<UILabel>().text = "10";
        }
        else
        {
            Mask_Unlimited.SetActive(true);
            Mask_Unlimited.transform.Find("Label").GetComponent<UILabel>().text = "10";
            UnlimitedCount.SetActive(false);
        }
        if (player.xingxinghave >= 20)
        {
            Mask_Challenge.SetActive(false);
            ChallengeCount.SetActive(true);
            ChallengeCount.transform.Find("curnum").GetComponent<UILabel>().text = player.ChallengeModelHave.ToString();
            ChallengeCount.transform.Find("maxnum").GetComponent<UILabel>().text = "3";
        }
        else
        {
            Mask_Challenge.SetActive(true);
            Mask_Challenge.transform.Find("Label").GetComponent<UILabel>().text = "20";
            ChallengeCount.SetActive(false);
        }
    }

    public void StoryModelClick(GameObject g)
    {
        TS_S.GetComponent<UISprite>().depth = 10;
        TS_S.Play(true);
        TA_Mask.Play(true);
        Player.GetInstance().GameModel = "StoryModel";
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void UnlimitedModelClick(GameObject g)
    {
        // With a count of zero, curselectitemtype is set to 6 and the useitembuy panel is opened
        // instead of starting the mode.
        if (player.UnlimitedModelHave>0)
        {
        TS_U.GetComponent<UISprite>().depth = 10;
        TS_U.Play(true);
        TA_Mask.Play(true);
        Player.GetInstance().GameModel = "UnlimitedModel";
        Player.GetInstance().AudioPlay("dianjianniu");
        }
        else
        {
            Player.GetInstance().curselectitemtype =6;
            NGUITools.SetActive(useitembuy,true);
        }

    }

    public void ChallengeModelClick(GameObject g)
    {
        // With a count of zero, curselectitemtype is set to 5 and useitembuy opens, mirroring the
        // unlimited branch.
        if (player.ChallengeModelHave > 0)
        {
            Player.GetInstance().GameModel = "ChallengeModel";
            TS_C.GetComponent<UISprite>().depth = 10;
            TS_C.Play(true);
            TA_Mask.Play(true);
            Player.GetInstance().AudioPlay("dianjianniu");
        }
        else
        {
            Player.GetInstance().curselectitemtype = 5;
            NGUITools.SetActive(useitembuy, true);
        }
    }
    public void ClosePanel()
    {
        biaoti.curpanelname = "Panel_Menu";
        // The slide-out is 0.2 seconds shorter than the slide-in. Because it is derived from the
        // stored durations, repeated closes do not shorten it further.
        TP_S.duration = TPS_Duration-0.2f;
        TP_C.duration = TPC_Duration-0.2f;
        TP_U.duration = TPU_Duration-0.2f;
        TP_U.from = TPU_TO;
        TP_C.from = TPC_TO;
        TP_S.from = TPS_TO;
        // Each entry moves from its laid-out position to a point 2000 units to the left, for
        // example x 100 to x -1900.
        TP_U.to = new Vector3(TPU_TO.x - 2000, TPU_TO.y, TPU_TO.z);
        TP_C.to = new Vector3(TPC_TO.x - 2000, TPC_TO.y, TPC_TO.z);
        TP_S.to = new Vector3(TPS_TO.x - 2000, TPS_TO.y, TPS_TO.z);
        TP_C.ResetToBeginning();
        TP_U.ResetToBeginning();
        TP_S.ResetToBeginning();
        TP_S.Play(true);
        TP_U.Play(true);
        TP_C.Play(true);
        // Only TP_C carries the Hide callback, so the panel deactivates when that tween finishes.
        TP_C.onFinished.Clear();
        TP_C.SetOnFinished(delegate ()
        {
            Hide(gameObject);
        });

    }
    void Hide(GameObject g)
    {
        NGUITools.SetActive(g,false);
    }
    void LoadModel()
    {
        // The scales are set back to one so the entries are at normal size when this panel is next
        // enabled. The mask alpha is also cleared.
        TS_C.transform.localScale = Vector3.one;
        TS_S.transform.localScale = Vector3.one;
        TS_U.transform.localScale = Vector3.one;
        TA_Mask.GetComponent<UISprite>().alpha = 0;
        // The menu and this panel are hidden and ModelSelectPanel is shown, and this object turns
        // itself off last.
        NGUITools.SetActive(menupanel, false);
        NGUITools.SetActive(ModelSelectPanel, true);
        NGUITools.SetActive(gameObject,false);
    }
}
