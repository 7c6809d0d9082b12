/*
 * Drives a paged level-select panel on an NGUI scroll panel for three game modes, chosen by the
 * string in Player.GameModel. In story mode every page in items is filled from the player's
 * per-level data, the panel springs to the page at curitempoint, and the Next/Forward buttons,
 * page dots and power-up counts follow that index. In unlimited and challenge mode the pages and
 * dots are hidden and a single mode panel shows its score and power-up counts instead. Init runs
 * from Start on the first activation and from OnEnable after that. StartGame then loads the scene
 * matching the mode and selected page.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inspector lists items and dians are matched by index, so each page needs a dot at the same
/// position, and both lists must be non-empty because Awake and Start read element 0.
/// </summary>
public class ModelSelectPanel : MonoBehaviour {

    [SerializeField]
    private GameObject NextBtn;

    [SerializeField]
    private GameObject ForwardBtn;

    [SerializeField]
    private MainUI_biaotiBtnClick biaoti;

    [SerializeField]
    private GameObject tiaozhanmoshi;

    [SerializeField]
    private GameObject wujinmoshi;

    public UIPanel mpanel;
    public UIScrollView mscroll;

    [SerializeField]
    private List<TweenAlpha> items = new List<TweenAlpha>();

    [SerializeField]
    private List<UISprite> dians = new List<UISprite>();

    /// <summary>
    /// Stays true until Start has run, so OnEnable can skip Init on the very first activation.
    /// </summary>
    private bool isfrist = true;

    private SpringPanel mspringpanel;

    private int maxitemnum;

    /// <summary>
    /// Distance in panel units between two pages. A value of zero or less in the inspector is
    /// replaced in Start.
    /// </summary>
    [SerializeField]
    private float itemsize;

    private Vector3 LastPostion;

    private UISprite curdian;
    /// <summary>
    /// Zero-based index of the story page on show. Page i stands for level i+1.
    /// </summary>
    public int curitempoint;

    private Player player;

    public Modelselecttemp modelselecttemp;

	/// <summary>
	/// Runs before the first OnEnable, so player and curdian are ready for every later method.
	/// curdian starts on the first dot so DianShow always has a previous dot to reset.
	/// </summary>
	void Awake () 
    {
        player = Player.GetInstance();
        curdian = dians[0];
        curitempoint = 0;
	}

    void Start()
    {
         // The SpringPanel is reused if the panel already has one, and added otherwise, so later
         // SpringPanel.Begin calls and Panelclose always find one.
         mspringpanel = mpanel.GetComponent<SpringPanel>();
        if (mspringpanel == null) 
        {
             mspringpanel = mpanel.gameObject.AddComponent<SpringPanel>();
        }
        maxitemnum = items.Count;
        if (itemsize <= 0)
        {
            // Fallback spacing is the first page sprite's width plus a 20-unit gap, e.g. a width
            // of 280 gives 300.
            itemsize = items[0].GetComponent<UISprite>().width + 20f;
        }
        LastPostion = mpanel.transform.localPosition;
        // The flag is cleared before Init so that later activations run Init from OnEnable. On the
        // first activation OnEnable ran before this Start, while spacing and spring were not yet
        // set, which is why it skipped Init then.
        isfrist = false;

        Init();
        DianShow();
        // Each arrow button's position tween is set up to move from where the button sits to 10
        // units right of it, then started forward.
        ForwardBtn.GetComponent<TweenPosition>().from = ForwardBtn.transform.localPosition;
        NextBtn.GetComponent<TweenPosition>().from = NextBtn.transform.localPosition;
        ForwardBtn.GetComponent<TweenPosition>().to = new Vector3(ForwardBtn.transform.localPosition.x + 10, ForwardBtn.transform.localPosition.y, ForwardBtn.transform.localPosition.z);
        NextBtn.GetComponent<TweenPosition>().to = new Vector3(NextBtn.transform.localPosition.x + 10, NextBtn.transform.localPosition.y, NextBtn.transform.localPosition.z);
        ForwardBtn.GetComponent<TweenPosition>().Play(true);
        NextBtn.GetComponent<TweenPosition>().Play(true);

    }

    /// <summary>
    /// Runs on every activation of the panel object. On the first activation it runs before Start,
    /// so only the biaoti name and modelselecttemp.init happen there and Init is left to Start.
    /// </summary>
    void OnEnable()
    {
        biaoti.curpanelname = "Panel_ModelSelect";

        if (!isfrist)
        {
            Init();
        }

        modelselecttemp.init();
    }

    /// <summary>
    /// Rebuilds the panel for the current GameModel. A mode string other than the three handled
    /// leaves everything as it was.
    /// </summary>
    private void Init()
    {
        if (player.GameModel == "StoryModel")
        {
            NGUITools.SetActive(tiaozhanmoshi, false);
            NGUITools.SetActive(wujinmoshi, false);
            // Opens on the highest unlocked level. For example, curmaxlevel 3 selects index 2.
            curitempoint = player.curmaxlevel-1;

            // Show1 comes before StoryItemInit because it already uses curitempoint, which was set
            // just above.
            Show1();
            StoryItemInit();
            UseItemsInit(curitempoint);
            DianShow();
            // Pages sit itemsize apart, so the panel springs to x = -itemsize × index at strength
            // 10. With itemsize 300 and index 2 the target x is -600.
            SpringPanel.Begin(mpanel.gameObject, new Vector3(itemsize * -curitempoint, mpanel.transform.localPosition.y, mpanel.transform.localPosition.z), 10f);


        }else if (player.GameModel == "UnlimitedModel")
        {
            Hide1();
            ItemsHide();
            // The score label is looked up by child path "level/Label" under the unlimited-mode
            // panel. That hierarchy must exist or Find returns null.
            wujinmoshi.transform.Find("level/Label").GetComponent<UILabel>().text = player.wujinmoshiscore.ToString();
            // -2 sends the power-up counts to the unlimited-mode panel instead of a page. See
            // UseItemsInit.
            UseItemsInit(-2);
            NGUITools.SetActive(wujinmoshi, true);
        }else if (player.GameModel == "ChallengeModel")
        {
            Hide1();
            ItemsHide();
            tiaozhanmoshi.transform.Find("level/Label").GetComponent<UILabel>().text = player.tiaozhanmoshiscore.ToString();
            // -1 sends the power-up counts to the challenge-mode panel.
            UseItemsInit(-1);
            NGUITools.SetActive(tiaozhanmoshi, true);
        }
    }

    /// <summary>
    /// Fades the current page out over 0.35 s by playing its tween in reverse. Then it steps the
    /// index up, fades the new page in over 0.75 s, and springs the panel to it. The method itself
    /// does no range check. It depends on DianShow having switched NextBtn off on the last page.
    /// </summary>
    public void NextBtnClick()
    {
        items[curitempoint].duration = 0.35f;
        items[curitempoint].Play(false);
        curitempoint++;
        items[curitempoint].duration = 0.75f;
        items[curitempoint].Play(true);          
        SpringPanel.Begin(mpanel.gameObject, new Vector3(itemsize * -curitempoint, mpanel.transform.localPosition.y, mpanel.transform.localPosition.z), 10f);
        DianShow();
    }

    /// <summary>
    /// Mirrors NextBtnClick in the other direction. It depends on DianShow switching ForwardBtn off
    /// at index 0.
    /// </summary>
    public void ForwardClick()
    {
        items[curitempoint].duration = 0.35f;
        items[curitempoint].Play(false);
        curitempoint--;
        items[curitempoint].duration = 0.75f;
        items[curitempoint].Play(true);
        SpringPanel.Begin(mpanel.gameObject, new Vector3(itemsize * -curitempoint, mpanel.transform.localPosition.y, mpanel.transform.localPosition.z), 10f);
        DianShow();
    }

    /// <summary>
    /// Loads the scene for the current mode by name through Application.LoadLevel.
    /// </summary>
    public void StartGame()
    {
        if (player.GameModel == "StoryModel")
        {
            // Story scenes are named by level number, so index 0 maps to scene "1". The name is
            // stored even when the level is locked.
            player.CurSceneName = (curitempoint+1).ToString();
            // Only unlocked pages start a game. With curmaxlevel 3, indexes 0 to 2 load and index
            // 3 or higher does nothing.
            if (curitempoint < player.curmaxlevel)
            {
                player.curtrackid = curitempoint + 1;
                // Level 1 goes to "GreenhandScene" instead of scene "1" while IsGreenHandTishi is
                // false.
                if (player.curtrackid == 1&&player.IsGreenHandTishi==false)
                {
                    Application.LoadLevel("GreenhandScene");
                }
                else
                {
                    Application.LoadLevel(player.CurSceneName);
                }
                
            }
        }else if (player.GameModel == "UnlimitedModel")
        {
            player.CurSceneName = "Unlimited";
            Application.LoadLevel(player.CurSceneName);
        }else if (player.GameModel == "ChallengeModel")
        {
            player.CurSceneName = "Challenge";
            Application.LoadLevel(player.CurSceneName);
        }

    }

    /// <summary>
    /// Hides the story navigation, meaning both arrow buttons and every dot, for the non-story
    /// modes.
    /// </summary>
    private void Hide1()
    {
        NGUITools.SetActive(NextBtn, false);
        NGUITools.SetActive(ForwardBtn, false);
        for (int i = 0; i < dians.Count; i++)
        {
            NGUITools.SetActive(dians[i].gameObject, false);
        }
    }

    private void Show1()
    {
        NGUITools.SetActive(NextBtn, true);
        NGUITools.SetActive(ForwardBtn, true);
        // Turns on the lock mask of the current page. StoryItemInit, called right after in Init,
        // sets every page's mask again from curmaxlevel.
        NGUITools.SetActive(items[curitempoint].transform.Find("mask").gameObject, true);
        UseItemEffectShow(curitempoint);
        // Every dot is switched on here, as Hide1 switched them all off.
        for (int i = 0; i < dians.Count; i++)
        {
            NGUITools.SetActive(dians[i].gameObject, true);
        }
    }

    /// <summary>
    /// Moves the dot highlight to curitempoint by putting the old dot back to "juqing-weixuanzhong"
    /// and the new one to "juqing-xuanzhong". It then sets arrow visibility and power-up display
    /// for the page.
    /// </summary>
    private void DianShow()
    {
        if (curdian != null)
        {
            curdian.spriteName = "juqing-weixuanzhong";
        }
        curdian = dians[curitempoint];
        curdian.spriteName = "juqing-xuanzhong";
        // At the last page only NextBtn is switched off and ForwardBtn keeps its current state. At
        // index 0 only ForwardBtn is switched off. Both are switched on only for pages strictly in
        // between.
        if (curitempoint >= (maxitemnum - 1))
        {
            NGUITools.SetActive(NextBtn, false);
        }
        else if (curitempoint <= 0)
        {
            NGUITools.SetActive(ForwardBtn, false);
        }
        else
        {
            NGUITools.SetActive(NextBtn, true);
            NGUITools.SetActive(ForwardBtn, true);
        }

        // Power-up slots are shown, with the current counts, only when the page is unlocked,
        // meaning the index is below curmaxlevel.
        if(player.curmaxlevel>curitempoint)
        {
            UseItemsInit(curitempoint);
            UseItemEffectShow(curitempoint);
        }else
        {
            UseItemEffectHide(curitempoint);
        }
    }

    /// <summary>
    /// Deactivates every story page and then, one by one, the labels and masks under items[0].
    /// Because each child's own active flag is set, those children stay off even after items[0] is
    /// activated again, until StoryItemInit turns them back on.
    /// </summary>
    private void ItemsHide()
    {
        for (int i = 0; i < items.Count; i++)
        {
            NGUITools.SetActive(items[i].gameObject, false);
        }
        NGUITools.SetActive(items[0].transform.Find("modelname/Label").gameObject,false);
        NGUITools.SetActive(items[0].transform.Find("level1/Sprite/Label").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level1/Sprite/Label1").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level2/Sprite/Label").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level2/Sprite/Label1").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level3/Sprite/Label").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level3/Sprite/Label1").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level1/mask").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level2/mask").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("level3/mask").gameObject, false);
        NGUITools.SetActive(items[0].transform.Find("mask").gameObject, false);

    }

    /// <summary>
    /// Fills every page from the player's data and then activates all pages. storymodeldatas is
    /// read by key i+1 and guankapassrecord by index i, so both must cover every page.
    /// </summary>
    private void StoryItemInit()
    {
        for (int i = 0; i < items.Count; i++)
        {
            // Every page gets the same sprites, and its title label shows its one-based level
            // number.
            items[i].transform.Find("modelname").GetComponent<UISprite>().spriteName = "juqing";
            items[i].transform.Find("describe").GetComponent<UISprite>().spriteName = "juqing-B";
            items[i].transform.Find("modelname/Label").GetComponent<UILabel>().text = (i + 1).ToString();

            // The level's type decides which of the two labels under each star slot holds the
            // three star values. Types 1 and 4 use Label1 and hide Label, while types 2 and 3 use
            // Label and hide Label1. Any other type leaves both labels as they were.
            int type = player.storymodeldatas[i + 1].type;
            if (type == 1)
            {
                items[i].transform.Find("level1/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel1num.ToString();
                items[i].transform.Find("level2/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel2num.ToString();
                items[i].transform.Find("level3/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel3num.ToString();
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label").gameObject, false);
            }
            else if (type == 2)
            {
                items[i].transform.Find("level1/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel1num.ToString();
                items[i].transform.Find("level2/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel2num.ToString();
                items[i].transform.Find("level3/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel3num.ToString();
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label").gameObject, true);
            }
            else if (type == 3)
            {
                items[i].transform.Find("level1/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel1num.ToString();
                items[i].transform.Find("level2/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel2num.ToString();
                items[i].transform.Find("level3/Sprite/Label").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel3num.ToString();
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label1").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label").gameObject, true);
            }
            else if (type == 4)
            {
                items[i].transform.Find("level1/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel1num.ToString();
                items[i].transform.Find("level2/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel2num.ToString();
                items[i].transform.Find("level3/Sprite/Label1").GetComponent<UILabel>().text = player.storymodeldatas[i + 1].Starlevel3num.ToString();
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label1").gameObject, true);
                NGUITools.SetActive(items[i].transform.Find("level1/Sprite/Label").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level2/Sprite/Label").gameObject, false);
                NGUITools.SetActive(items[i].transform.Find("level3/Sprite/Label").gameObject, false);
            }
            NGUITools.SetActive(items[i].transform.Find("modelname/Label").gameObject, true);
            // All three star masks are cleared first and then switched on for the stars recorded.
            // A record of 2 lights level1 and level2, and any value above 2 lights all three.
            NGUITools.SetActive(items[i].transform.Find("level1/mask").gameObject, false);
            NGUITools.SetActive(items[i].transform.Find("level2/mask").gameObject, false);
            NGUITools.SetActive(items[i].transform.Find("level3/mask").gameObject, false);
            if (player.guankapassrecord[i] > 0)
            {
                NGUITools.SetActive(items[i].transform.Find("level1/mask").gameObject, true);
            }
            if (player.guankapassrecord[i] > 1)
            {
                NGUITools.SetActive(items[i].transform.Find("level2/mask").gameObject, true);
            }
            if (player.guankapassrecord[i] > 2)
            {
                NGUITools.SetActive(items[i].transform.Find("level3/mask").gameObject, true);
            }
            // A page is unlocked, with its lock mask off, when its level number is not above
            // curmaxlevel. With curmaxlevel 3, pages 0 to 2 are open and page 3 and above are
            // masked.
            if (player.curmaxlevel >= (i + 1))
            {
                NGUITools.SetActive(items[i].transform.Find("mask").gameObject, false);
            }
            else
            {
                NGUITools.SetActive(items[i].transform.Find("mask").gameObject, true);
            }
        }

        for (int i = 0; i < items.Count; i++)
        {
            NGUITools.SetActive(items[i].gameObject, true);
        }

        // Only the selected page is made fully opaque here. The others keep whatever alpha their
        // tweens last left.
        items[curitempoint].GetComponent<UISprite>().alpha = 1;
    }

    /// <summary>
    /// Shows the four power-up counts on one target chosen by _curpoint. A value of 0 or more means
    /// that story page, -1 means the challenge-mode panel, and -2 means the unlimited-mode panel.
    /// Any other negative value changes nothing. Public, so other code can refresh the counts after
    /// they change.
    /// </summary>
    public void UseItemsInit(int _curpoint)
    {
        // A count of zero or less switches the slot to the "dianjigoumai1" sprite with an empty
        // label. A positive count switches it to "yigoumai11" with the number shown. The same
        // pattern repeats for item2, item3 and item4.
        if (player.item1num <= 0)
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                items[_curpoint].transform.Find("item1/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }else if (_curpoint==-1)
            {
                tiaozhanmoshi.transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                tiaozhanmoshi.transform.Find("item1/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                wujinmoshi.transform.Find("item1/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                items[_curpoint].transform.Find("item1/pice/Label").GetComponent<UILabel>().text = player.item1num.ToString();
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                tiaozhanmoshi.transform.Find("item1/pice/Label").GetComponent<UILabel>().text = player.item1num.ToString();
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item1/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                wujinmoshi.transform.Find("item1/pice/Label").GetComponent<UILabel>().text = player.item1num.ToString();
            }
        }

        // The item2 slot follows the same rule, reading player.item2num.
        if (player.item2num <= 0)
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                items[_curpoint].transform.Find("item2/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                tiaozhanmoshi.transform.Find("item2/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                wujinmoshi.transform.Find("item2/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                items[_curpoint].transform.Find("item2/pice/Label").GetComponent<UILabel>().text = player.item2num.ToString();
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                tiaozhanmoshi.transform.Find("item2/pice/Label").GetComponent<UILabel>().text = player.item2num.ToString();
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item2/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                wujinmoshi.transform.Find("item2/pice/Label").GetComponent<UILabel>().text = player.item2num.ToString();
            }
        }
        // The item3 slot follows the same rule, reading player.item3num.
        if (player.item3num <= 0)
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                items[_curpoint].transform.Find("item3/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                tiaozhanmoshi.transform.Find("item3/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                wujinmoshi.transform.Find("item3/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                items[_curpoint].transform.Find("item3/pice/Label").GetComponent<UILabel>().text = player.item3num.ToString();
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                tiaozhanmoshi.transform.Find("item3/pice/Label").GetComponent<UILabel>().text = player.item3num.ToString();
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item3/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                wujinmoshi.transform.Find("item3/pice/Label").GetComponent<UILabel>().text = player.item3num.ToString();
            }
        }
        // The item4 slot follows the same rule, reading player.item4num.
        if (player.item4num <= 0)
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                items[_curpoint].transform.Find("item4/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                tiaozhanmoshi.transform.Find("item4/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "dianjigoumai1";
                wujinmoshi.transform.Find("item4/pice/Label").GetComponent<UILabel>().text = string.Empty;
            }
        }
        else
        {
            if (_curpoint >= 0)
            {
                items[_curpoint].transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                items[_curpoint].transform.Find("item4/pice/Label").GetComponent<UILabel>().text = player.item4num.ToString();
            }
            else if (_curpoint == -1)
            {
                tiaozhanmoshi.transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                tiaozhanmoshi.transform.Find("item4/pice/Label").GetComponent<UILabel>().text = player.item4num.ToString();
            }
            else if (_curpoint == -2)
            {
                wujinmoshi.transform.Find("item4/pice").GetComponent<UISprite>().spriteName = "yigoumai11";
                wujinmoshi.transform.Find("item4/pice/Label").GetComponent<UILabel>().text = player.item4num.ToString();
            }
        }
    }

    /// <summary>
    /// Turns on the four power-up slots of one story page. DianShow uses it only for unlocked
    /// pages, and Show1 uses it for the current page.
    /// </summary>
    private void UseItemEffectShow(int _curpoint)
    {
        NGUITools.SetActive(items[_curpoint].transform.Find("item1/pice").gameObject,true);
        NGUITools.SetActive(items[_curpoint].transform.Find("item2/pice").gameObject, true);
        NGUITools.SetActive(items[_curpoint].transform.Find("item3/pice").gameObject, true);
        NGUITools.SetActive(items[_curpoint].transform.Find("item4/pice").gameObject, true);
    }

    /// <summary>
    /// Turns off the four power-up slots of a locked page, so counts cannot be seen on a level that
    /// StartGame would refuse to start.
    /// </summary>
    private void UseItemEffectHide(int _curpoint)
    {
        NGUITools.SetActive(items[_curpoint].transform.Find("item1/pice").gameObject, false);
        NGUITools.SetActive(items[_curpoint].transform.Find("item2/pice").gameObject, false);
        NGUITools.SetActive(items[_curpoint].transform.Find("item3/pice").gameObject, false);
        NGUITools.SetActive(items[_curpoint].transform.Find("item4/pice").gameObject, false);
    }

    /// <summary>
    /// Puts the scroll panel back to the origin and returns the selection to page 0. The next story
    /// Init then springs from a known position.
    /// </summary>
    public void Panelclose()
    {
        mpanel.clipOffset = new Vector2(0, 0);
        mpanel.transform.localPosition = new Vector3(0, 0, 0);
        // Stopping the page's alpha tween keeps it from fading the page back in after it is
        // hidden.
        items[curitempoint].GetComponent<UISprite>().alpha = 0;
        items[curitempoint].enabled = false;
        curitempoint = 0;
        items[curitempoint].GetComponent<UISprite>().alpha = 1;
        // Disabling the spring stops it from pulling the panel back toward the last page target
        // after the reset. The next SpringPanel.Begin enables it again.
        mspringpanel.enabled = false;
    }
}
