/*
 * Runs the four-card reward flip shown when a level ends. On enable it replays the panel's scale
 * tween, reports the finished level to Umeng, and through init fills the card faces and the Awards
 * weight table for the current GameModel. WinUiShowFinish then uses timed Invoke calls to turn the
 * cards back over, hiding the previewed rewards. Each click, made directly or through
 * RandCardClick, goes to a CardClick method; once clickcount exceeds 1 that method charges
 * diamonds through ZuanShiJuge, then AwardGet draws a reward, pays it to the shared Player and
 * writes it onto the clicked card's Award face. clickcount, Awards, curequipid and curdaojuid
 * carry state between these steps, so clicks rely on init having filled them for the current mode.
 */
using UnityEngine;
using System;

/// <summary>
/// Expects four card objects in cards, each with a TweenRotation, a BoxCollider and Free and
/// show/Label children, plus an Award object (with numLabel and nameico) under the same parent.
/// </summary>
public class Winui : MonoBehaviour {

	//抽卡物体
	public GameObject[] cards;
	//TweenScale脚本引用
	[SerializeField]
	private TweenScale TS;
    //玩家存档
    private Player player;
    //记录刷出道具编号
    private int curdaojuid;
    /// <summary>
    /// Index into player.faipai_equipdatas drawn by GetEquipId in ItemShow_Init, or -1 when none
    /// was drawn; curdaojuid does the same for faipai_daojudatas and is drawn only in
    /// ChallengeModel.
    /// </summary>
    private int curequipid;
    //单局记录点击按钮次数
    [HideInInspector]
	public int clickcount;
    //记录第一次抽卡
    private bool isfrist;
	/// <summary>
	/// Column 0 holds each slot's weight as a fraction of 1, read as per-mille after multiplying by
	/// 1000, and is set to -1 once the slot has been drawn; column 1 holds a type code from 1 to 4
	/// whose meaning depends on GameModel, as set in ItemShow_Init.
	/// </summary>
	private float[,] Awards = new float[4, 2]; //每个物体对应的奖励
    /// <summary>
    /// Unity runs Awake before the first OnEnable, so TS and player are filled by the time OnEnable
    /// uses TS.
    /// </summary>
    void Awake()
    {
        //防止挂错
        if (TS == null)
        {
            // Relies on a child named BG that carries the TweenScale; if Find returns null, the
            // GetComponent call throws.
            TS = transform.Find("BG").GetComponent<TweenScale>();
        }
        //防止挂错
        if (player == null)
        {
            player = Player.GetInstance();
        }
    }
    /// <summary>
    /// Runs each time the panel is shown: the scale tween restarts from its start, the cards and
    /// reward table are rebuilt for the current mode, and the finish event is sent.
    /// </summary>
    void OnEnable()
	{
		//TweenScale初始化 并播放
		TS.ResetToBeginning ();
		TS.Play (true);
        //界面状态初始化
		init ();
        //Umeng数据上传
		if (Player.GetInstance ().GameModel == "StoryModel") {
			// Story mode reports the current track id as the level name; the other two modes each
			// send a fixed name, and any other GameModel sends nothing.
			string levelname = Player.GetInstance ().curtrackid.ToString ();
			Umeng.GA.FinishLevel (levelname);
		} else if (Player.GetInstance ().GameModel == "UnlimitedModel") {
			Umeng.GA.FinishLevel ("33");
		} else if (Player.GetInstance ().GameModel == "ChallengeModel") {
			Umeng.GA.FinishLevel ("34");
		}
	}
    //第一个卡片被点击
	public void CardClick1()
	{
        //如果点击1次
		if (clickcount<=1) {
            //卡片动画复位，并播放
			cards [0].GetComponent<TweenRotation> ().ResetToBeginning ();
			// Clicks while clickcount is 0 or 1 are free; rewinding before Play makes the flip
			// start from the tween's beginning even if it ran in an earlier round.
			cards [0].GetComponent<TweenRotation> ().Play (true);
			// The Award face is turned edge-on (90° about Y) so it stays invisible while the card
			// rotates; KaipaiFanFinish turns it back into view.
			cards [0].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			// When this card's flip finishes, KaipaiFanFinish starts the Award face's own
			// rotation, so the reward appears only after the card has turned.
			cards[0].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards [0]);});
            //界面和玩家获取奖励
			AwardGet (cards [0]);
            //物体碰撞器关闭
			cards [0].GetComponent<BoxCollider> ().enabled = false;
            //计数器+1
			clickcount++;
            //钻石界面显示
			ZuanshiShowe ();
		}
        //点击2次以上
		else if (clickcount>1&&ZuanShiJuge(10*(clickcount-1)))
		{
            ///钻石判断，节约篇幅，没有详细解释
			cards [0].GetComponent<TweenRotation> ().ResetToBeginning ();
			// Paid branch: it runs only if ZuanShiJuge succeeds. With clickcount 2 the cost is 10,
			// with 3 it is 20, and 30 becomes 40 inside ZuanShiJuge. On failure nothing here runs,
			// so the card stays clickable and clickcount is unchanged.
			cards [0].GetComponent<TweenRotation> ().Play (true);
            //界面奖励显示
            AwardGet(cards[0]);
            //卡片转动中途不遮挡文字
			cards[0].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			cards[0].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[0]); });
			// Disabling the collider blocks a second click on this card and makes RandCardClick
			// skip it.
			cards [0].GetComponent<BoxCollider> ().enabled = false;
			// clickcount counts flips this round and sets the price of the next one; ZuanshiShowe
			// then labels every card with that price.
			clickcount++;
			ZuanshiShowe ();
		}
	}
    //后面都大同小异了
	public void CardClick2()
	{
		// Same flow as CardClick1 for cards[1]: free while clickcount is at most 1, otherwise paid
		// through ZuanShiJuge. The reward is drawn in AwardGet regardless of which card was
		// chosen.
		if (clickcount<=1) {
				cards [1].GetComponent<TweenRotation> ().ResetToBeginning ();
				cards [1].GetComponent<TweenRotation> ().Play (true);
				cards [1].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
				cards [1].GetComponent<TweenRotation> ().SetOnFinished (delegate { 
					KaipaiFanFinish (cards[1]);
				}); 
				AwardGet (cards [1]);
				cards [1].GetComponent<BoxCollider> ().enabled = false;
				clickcount++;
				ZuanshiShowe ();
			}
		else if (clickcount>1&&ZuanShiJuge(10*(clickcount-1)))
		{
				cards [1].GetComponent<TweenRotation> ().ResetToBeginning ();
				cards [1].GetComponent<TweenRotation> ().Play (true);
				cards [1].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
				cards[1].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[1]); });
				AwardGet (cards [1]);
				cards [1].GetComponent<BoxCollider> ().enabled = false;
				clickcount++;
				ZuanshiShowe ();
		}
	}
	/// <summary>
	/// Same flow as CardClick1, applied to cards[2].
	/// </summary>
	public void CardClick3()
	{
		if (clickcount<=1) {
			cards [2].GetComponent<TweenRotation> ().ResetToBeginning ();
			cards [2].GetComponent<TweenRotation> ().Play (true);
			cards [2].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			cards[2].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[2]); });
			AwardGet (cards [2]);
			cards [2].GetComponent<BoxCollider> ().enabled = false;
			clickcount++;
			ZuanshiShowe ();
		}
		else if (clickcount>1&&ZuanShiJuge(10*(clickcount-1)))
		{
			cards [2].GetComponent<TweenRotation> ().ResetToBeginning ();
			cards [2].GetComponent<TweenRotation> ().Play (true);
			cards [2].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			cards[2].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[2]); });
			AwardGet (cards [2]);
			cards [2].GetComponent<BoxCollider> ().enabled = false;
			clickcount++;
			ZuanshiShowe ();
		}
	}
	/// <summary>
	/// Same flow as CardClick1, applied to cards[3].
	/// </summary>
	public void CardClick4()
	{
		if (clickcount<=1) {
			cards [3].GetComponent<TweenRotation> ().ResetToBeginning ();
			cards [3].GetComponent<TweenRotation> ().Play (true);
			cards [3].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			cards[3].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[3]); });
			AwardGet (cards [3]);
			cards [3].GetComponent<BoxCollider> ().enabled = false;
			clickcount++;
			ZuanshiShowe ();
		}
		else if (clickcount>1&&ZuanShiJuge(10*(clickcount-1)))
		{
			cards [3].GetComponent<TweenRotation> ().ResetToBeginning ();
			cards [3].GetComponent<TweenRotation> ().Play (true);
			cards [3].transform.parent.Find ("Award").localEulerAngles = new Vector3 (0, 90, 0);
			cards[3].GetComponent<TweenRotation> ().SetOnFinished (delegate { KaipaiFanFinish (cards[3]); });
			AwardGet (cards [3]);
			cards [3].GetComponent<BoxCollider> ().enabled = false;
			clickcount++;
			ZuanshiShowe ();
		}
	}
    //奖品随机规则  g为点击的物体
	private void AwardGet(GameObject g)
	{
        //音效
		Player.GetInstance ().shengjiaudioplay ("zhuangbeiqianghua");
        //奖品蛋获取
        int rand= UnityEngine.Random.Range(0, 1000);
        //获取序数
        int per= 0;
        // index stays -1 when rand lands at or beyond the sum of the remaining weights, which
        // sends each mode to its fallback gold branch.
        int index = -1;
        // Roulette draw over the slots still in play. With weights 0.4, 0.3, 0.2, 0.1 and rand
        // 650, per becomes 400 (not above 650) and then 700, so slot 1 wins. It is marked -1 and
        // its 0.3 moves to slot 0, leaving 0.7, -1, 0.2, 0.1 for the next click.
        for (int i = 0; i < 4; i++)
		{
            // Drawn slots are skipped, so each slot can be won at most once per round.
            if(Awards[i,0]==-1)
                continue;
            // Weights become per-mille and are truncated to int, so a weight below 0.001 adds
            // nothing to the running total.
            per += (int)(Awards[i,0] * 1000);
            if (per > rand)
            {
                index = i;
                float change = Awards[i, 0];
                // The slot is marked -1 before RandomPerAdd so it cannot receive its own weight
                // back; RandomPerAdd gives that weight to the first slot still in play, keeping
                // the remaining total unchanged.
                Awards[i, 0] = -1;
                RandomPerAdd(change);
                break;
            }
        }
        //模式区分
        if (player.GameModel == "StoryModel")
        {   //概率生效
            // In StoryModel the type codes are 1 = 100 gold, 2 = 200 gold, 3 = 8 diamonds and 4 =
            // the equipment in curequipid. The clicked card shows whatever was drawn, not the face
            // it previewed.
            if (index >= 0)
            {
                //金币数判断
                if (Awards[index, 1] == 1)
                {
                    //金币数显示
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject,false);
                    int goldtemp = 100;
                    //判断道具
                    if (player.item1xiaogouhave)
                    {
                        // These bonuses compound: with both flags set, 100 becomes 120 and then
                        // 120 + 12 = 132, each step truncated to int.
                        goldtemp += (int)(goldtemp * 0.2f);
                    }
                    if (player.GoldAdd)
                    {
                        goldtemp += (int)(goldtemp * 0.1f);
                    }
                    // The amount passed to goldAdd is the same one written to numLabel, so the
                    // label shows the value with bonuses included.
                    player.goldAdd(goldtemp);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
                }
                else if (Awards[index, 1] == 2)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject,false);
                    // This branch adds fixed amounts instead; with both flags set the total is 200
                    // + 40 + 20 = 260.
                    int goldtemp = 200;
                    if (player.item1xiaogouhave)
                    {
                        goldtemp += 40;
                    }
                    if (player.GoldAdd)
                    {
                        goldtemp += 20;
                    }
                    player.goldAdd(goldtemp);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
                }
                else if (Awards[index, 1] == 3)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    player.zuanshiAdd(8);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", 8);
                }
                else if (Awards[index, 1] == 4)
                {
                    // The slot was already marked -1 above, so this type cannot be drawn again
                    // this round even when this return gives nothing.
                    if (curequipid < 0)
                    {
                        Debug.Log("算法出错");
                        return;
                    }
                    //装备生成
                    this.EquipGet(player.faipai_equipdatas[curequipid].id,player.faipai_equipdatas[curequipid].zhuanshi); 
                    // The face shows the equipment's ico, and nameico replaces the number label.
                    // This matches the preview from ItemShow_Init because both read the same
                    // curequipid.
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, false);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, true);
                    g.transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
                }
            }
            else//算法出错则给金币
            {
                // Fallback when no slot was drawn: it pays the same bonus-adjusted 100 gold as
                // type 1, for example 132 with both flags set.
                g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                int goldtemp = 100;
                if (player.item1xiaogouhave)
                {
                    goldtemp += (int)(goldtemp * 0.2f);
                }
                if (player.GoldAdd)
                {
                    goldtemp += (int)(goldtemp * 0.1f);
                }
                player.goldAdd(goldtemp);                
                g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
            }
        }
        else if (player.GameModel == "UnlimitedModel")
        {
            // In UnlimitedModel the codes are 1 = 200 gold, 2 = 8 diamonds, 3 = 18 diamonds and 4
            // = equipment; the fallback pays 200 gold with the flat +40 and +20 bonuses, up to
            // 260.
            if (index >= 0)
            {
                if (Awards[index, 1] == 1)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject,false);
                    int goldtemp = 200;
                    if (player.item1xiaogouhave)
                    {
                        goldtemp += 40;
                    }
                    if (player.GoldAdd)
                    {
                        goldtemp += 20;
                    }
                    player.goldAdd(goldtemp);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
                }
                else if (Awards[index, 1] == 2)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    player.zuanshiAdd(8);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", 8);
                }
                else if (Awards[index, 1] == 3)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    player.zuanshiAdd(18);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", 18);
                }
                else if (Awards[index, 1] == 4)
                {
                    if (curequipid < 0)
                    {
                        Debug.Log("算法出错");
                        return;
                    }
					this.EquipGet(player.faipai_equipdatas[curequipid].id,player.faipai_equipdatas[curequipid].zhuanshi); 
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, false);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, true);
                    g.transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
                }
            }
            else
            {
                g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                int goldtemp = 200;
                if (player.item1xiaogouhave)
                {
                    goldtemp += 40;
                }
                if (player.GoldAdd)
                {
                    goldtemp += 20;
                }
                player.goldAdd(goldtemp);
                g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
            }
        }
        else if (player.GameModel == "ChallengeModel")
        {
            // In ChallengeModel the codes are 1 = 300 gold (flat +60 and +30 bonuses, up to 390),
            // 2 = 8 diamonds, 3 = one unit of the item in curdaojuid and 4 = equipment.
            if (index >= 0)
            {
                if (Awards[index, 1] == 1)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    int goldtemp = 300;
                    if (player.item1xiaogouhave)
                    {
                        goldtemp += 60;
                    }
                    if (player.GoldAdd)
                    {
                        goldtemp += 30;
                    }
                    player.goldAdd(goldtemp);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
                }
                else if (Awards[index, 1] == 2)
                {
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    player.zuanshiAdd(8);
                    g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", 8);
                }
                else if (Awards[index, 1] == 3)
                {
                    // curdaojuid is drawn only for ChallengeModel in ItemShow_Init; a missed item
                    // draw returns here with the slot already used up.
                    if (curdaojuid < 0)
                    {
                        Debug.Log("算法出错");
                        return;
                    }
                    this.ItemGet(player.faipai_daojudatas[curdaojuid].id);
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_daojudatas[curdaojuid].ico;
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                    // The label reads +1 because ItemGet always adds one unit.
                    g.transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+1";
                }
                else if (Awards[index, 1] == 4)
                {
                    if (curequipid < 0)
                    {
                        Debug.Log("算法出错");
                        return;
                    }
					this.EquipGet(player.faipai_equipdatas[curequipid].id,player.faipai_equipdatas[curequipid].zhuanshi); 
                    g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, false);
                    NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, true);
                    g.transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
                }
            }
            else
            {
                g.transform.parent.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/numLabel").gameObject, true);
                NGUITools.SetActive(g.transform.parent.transform.Find("Award/nameico").gameObject, false);
                // Fallback matches type 1 of this mode: 300 gold, or 390 with both flags set.
                int goldtemp = 300;
                if (player.item1xiaogouhave)
                {
                    goldtemp += 60;
                }
                if (player.GoldAdd)
                {
                    goldtemp += 30;
                }
                player.goldAdd(goldtemp);                
                g.transform.parent.Find("Award/numLabel").GetComponent<UILabel>().text = string.Format("+{0}", goldtemp);
            }
        }
    }
    //物体碰撞开关
    private void BoxActive(bool flage)
	{
		// Sets every card's collider to the same flag; init turns all of them on, and each
		// CardClick turns off only its own card's collider.
		for (int i = 0; i < cards.Length; i++) {
			cards [i].GetComponent<BoxCollider> ().enabled = flage;
		}
	}

	
    //付钻判断（钻石界面）
	private bool ZuanShiJuge(int num)
	{
		// The price follows 10 × (clickcount − 1) except that 30 is raised to 40; ZuanshiShowe
		// applies the same mapping, so the label matches the charge.
		if (num == 30)
			num = 40;
		// Usezuanshi's result decides the click. On false, LiBaoCenter's zuanshibuzu is called and
		// the calling CardClick skips the flip.
		if (player.Usezuanshi (num)) {
			return true;
		}
		LiBaoCenter.Getinstance.zuanshibuzu ();
		return false;
	}
    //初始化
	private void init()
	{
        //卡片状态复位
        for (int i = 0; i < cards.Length; i++)
        {
            // Re-enables every card and zeroes its rotation, so a panel shown again starts with
            // all four cards clickable.
            cards[i].GetComponent<BoxCollider>().enabled =true;
            cards[i].transform.localEulerAngles = Vector3.zero;
        }        
        // Both ids are cleared before ItemShow_Init draws new ones, so a mode that draws no item
        // leaves curdaojuid at -1.
        curdaojuid = -1;
        curequipid = -1;
        // HideItem has to run first because ItemShow_Init turns back on only the labels its mode
        // uses.
        HideItem();
		ItemShow_Init ();
	}
    //隐藏名称和数量
    private void HideItem()
    {
        for (int i = 0; i < cards.Length; i++)
        {
            NGUITools.SetActive(cards[i].transform.parent.transform.Find("Award/numLabel").gameObject, false);
            NGUITools.SetActive(cards[i].transform.parent.transform.Find("Award/nameico").gameObject, false);
        }
    }
    //抽卡界面初始化
    private void ItemShow_Init()
    {        
        // Each mode writes the preview faces of the four cards and loads its own four weights from
        // faipadatas: indices 0-3 for StoryModel, 4-7 for UnlimitedModel and 8-11 for
        // ChallengeModel. Any other GameModel leaves Awards as it was.
        if (player.GameModel == "StoryModel")
        {
            cards[0].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
            NGUITools.SetActive(cards[0].transform.parent.transform.Find("Award/numLabel").gameObject,true);
            cards[0].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+100";
            cards[1].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
            NGUITools.SetActive(cards[1].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[1].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+200";
            NGUITools.SetActive(cards[2].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[2].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
            cards[2].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+8";
            // The equipment is drawn here, before any click, so the face previewed on card 3 is
            // the one AwardGet later unlocks.
            this.curequipid = this.GetEquipId();
            // GetEquipId gives -1 when the roll falls past the truncated weights; the card then
            // keeps its face and AwardGet pays nothing for it.
            if (curequipid >= 0)
            {
                cards[3].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                NGUITools.SetActive(cards[3].transform.parent.transform.Find("Award/nameico").gameObject, true);
                cards[3].transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
            }
            // These writes also overwrite the -1 marks left by the previous round, restoring all
            // four slots.
            Awards[0, 0] = player.faipadatas[0].awardper;
            Awards[0, 1] = 1;//1为金币1
            Awards[1, 0] = player.faipadatas[1].awardper;
            Awards[1, 1] = 2;//2为金币2
            Awards[2, 0] = player.faipadatas[2].awardper;
            Awards[2, 1] = 3;//3为钻石
            Awards[3, 0] = player.faipadatas[3].awardper;
            Awards[3, 1] = 4;//4为装备
        }
        else if (player.GameModel == "UnlimitedModel")
       {
            cards[0].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
            NGUITools.SetActive(cards[0].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[0].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+200";
            cards[1].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
            NGUITools.SetActive(cards[1].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[1].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+8";         
            cards[2].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
            NGUITools.SetActive(cards[2].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[2].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+18";
            this.curequipid=this.GetEquipId();
            if (curequipid >= 0)
            {
                cards[3].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                NGUITools.SetActive(cards[3].transform.parent.transform.Find("Award/nameico").gameObject, true);
                cards[3].transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
            }
            Awards[0, 0] = player.faipadatas[4].awardper;
            Awards[0, 1] = 1;//1为金币
            Awards[1, 0] = player.faipadatas[5].awardper;
            Awards[1, 1] = 2;//2为钻石1
            Awards[2, 0] = player.faipadatas[6].awardper;
            Awards[2, 1] = 3;//3为钻石2
            Awards[3, 0] = player.faipadatas[7].awardper;
            Awards[3, 1] = 4;//4为装备
        }
       else if(player.GameModel=="ChallengeModel")
        {
            cards[0].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "jinbibit1";
            cards[0].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+300";
            NGUITools.SetActive(cards[0].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            cards[1].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = "zhuanshibit1";
            cards[1].transform.parent.transform.Find("Award/numLabel").GetComponent<UILabel>().text = "+8";
            NGUITools.SetActive(cards[1].transform.parent.transform.Find("Award/numLabel").gameObject, true);
            // Only ChallengeModel draws an item; its preview shows the item's ico, while the count
            // label stays hidden by HideItem.
            this.curdaojuid = this.GetItemId();
            if (curdaojuid >= 0)
            {
                cards[2].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_daojudatas[curdaojuid].ico;
            }
            this.curequipid=this.GetEquipId();
            if (curequipid >= 0)
            {
                cards[3].transform.parent.transform.Find("Award/Award").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].ico;
                NGUITools.SetActive(cards[3].transform.parent.transform.Find("Award/nameico").gameObject, true);
                cards[3].transform.parent.transform.Find("Award/nameico").GetComponent<UISprite>().spriteName = player.faipai_equipdatas[curequipid].nameico;
            }
            Awards[0, 0] = player.faipadatas[8].awardper;
            Awards[0, 1] = 1;//1为金币
            Awards[1, 0] = player.faipadatas[9].awardper;
            Awards[1, 1] = 2;//2为钻石
            Awards[2, 0] = player.faipadatas[10].awardper;
            Awards[2, 1] = 3;//3为道具
            Awards[3, 0] = player.faipadatas[11].awardper;
            Awards[3, 1] = 4;//4为装备
        }

    }
    //奖品蛋翻牌动画
	public void KaipaiFanFinish(GameObject g)
	{
		// Called from each card's flip-finished callback; Play(true) turns the Award face from its
		// edge-on angle into view, using the tween set on the Award object.
		g.transform.parent.Find ("Award").GetComponent<TweenRotation> ().Play (true);
	}
    //获取装备id
   private int GetEquipId()
    {
        //ID获取
        int rand= UnityEngine.Random.Range(0, 1000);
        int per = 0;
        // Reads up to the first 12 entries of faipai_equipdatas. For example, weights 0.5, 0.3,
        // 0.2 with rand 620 give running totals 500 and then 800, so index 1 is returned.
        for (int i = 0; i < 12; i++)
        {
            per += (int)(player.faipai_equipdatas[i].awardper * 1000);
            if(rand<per)
            {
                return i;
            }
        }
        // Returned when rand is at or beyond the summed per-mille weights of those 12 entries.
        return -1;
    }
    //获取道具id
    private int GetItemId()
    {
         //ID获取
         int rand= UnityEngine.Random.Range(0, 1000);
         int per = 0;
         // Unlike GetEquipId, this walks the whole array, using the same cumulative rule and
         // returning the same -1 on a miss.
         for (int i = 0; i < player.faipai_daojudatas.Length; i++)
         {             
             per += (int)(player.faipai_daojudatas[i].awardper * 1000);
             if (rand < per)
             {
                 return i;
             }
         }
         return -1;
    }
    //概率除零规则
    private void RandomPerAdd(float per)
    {
        // Hands the drawn slot's weight to the lowest-index slot still in play and stops, so the
        // remaining weights keep the total they had before the draw; if every slot is already -1,
        // nothing changes.
        for (int i = 0; i < 4; i++)
        {
            if (Awards[i, 0] != -1)
            {
                Awards[i, 0] += per;
                break;
            }
        }
    }
    //装备解锁
	private void EquipGet(int id,int zuanshi)
	{
        // Equipment ids are grouped by range: 0-5 chaoren, 10-15 car, 20-25 weapon. Ids outside
        // these ranges unlock nothing. An item that is already unlocked pays its zuanshi diamonds
        // instead and returns early, so the unlock and re-sort run only once.
        if (id <= 05 && id >= 00)
        {
            // point is looked up by id and used both to read the unlock flag and to unlock; the
            // list is re-sorted only after a new unlock.
            int point = player.GetPointByIDInPlayeritems(id, "chaoren");
            if (player.Playeritems_chaoren[point].unlock)
            {
                player.zuanshiAdd(zuanshi);
                return;
            }
            player.equipunlock(point, "chaoren");
            player.chaorensort();
        }
        else if (id <= 15 && id >= 10)
        {
            int point = player.GetPointByIDInPlayeritems(id, "car");
            if (player.Playeritems_car[point].unlock)
            {
                player.zuanshiAdd(zuanshi);
                return;
            }
            player.equipunlock(point, "car");
            player.carsort();
        }
        else if (id <= 25 && id >= 20)
        {
            int point = player.GetPointByIDInPlayeritems(id, "weapon");
            if (player.Playeritems_weapon[point].unlock)
            {
                player.zuanshiAdd(zuanshi);
                return;
            }
            player.equipunlock(point, "weapon");
            player.weaponsort();
        }
	}
    //道具ID获取
    private void ItemGet(int id)
    {
        // Adds exactly one unit of the given item id to the player.
        player.UseItemAdd(id, 1);        
    }

    //抽卡界面展示完成（动画）
    public void WinUiShowFinish()
    {
        // Waits 1.5 seconds after the show animation before turning the cards; each call schedules
        // its own run of test.
        Invoke("test",1.5f);
    }
    private void test()
    {
        // Cards are activated first so their tweens can run. Each rotation is then rewound and
        // played with Play(false), the reverse of the direction CardClick uses, turning the cards
        // back over the preview faces.
        for (int i = 0; i < cards.Length; i++)
        {
            NGUITools.SetActive(cards[i], true);
        }
        for (int i = 0; i < cards.Length; i++)
        {
            cards[i].GetComponent<TweenRotation>().ResetToBeginning();
            cards[i].GetComponent<TweenRotation>().Play(false);
        }
        // 0.3 seconds later Awardrecover hides the reward faces, once the cards have started
        // covering them.
        Invoke("Awardrecover", 0.3f);
    }
    private void Awardrecover()
    {
        for (int i = 0; i < cards.Length; i++)
        {
            // Edge-on Award faces stay invisible until KaipaiFanFinish turns them, and HideItem
            // clears the number and name labels so the preview cannot be read.
            cards[i].transform.parent.Find("Award").localEulerAngles = new Vector3(0, 90, 0);
        }
        // Marks that the cards have been turned over for this round.
        isfrist = true;
        HideItem();
    }
    //钻石界面
    private void ZuanshiShowe()
    {
        for (int i = 0; i < cards.Length; i++)
        {
            // While clickcount is at most 1 the next flip is free, so every card shows its Free
            // child; after that, Free is hidden and show/Label carries the next price.
            if (clickcount <= 1)
            {
                NGUITools.SetActive(cards[i].transform.Find("Free").gameObject, true);
            }
            else
            {
                NGUITools.SetActive(cards[i].transform.Find("Free").gameObject, false);
                // For example, after the second flip clickcount is 2 and the label reads 10, the
                // same 10 × (2 − 1) that ZuanShiJuge will charge; at clickcount 4 the computed 30
                // is shown as 40.
                int num = (clickcount - 1) * 10;
                if (num == 30)
                    num = 40;
                cards[i].transform.Find("show/Label").GetComponent<UILabel>().text = num.ToString();
            }

        }
    }
    //抽卡
    public void RandCardClick()
    {
        // Picks the lowest-index card whose collider is still enabled, the first one not yet
        // flipped this round, and does nothing if all are disabled. The reward itself is still
        // drawn at random in AwardGet.
        for (int i = 0; i < cards.Length; i++)
        {
            if (cards[i].GetComponent<BoxCollider>().enabled)
            {
                CardClickByIndex(i);
                break;
            }
        }
    }
    private void CardClickByIndex(int index)
    {
        // Maps indices 0-3 onto the four click handlers; any other index is ignored.
        switch (index)
        {
            case 0:
                CardClick1();
                break;
            case 1:
                CardClick2();
                break;
            case 2:
                CardClick3();
                break;
            case 3:
                CardClick4();
                break;
            default:
                break;
        }
    }
}
