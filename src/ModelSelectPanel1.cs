/*
 * Drives the mode-select panel. Each time it is enabled it reads the shared Player singleton's
 * GameModel and shows either the paged story stage grid or the endless or challenge score display,
 * then refreshes the item counters. In story mode StroyModelInit builds every stage tile from the
 * pass record, preselects the frontier stage and pages forward to it. The Guanka click handlers
 * change CurSelectguanka and the feature icon, and the page buttons tween all stage parents
 * together by PageWigth. StartGame launches a run: it may show a gift offer and leave loading to
 * LiBaoCenter's voiddel delegate, and each loading method sets Player's track and scene, calls the
 * Android activity and starts the loading panel.
 */
using UnityEngine;

public class ModelSelectPanel1 : MonoBehaviour
{
    #region GuankaInfo
    /// <summary>
    /// Page indicator dots, indexed by CurPage; the paging code reads up to index 5, so at least
    /// six are needed.
    /// </summary>
    public GameObject[] dains;
    public Transform[] guankas;
    /// <summary>
    /// Horizontal distance each page tween moves the stage parents.
    /// </summary>
    private float PageWigth = 548;
    /// <summary>
    /// Zero-based page index; OnEnable never resets it, so it carries over when the panel is
    /// enabled again.
    /// </summary>
    private int CurPage = 0;
    /// <summary>
    /// Item slots 0 to 3, matched in order to player.item1num through item4num.
    /// </summary>
    public GameObject[] items;
    private Player player;
    public UISprite describeico;
    #endregion

    #region ChangeGameMode
    #region StoryModel
    public GameObject StoryGuankaPanel;
    public TweenPosition[] GuankaParents;
    public GameObject NextBtn;
    public GameObject FowardBtn;
    /// <summary>
    /// Tile currently showing its "mask" highlight; the click handlers clear it before moving the
    /// highlight, so it must be set before any click.
    /// </summary>
    private Transform CurClickGuanka;
    /// <summary>
    /// Zero-based index of the selected stage; the stage number is this plus one.
    /// </summary>
    private int CurSelectguanka = 0;
    #endregion

    public GameObject tiaozhanmoshi;
    public GameObject wujinmoshi;
    public MainUI_biaotiBtnClick biaoti;
    public LoadingPanel loadingpanel;
    #endregion

    void OnEnable()
    {
        biaoti.curpanelname = "Panel_ModelSelect";
        player = Player.GetInstance();

        if (player.GameModel == "StoryModel")
        {
            NGUITools.SetActive(NextBtn, true);
            NGUITools.SetActive(FowardBtn, true);
            NGUITools.SetActive(StoryGuankaPanel, true);
            DianShow(true);
            NGUITools.SetActive(describeico.transform.Find("scoreico").gameObject, false);
            describeico.gameObject.SetActive(true);

            wujinmoshi.SetActive(false);
            tiaozhanmoshi.SetActive(false);
            StroyModelInit();
        }
        else if (player.GameModel == "UnlimitedModel")
        {
            NGUITools.SetActive(NextBtn, false);
            NGUITools.SetActive(FowardBtn, false);
            NGUITools.SetActive(StoryGuankaPanel, false);
            DianShow(false);

            wujinmoshi.SetActive(true);
            tiaozhanmoshi.SetActive(false);
            // Endless mode shows the stored endless score on the wujinmoshi label.
            wujinmoshi.transform.Find("Label").GetComponent<UILabel>().text = player.wujinmoshiscore.ToString();

            describeico.gameObject.SetActive(true);
            NGUITools.SetActive(describeico.transform.Find("scoreico").gameObject, false);
            describeico.spriteName = "xuanzheguankaN_wJJ";
        }
        else if (player.GameModel == "ChallengeModel")
        {
            NGUITools.SetActive(NextBtn, false);
            NGUITools.SetActive(FowardBtn, false);
            NGUITools.SetActive(StoryGuankaPanel, false);
            DianShow(false);

            tiaozhanmoshi.SetActive(true);
            wujinmoshi.SetActive(false);
            describeico.gameObject.SetActive(true);
            NGUITools.SetActive(describeico.transform.Find("scoreico").gameObject, false);
			tiaozhanmoshi.transform.Find("Label").GetComponent<UILabel>().text = player.tiaozhanmoshiscore.ToString();
            describeico.spriteName = "xuanzheguankaN_TZZ";

        }
        // Item counters are refreshed in every mode, including one that matches none of the
        // branches.
        ItemInit();
    }

    void Awake()
    {
        player = Player.GetInstance();
    }

    #region StroyModel
    void StroyModelInit()
    {
        // guankapassrecord must hold at least guankas.Length entries; a negative record is treated
        // as zero stars, so that stage falls to the frontier or locked state.
        for (int i = 0; i < guankas.Length; i++)
        {
            if (player.guankapassrecord[i] < 0)
            {
                GuankaInit(guankas[i], 0, i);
            }
            else
            {
                GuankaInit(guankas[i], player.guankapassrecord[i], i);
            }
        }
        
        // GuankaInit selects the frontier only when it has no stars, so when curmaxlevel is 32 and
        // stage 32 already has stars, nothing would select it; it is selected here instead.
        if (player.curmaxlevel == 32 && player.guankapassrecord[31] > 0)
        {
            DescribeUpdate(31);
            CurClickGuanka = guankas[31];
            CurSelectguanka = 31;
            NGUITools.SetActive(guankas[31].Find("mask").gameObject, true);
        }

        // The checks run in order and each sees CurPage as advanced by the one before. Example:
        // curmaxlevel 14 from page 0 goes to page 1, then to page 2 (indices 12 to 17), then
        // stops.
        if (player.curmaxlevel > 6 && CurPage==0)//当解锁了第七关时左翻页
        {
            NextBtnClick();
        }
        if (player.curmaxlevel > 12 && CurPage==1)//当解锁第13关时左翻页
        {
            NextBtnClick();
        }
        if (player.curmaxlevel > 18 && CurPage==2)//当解锁了19关时左翻页
        { 
            NextBtnClick();
        }    
        if (player.curmaxlevel > 24 && CurPage==3) //当解锁了25关时翻页
        {
            NextBtnClick();
        }
        if (player.curmaxlevel > 30 && CurPage == 4) //当解锁了31关时翻页
        {
            NextBtnClick();
        }
    }
    //xinghave:星星的个数
    void GuankaInit(Transform t, int xinghave, int curindex)
    {
        // Every overlay is cleared first, so a tile carries nothing from a previous enable.
        // Exactly one of three states is then applied: starred, frontier or locked.
        NGUITools.SetActive(t.Find("mask").gameObject, false);
        NGUITools.SetActive(t.Find("newbg").gameObject, false);
        NGUITools.SetActive(t.Find("newico").gameObject, false);

        NGUITools.SetActive(t.Find("xing1").gameObject, false);
        NGUITools.SetActive(t.Find("xing2").gameObject, false);
        NGUITools.SetActive(t.Find("xing3").gameObject, false);
        NGUITools.SetActive(t.Find("curlevel").gameObject, false);
        if (xinghave > 0)
        {
            NGUITools.SetActive(t.Find("lock").gameObject, false);
            NGUITools.SetActive(t.Find("curlevel").gameObject, true);
            // Stage 20 uses a sprite name with a "(1)" suffix; every other starred stage uses the
            // prefix plus its stage number, e.g. index 4 gives "xuanzheguankaN_a5".
            if (curindex + 1 == 20)
            {
                t.Find("curlevel").GetComponent<UISprite>().spriteName = "xuanzheguankaN_a" + (curindex + 1) + "(1)";
            }
            else
            {
                t.Find("curlevel").GetComponent<UISprite>().spriteName = "xuanzheguankaN_a" + (curindex + 1);
            }
            // Stars are cumulative, and any count above 3 still shows three.
            if (xinghave > 0)
            {
                NGUITools.SetActive(t.Find("xing1").gameObject, true);
            }
            if (xinghave > 1)
            {
                NGUITools.SetActive(t.Find("xing2").gameObject, true);
            }
            if (xinghave > 2)
            {
                NGUITools.SetActive(t.Find("xing3").gameObject, true);
            }
        }
        else if (player.curmaxlevel == (curindex + 1))
        {
            // Frontier stage: curmaxlevel equals this stage number and it has no stars. It is
            // unlocked, highlighted, badged as new, and becomes the current selection.
            NGUITools.SetActive(t.Find("lock").gameObject, false);
            NGUITools.SetActive(t.Find("mask").gameObject, true);
            NGUITools.SetActive(t.Find("curlevel").gameObject, true);
            t.Find("curlevel").GetComponent<UISprite>().spriteName = "xuanzheguankaN_b" + (curindex + 1);

            NGUITools.SetActive(t.Find("newbg").gameObject, true);
            NGUITools.SetActive(t.Find("newico").gameObject, true);
            DescribeUpdate(curindex);
            CurClickGuanka = t;
            CurSelectguanka = curindex;
        }
        else
        {
            // Any other starless stage stays locked.
            NGUITools.SetActive(t.Find("lock").gameObject, true);
        }
    }
    //更新关卡特色
    void DescribeUpdate(int curindex)
    {
        // storymodeldatas is indexed by stage number, not by tile index, so it needs entries up to
        // the last stage.
        int type = player.storymodeldatas[curindex + 1].type;
        // Cleared first, so only type 1 shows the score icon.
        NGUITools.SetActive(describeico.transform.Find("scoreico").gameObject, false);
        if (type == 1)
        {
            describeico.spriteName = "xuanzheguankaN_3000";
            NGUITools.SetActive(describeico.transform.Find("scoreico").gameObject, true);
            // Type-1 score icons repeat every 16 stages: stages 1, 5, 9 and 13 use _1 to _4, and
            // so do 17, 21, 25 and 29. For example, stage 21 gets _2. Other type-1 stages keep
            // whatever sprite scoreico already had.
            if ((curindex + 1) == 1 || (curindex + 1) == 17)
            {
                describeico.transform.Find("scoreico").GetComponent<UISprite>().spriteName = "xuanzheguankaN_3000_1";
            }
            else if ((curindex + 1) == 5 || (curindex + 1) == 21)
            {
                describeico.transform.Find("scoreico").GetComponent<UISprite>().spriteName = "xuanzheguankaN_3000_2";
            }
            else if ((curindex + 1) == 9 || (curindex + 1) == 25)
            {
                describeico.transform.Find("scoreico").GetComponent<UISprite>().spriteName = "xuanzheguankaN_3000_3";
            }
            else if ((curindex + 1) == 13 || (curindex + 1) == 29)
            {
                describeico.transform.Find("scoreico").GetComponent<UISprite>().spriteName = "xuanzheguankaN_3000_4";
            }
        }
        else if (type == 2)
        {
            // A type outside 1 to 4 leaves describeico's sprite unchanged.
            describeico.spriteName = "xuanzheguankaN_10";
        }
        else if (type == 3)
        {
            describeico.spriteName = "xuanzheguankaN_30";
        }
        else if (type == 4)
        {
            describeico.spriteName = "xuanzheguankaN_boss";
        }
    }
    #endregion

    #region ItemInit
    //加载道具
    public void ItemInit()
    {
        // Fetches the singleton if it is not yet cached, so this public method works even when
        // called before Awake or OnEnable.
        if (player == null)
        {
            player = Player.GetInstance();
        }
        // A slot shows its "Sprite" badge with the count only when the count is positive; zero or
        // a negative count hides the badge.
        if (player.item1num > 0)
        {
            NGUITools.SetActive(items[0].transform.Find("Sprite").gameObject, true);
			items[0].transform.Find("Sprite/Label").GetComponent<UILabel>().text = player.item1num.ToString();
        }
        else
        {
            NGUITools.SetActive(items[0].transform.Find("Sprite").gameObject, false);
        }
        if (player.item2num > 0)
        {
            NGUITools.SetActive(items[1].transform.Find("Sprite").gameObject, true);
			items[1].transform.Find("Sprite/Label").GetComponent<UILabel>().text = player.item2num.ToString();
        }
        else
        {
            NGUITools.SetActive(items[1].transform.Find("Sprite").gameObject, false);
        }
        if (player.item3num > 0)
        {
            NGUITools.SetActive(items[2].transform.Find("Sprite").gameObject, true);
			items[2].transform.Find("Sprite/Label").GetComponent<UILabel>().text = player.item3num.ToString();
        }
        else
        {
            NGUITools.SetActive(items[2].transform.Find("Sprite").gameObject, false);
        }

        if (player.item4num > 0)
        {
            NGUITools.SetActive(items[3].transform.Find("Sprite").gameObject, true);
			items[3].transform.Find("Sprite/Label").GetComponent<UILabel>().text = player.item4num.ToString();
        }
        else
        {
            NGUITools.SetActive(items[3].transform.Find("Sprite").gameObject, false);
        }
    }
    #endregion

    #region PageAndDian
    void DianShow(bool Show)
    {
        // Page dots are shown only in story mode.
        for (int i = 0; i < dains.Length; i++)
        {
            NGUITools.SetActive(dains[i], Show);
        }
    }

    void Pageinit()
    {
        for (int i = 0; i < GuankaParents.Length; i++)
        {
            GuankaParents[i].to = new Vector3(GuankaParents[i].to.x - PageWigth, 0, 0);
            GuankaParents[i].from = GuankaParents[i].transform.localPosition;
            GuankaParents[i].ResetToBeginning();
        }
        for (int i = 0; i < GuankaParents.Length; i++)
        {
            GuankaParents[i].Play(true);
        }
        dains[CurPage].GetComponent<UISprite>().spriteName = "xuanzheguankaN_XZ";
        dains[CurPage - 1].GetComponent<UISprite>().spriteName = "xuanzheguankaN_KX";
    }

    public void NextBtnClick()
    {
        // Pages 0 to 5 are allowed; a tap on the last page only plays the sound.
        if (CurPage < 5)
        {
            CurPage++;
            for (int i = 0; i < GuankaParents.Length; i++)
            {
                // Each target moves from the previous target, not from the current position: to.x
                // goes 0, -548, -1096. Because from is the current position, a tween cut off
                // mid-way still ends exactly on the page boundary.
                GuankaParents[i].to = new Vector3(GuankaParents[i].to.x - PageWigth, 0, 0);
                GuankaParents[i].from = GuankaParents[i].transform.localPosition;
                GuankaParents[i].ResetToBeginning();
            }
            // All tweens are reset before any is played, so every parent starts moving together.
            for (int i = 0; i < GuankaParents.Length; i++)
            {
                GuankaParents[i].Play(true);
            }
            // The new page's dot is highlighted and the dot just left is cleared.
            dains[CurPage].GetComponent<UISprite>().spriteName = "xuanzheguankaN_XZ";
            dains[CurPage - 1].GetComponent<UISprite>().spriteName = "xuanzheguankaN_KX";
        }
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void ForwardBtnClick()
    {
        // Mirror of NextBtnClick: the page index goes down and targets shift right by PageWigth.
        if (CurPage > 0)
        {
            CurPage--;
            for (int i = 0; i < GuankaParents.Length; i++)
            {
                GuankaParents[i].to = new Vector3(GuankaParents[i].to.x + PageWigth, 0, 0);
                GuankaParents[i].from = GuankaParents[i].transform.localPosition;
                GuankaParents[i].ResetToBeginning();
            }
            for (int i = 0; i < GuankaParents.Length; i++)
            {
                GuankaParents[i].Play(true);
            }
            dains[CurPage].GetComponent<UISprite>().spriteName = "xuanzheguankaN_XZ";
            dains[CurPage + 1].GetComponent<UISprite>().spriteName = "xuanzheguankaN_KX";
        }
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    #endregion

    #region StroyModel
    /// <summary>
    /// Only the first start does anything. Repeated taps while a gift offer or loading is pending
    /// are ignored for the rest of this component's life; a tap on a locked stage, or with no
    /// endless or challenge runs left, is not counted.
    /// </summary>
    private int startgamecount = 0;
    public void StartGame()
    {
        startgamecount++;
        if (startgamecount == 1)
        {
            // These two calls run before the mode checks, so a rejected tap (locked stage, no runs
            // left) has still made them.
            Player.GetInstance().SuitCancel();
            Player.GetInstance().AttributeUpdate();

            if (player.GameModel == "StoryModel")
            {
                // Accepts stage n only when n is at most curmaxlevel, because CurSelectguanka is
                // zero-based.
                if (CurSelectguanka < player.curmaxlevel)
                {
                    player.curtrackid = CurSelectguanka + 1;
                    // Stage 1 before the green-hand flag is set loads GreenhandScene directly and
                    // reports "35". It skips StoryLoading, so there are no UseItemUse,
                    // SuitAddition or startlevel calls.
                    if (player.curtrackid == 1 && !player.IsGreenHandTishi)//绿手
                    {
                        player.CurSceneName = "1";
                        loadingpanel.Startloading("GreenhandScene");
                        Umeng.GA.StartLevel("35");
                    }
                    else if (player.curtrackid <= 2)
                    {
                        // Stages 1 and 2 are gated by sdk_drop_A, compared as the string "true".
                        // With it, stage 1 (1 % 4 = 1) and stage 2 (2 % 4 = 2) both show offer 13
                        // and subscribe StoryLoading to voiddel, so loading happens only when
                        // LiBaoCenter invokes that delegate.
                        if (player.sdk_drop_A == "true")
                        {
                            if (player.curtrackid % 4 == 2)
                            {
                                LiBaoCenter.Getinstance.ShowLiBao(13);
                                LiBaoCenter.Getinstance.voiddel += StoryLoading;
                            }
                            else if (player.curtrackid % 4 == 1)
                            {
                                LiBaoCenter.Getinstance.ShowLiBao(13);
                                LiBaoCenter.Getinstance.voiddel += StoryLoading;
                            }
                            else
                            {
                                StoryLoading();
                            }
                        }
                        else
                        {
                            StoryLoading();
                        }
                    }
                    else//B方案
                    {
                        // From stage 3 on, sdk_drop_B decides. For example, stage 5 gives 5 % 4 =
                        // 1 and stage 6 gives 2, so both show offer 13.
                        if (player.sdk_drop_B == "true")
                        {
                            if (player.curtrackid % 4 == 2)//当为6 10 14..的时候
                            {
                                LiBaoCenter.Getinstance.ShowLiBao(13);
                                LiBaoCenter.Getinstance.voiddel += StoryLoading;
                            }
                            else if (player.curtrackid % 4 == 1)//当为5 9 13..的时候
                            {
                                LiBaoCenter.Getinstance.ShowLiBao(13);
                                LiBaoCenter.Getinstance.voiddel += StoryLoading;
                            }
                            else
                            {
                                //根据卖出装备锁判断是否可以弹出测试礼包A

                                if (player.curtrackid % 4 == 0)//当为4 8 12 ..的时候
                                {
                                    // A stage that is a multiple of 4 shows offer 15 only if at
                                    // least one of equipment 5, 15 or 25 has EquipLockState false.
                                    // For example, stage 8 with all three true loads directly.
                                    if (!player.EquipLockState(5) || !player.EquipLockState(15) || !player.EquipLockState(25))
                                    {
                                        LiBaoCenter.Getinstance.ShowLiBao(15);
                                        LiBaoCenter.Getinstance.voiddel += StoryLoading;
                                    }
                                    else
                                    {
                                        StoryLoading();
                                    }
                                }
                                else
                                {
                                    // Remainder 3 (stages 3, 7, 11 ...) loads without an offer.
                                    StoryLoading();
                                }
                            }

                        }
                        else
                        {
                            StoryLoading();
                        }
                    }
                }
                else
                {
                    // Resetting the counter lets a later tap on an unlocked stage start the game.
                    startgamecount = 0;
                }
            }
            else if (player.GameModel == "UnlimitedModel")
            {
                // Endless and challenge runs need a positive remaining count. With none left,
                // nothing starts and the click is not counted.
                if (player.UnlimitedModelHave > 0)
                {
                    // Needs a positive run count. sdk_drop_B decides whether offer 14 comes first,
                    // with loading deferred to voiddel.
                    if (player.sdk_drop_B == "true")
                    {
                        LiBaoCenter.Getinstance.ShowLiBao(14);
                        LiBaoCenter.Getinstance.voiddel += unlitedloading;
                    }
                    else
                    {
                        unlitedloading();
                    }
                }
                else
                {
                    startgamecount = 0;
                }

            }
            else if (player.GameModel == "ChallengeModel")
            {
                if (player.ChallengeModelHave > 0)
                {
                    if (player.sdk_drop_B == "true")
                    {
                        LiBaoCenter.Getinstance.ShowLiBao(14);
                        LiBaoCenter.Getinstance.voiddel += ChangellLoading;
                    }
                    else
                    {
                        ChangellLoading();
                    }
                }
                else
                {
                    startgamecount = 0;
                }

            }
            // The click sound plays for every counted first tap, including one that was then
            // rejected and reset.
            Player.GetInstance().AudioPlay("dianjianniu");
        }
    }
    private void StoryLoading()
    {
        // Reached either directly or later through voiddel. Items 1 and 2 each go through
        // UseItemUse with 1 before the suit bonus is applied.
        player.UseItemUse(1, 1);
        player.UseItemUse(2, 1);
        // Recomputed from CurSelectguanka when this runs, so a deferred load uses the selection at
        // that moment.
        player.curtrackid = CurSelectguanka + 1;
        player.SuitAddition();
        player.CurSceneName = player.storymodeldatas[player.curtrackid].sceneid.ToString();

        // Calls the Java method "startlevel" on Unity's current Android activity with the stage
        // number as a string; the using blocks dispose the Java references.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                string trackid = Player.GetInstance().curtrackid.ToString();
                jo.Call("startlevel", new object[] {  trackid });
            }
        }

        // The green-hand scene takes priority for stage 1; only other stages load their sceneid
        // scene and report the track id.
        if (player.curtrackid == 1 && !player.IsGreenHandTishi)
        {
            loadingpanel.Startloading("GreenhandScene");
        }
        else
        {
            loadingpanel.Startloading(player.storymodeldatas[player.curtrackid].sceneid.ToString());
            string track_id = Player.GetInstance().curtrackid.ToString();
            Umeng.GA.StartLevel(track_id);
        }

    }

    private void ChangellLoading()
    {
        // The integer form of Random.Range excludes its maximum, so id is 1 or 2; it is used as
        // both the scene name and the scene to load.
        int id=Random.Range(1,3);
        // Track id 0 is used for non-story runs.
        player.curtrackid = 0;
        player.CurSceneName = id.ToString();
        player.UseItemUse(1, 1);
        player.UseItemUse(2, 1);
        player.SuitAddition();
        // Challenge passes 1 to taozhancountuse, while unlitedloading passes 2; the reported level
        // ids also differ, "34" here and "33" there.
        player.taozhancountuse(1);
        Umeng.GA.StartLevel("34");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("startlevel", new object[] { "34" });
            }
        }

        loadingpanel.Startloading(id.ToString());
    }
    private void unlitedloading()
    {
        // Same flow as ChangellLoading except for the taozhancountuse argument and the reported
        // id.
        int id = Random.Range(1, 3);
        player.curtrackid = 0;
        player.CurSceneName = id.ToString();
        player.UseItemUse(1, 1);
        player.UseItemUse(2, 1);
        player.SuitAddition();
        player.taozhancountuse(2);
        Umeng.GA.StartLevel("33");

        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("startlevel", new object[] { "33" });
            }
        }

        loadingpanel.Startloading(id.ToString());
    }

    #endregion

    #region selectguanka
    public void Guanka1Click()
    {
        // Slot k on a page maps to index CurPage * 6 + k - 1; e.g. page 2, slot 1 gives index 12,
        // which is stage 13. Locked stages can be selected here, and StartGame rejects them.
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6;
        DescribeUpdate(CurSelectguanka);
    }
    public void Guanka2Click()
    {
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6 + 1];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6 + 1;
        DescribeUpdate(CurSelectguanka);
    }
    public void Guanka3Click()
    {
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6 + 2];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6 + 2;
        DescribeUpdate(CurSelectguanka);
    }
    public void Guanka4Click()
    {
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6 + 3];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6 + 3;
        DescribeUpdate(CurSelectguanka);
    }
    public void Guanka5Click()
    {
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6 + 4];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6 + 4;
        DescribeUpdate(CurSelectguanka);
    }
    public void Guanka6Click()
    {
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, false);
        CurClickGuanka = guankas[CurPage * 6 + 5];
        NGUITools.SetActive(CurClickGuanka.Find("mask").gameObject, true);
        CurSelectguanka = CurPage * 6 + 5;
        DescribeUpdate(CurSelectguanka);
    }
    #endregion
}
