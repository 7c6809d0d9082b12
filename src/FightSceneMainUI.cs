/*
 * Drives the in-game fight UI: it wires the attack and left/right move buttons to the CarControl
 * on the Player-tagged object, renders the countdown, and shows combo, score, tip and revive
 * panels. Two consumable skills, items 3 and 4, are gated by skill1can/skill2can, IsJieSu and
 * CanSetBtn; using one spends an item through Player.UseItemUse, locks its button, plays a fill
 * tween and schedules Invoke callbacks that unlock it later. When a round ends, openui picks the
 * win or lose panel, while Recover, BtnContinueClick and the revive handlers either reload the
 * level, return to MainUI or spend zuanshi to go on. recoverclickcount is shared by the reload and
 * continue paths, so only the first request acts. Start must run before the timer, combo and score
 * methods, because it caches the labels and tweens they use.
 */
using UnityEngine;
using System.Collections;

public class FightSceneMainUI : MonoBehaviour {
	#region 定义参数
	[SerializeField]
	public Setting_UI setting;

	public CarControl carcontrol;

	public LoadingPanel loadingpanel;

	public GameObject DefenseSkillBtn;
	private TweenFillAmount DefenseSkill_TF;

	public GameObject FinalSkillBtn;
	private TweenFillAmount FinalSkill_TF;

	public GameObject normalatkBtn;

	public GameObject winui;
	public GameObject loseui;

	public GameObject TimeShow;
	private UILabel timeshowlabel;
	public GameObject TimeTipShow;

	public GameObject UseItemBuyPanel;
	[SerializeField]
	private GameObject ResurgenceUI;
	[SerializeField]
	private GameObject StartMask;
	[SerializeField]
	private BossShowTipControl Bosshowtip;

	public GameObject SucessTip;
	/// <summary>
	/// Revive price in zuanshi. ResurgenceUIShow doubles it on each paid offer, so from 5 the
	/// prices shown are 10, 20, 40; a free revive sets it to 0, and the next paid offer turns that
	/// 0 into 10.
	/// </summary>
	int basemoneyneed = 5;
	int secondtemp;
	#endregion
	private int Resurgencecout = 1;

	#region 内部参数
	private bool _gamestart;
	private bool _timestop;
	private bool IswinuiEffectStart;
	private bool Curwinuieffectisfrist;

	public UILabel DefenseSkillNumLabel; //防御技能数量text
	public UILabel FinalSkillNumLabel;  //杀手锏数量text

	private bool skill1can;   //防御技能能不能用
	[HideInInspector]public bool skill2can;  //杀手锏能不能用

	private Player player;
	
	[SerializeField]
	private Camera uicamera;
	[SerializeField]
	private Camera maincamera;
	[SerializeField]
	private GameObject hudtemp;
	
	private Vector3 p1;

	/// <summary>
	/// Set by GameJieSu or when GameTimeShow receives a negative time; while true, pause, buying
	/// and both skills are refused.
	/// </summary>
	[HideInInspector]public bool IsJieSu;

	/// <summary>
	/// Set by UseFinalSkill and cleared only by SetBtnCanClick.
	/// </summary>
	[HideInInspector] public bool CanSetBtn;  //特效表演时，不能点暂停按钮

	/// <summary>
	/// Incremented by RecoverOperation and BtnContinueClick, which act only when it becomes 1;
	/// Recover in Unlimited and Challenge modes also requires it to be 0.
	/// </summary>
	private int recoverclickcount;

	/// <summary>
	/// Last countdown value for which NotimePlay was called, so repeated GameTimeShow calls with
	/// the same second call it only once.
	/// </summary>
	private int lasttime_time ;
	#endregion

	public GameObject Combo;
	private UILabel combolabel;
	private TweenScale TS_ComboLabel;

	public GameObject Score;
	private UILabel scorelabel;
	private TweenAlpha TA_Score;
	public void GameJieSu()
	{
		IsJieSu = true;
	}
	#region unityMonobehaviour
	/// <summary>
	/// GameStart is delayed 4 s, so the start mask stays up until then, and init is delayed 0.1 s
	/// before it fills the item counts.
	/// </summary>
	void Start () {
		player = Player.GetInstance();

		// Needs an object tagged Player carrying CarControl; any inspector value of carcontrol is
		// overwritten here.
		carcontrol = GameObject.FindGameObjectWithTag("Player").GetComponent<CarControl>();

		UIEventListener.Get(normalatkBtn).onPress = ATK;
		skill1can = true;
		skill2can = true;

		Invoke("GameStart",4.0f);
		Invoke("init",0.1f);

		if(TimeShow == null)
		{
			TimeShow = transform.Find("Panel_main/Time").gameObject;
			TimeShow.SetActive(true);
		}
		timeshowlabel = TimeShow.transform.Find("Label").GetComponent<UILabel>();
		// Shows 120 as the initial value, which is red-free and non-pulsing; outside StoryModel
		// the timer is then hidden.
		GameTimeShow(120);
		if(player.GameModel != "StoryModel")
		{
			TimeHide();
		}

		TimeTipShow = transform.Find("Panel_main/TimeTipShow").gameObject;
		SucessTip = transform.Find("Panel_main/SucessTipShow").gameObject;


		combolabel = Combo.transform.Find("combo/Label").GetComponent<UILabel>();
		TS_ComboLabel = Combo.transform.Find("combo").GetComponent<TweenScale>();

		scorelabel = Score.transform.Find("Label").GetComponent<UILabel>();
		TA_Score = Score.transform.Find("New").GetComponent<TweenAlpha>();
		// The score panel is shown in every mode except StoryModel.
		if(player.GameModel != "StoryModel")
		{
			NGUITools.SetActive(Score,true);
		}
		else
		{
			NGUITools.SetActive(Score,false);
		}
		
		FinalSkill_TF = FinalSkillBtn.transform.Find("CD").GetComponent<TweenFillAmount>();
		DefenseSkill_TF = DefenseSkillBtn.transform.Find("CD").GetComponent<TweenFillAmount>();

		// The move buttons are optional; without them Update never leaves LORMoveState 0.
		if(LeftMovebtn != null)
		{
			UIEventListener.Get(LeftMovebtn).onPress += LeftMove;
		}
		if(RightMoveBtn != null)
		{
			UIEventListener.Get(RightMoveBtn).onPress += RightMove;
		}
	}

	/// <summary>
	/// Refreshes both skill buttons from owned plus temporary item counts: the buy button appears
	/// only when the total is 0, and the label goes through NumToString, so 7 shows 07 and 0 shows
	/// blank.
	/// </summary>
	void init()
	{
		if(player.item3num + player.item3temp > 0)
		{
			NGUITools.SetActive(DefenseSkillBtn.transform.Find("Btn_buy").gameObject,false);
		}
		else
		{
			NGUITools.SetActive(DefenseSkillBtn.transform.Find("Btn_buy").gameObject,true);
		}
		
		if(player.item4num + player.item4temp > 0)
		{
			NGUITools.SetActive(FinalSkillBtn.transform.Find("Btn_buy").gameObject,false);
		}
		else
		{
			NGUITools.SetActive(FinalSkillBtn.transform.Find("Btn_buy").gameObject,true);
		}
		
		DefenseSkillBtn.transform.Find("Label").GetComponent<UILabel>().text = NumToString(player.item3num + player.item3temp);   //防御技能数量显示
		FinalSkillBtn.transform.Find("Label").GetComponent<UILabel>().text = NumToString(player.item4num + player.item4temp);   //杀手锏数量显示
	}
	#region FightUI 开始设定

	private void GameStart()
	{
		_gamestart = true;
		NGUITools.SetActive(StartMask,false);
	}

	#endregion
	#region FightUI 暂停设定

	/// <summary>
	/// Applies held move input every frame: LORMoveState 1 calls LeftMove, 2 calls RightMove, 0
	/// does nothing.
	/// </summary>
	private void Update()
	{
		if(LORMoveState == 1)
		{
			carcontrol.LeftMove();
		}
		else if(LORMoveState == 2)
		{
			carcontrol.RightMove();
		}
	}



	/// <summary>
	/// Refused while the final skill runs or after the round ends; otherwise it opens settings,
	/// saves gold, pauses through CenterFPU and calls the gamestop method on the current Android
	/// activity.
	/// </summary>
	public void GameStop()
	{
		if(!CanSetBtn && !IsJieSu)
		{
			_timestop = true;
			NGUITools.SetActive(setting.gameObject,true);
			setting.SetPanelShow();
			Player.GetInstance().goldSave();
			CenterFPU.Getinstance.ISGameStopBtn = true;
			CenterFPU.Getinstance.GameStop(true);

			using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					jo.Call("gamestop");
				}
			}
		}
	}
	
	/// <summary>
	/// Only clears the pause flags; it neither hides the settings panel nor calls
	/// CenterFPU.GameStop(false).
	/// </summary>
	public void GameRecover()
	{
		CenterFPU.Getinstance.ISGameStopBtn = false;
		_timestop = false;
	}

	/// <summary>
	/// Skill2finish leaves CanSetBtn set, so pause, buying and the defense skill stay blocked until
	/// this is called.
	/// </summary>
	public void SetBtnCanClick()
	{
		CanSetBtn = false;
	}


	/// <summary>
	/// Bound to onPress, so attacking lasts from press until release.
	/// </summary>
	public void ATK(GameObject g,bool ispress)
	{
		if(ispress)
		{
			carcontrol.normalAtk();	
		}
		else
		{
			carcontrol.StopNormalatk();
		}
	}

	#endregion

	#region FightUI 物品 

	/// <summary>
	/// Adds num temporary defense items and tries to use one at once; when the gate is open the
	/// added items stay and UseDefenseSkill takes one through UseItemUse, otherwise the addition is
	/// undone so the count is unchanged.
	/// </summary>
	public void Item3Add(int num)
	{
		player.item3temp += num;
		if(skill1can &&  !IsJieSu && !CanSetBtn)  //当大招开始时，不能点
		{
			UseDefenseSkill();
		}
		else
		{
			player.item3temp -= num;
		}
		init();
	}

	/// <summary>
	/// Same pattern for item 4, but its gate checks carcontrol.CanSwerve instead of CanSetBtn.
	/// </summary>
	public void Item4Add(int num)
	{
		player.item4temp += num;
		if(skill2can && !carcontrol.CanSwerve && !IsJieSu)
		{
			UseFinalSkill();
		}
		else
		{
			player.item4temp -= num;
		}
		init();
	}

	/// <summary>
	/// Opens the shared buy panel for item type 3 and freezes the game with timeScale 0;
	/// tiaozhancoutbuy reuses the panel with types 5 and 6.
	/// </summary>
	public void BuyItem3()
	{
		if(!IsJieSu && !CanSetBtn)
		{
			player.curselectitemtype = 3;
			NGUITools.SetActive(UseItemBuyPanel,true);
			Time.timeScale =0;
		}
	}

	public void BuyItem4()
	{
		if(!IsJieSu && !CanSetBtn)
		{
			player.curselectitemtype = 4;
			NGUITools.SetActive(UseItemBuyPanel,true);
		
			Time.timeScale = 0;
		}
	}

	public void ItemInit()
	{
		init();
	}


	public void GoldAndZuanshiUpdate()
	{
		GetComponent<HpAndItemUdateEffect>().GoldAndZuanshiUpdate();
	}
	#endregion

	#region FightUI 复活
	/// <summary>
	/// With Freeresurgence set the price becomes 0 and the flag is cleared; otherwise it doubles as
	/// described at basemoneyneed. The panel's scale, alpha and fill tweens are then restarted from
	/// their beginning.
	/// </summary>
	public void ResurgenceUIShow()
	{
		ResurgenceUI.SetActive(true);
		if(Player.GetInstance().Freeresurgence)
		{
			basemoneyneed = 0;
			Player.GetInstance().Freeresurgence = false;
			// Multiplying by 0 makes this label always read 0.
			ResurgenceUI.transform.Find("GameObject/CD/Btn_Resurgence/Label").GetComponent<UILabel>().text = (basemoneyneed*0).ToString();
		}
		else
		{
			basemoneyneed *= 2;
			if(basemoneyneed == 0)
			{
				basemoneyneed =10;
			}
			ResurgenceUI.transform.Find("GameObject/CD/Btn_Resurgence/Label").GetComponent<UILabel>().text = (basemoneyneed).ToString();
		}
		
		
		ResurgenceUI.transform.Find("GameObject").GetComponent<TweenScale>().ResetToBeginning();
		ResurgenceUI.transform.Find("GameObject/Btn_Close").GetComponent<TweenAlpha>().ResetToBeginning();
		ResurgenceUI.transform.Find("GameObject/CD").GetComponent<TweenFillAmount>().ResetToBeginning();
		
		ResurgenceUI.transform.Find("GameObject").GetComponent<TweenScale>().Play(true);
		ResurgenceUI.transform.Find("GameObject/Btn_Close").GetComponent<TweenAlpha>().Play(true);
		ResurgenceUI.transform.Find("GameObject/CD").GetComponent<TweenFillAmount>().Play(true);
		player.NotimeStop();
	}
	/// <summary>
	/// Needs at least basemoneyneed zuanshi: then it pays, heals through HPUpdate(10000,true),
	/// unpauses via CenterFPU and timeScale 1, and hides the panel; a paid revive also bumps
	/// Resurgencecout.
	/// </summary>
	public void ResurgenceBtnClick()
	{
		if(player.zuanshi >= basemoneyneed)
		{
			if(Player.GetInstance().Freeresurgence)
			{
				player.Usezuanshi(basemoneyneed*0);
				Player.GetInstance().Freeresurgence = false;
			}
			else
			{
				player.Usezuanshi(basemoneyneed);
				Resurgencecout += 1;
			}

			GetComponent<HpAndItemUdateEffect>().HPUpdate(10000,true);
			CenterFPU.Getinstance.GameStop(false);
			ResurgenceUI.SetActive(false);
			Time.timeScale = 1;
			CenterFPU.Getinstance.GameTiemRecover();
			GoldAndZuanshiUpdate();
			player.NotimeStop();
		}
		else
		{
			// On a shortage the countdown fill follows Time.timeScale while the shortage popup is
			// open, and ResurgenceUIrecover, queued on voiddel, switches it back to unscaled time.
			ResurgenceUI.transform.Find("GameObject/CD").GetComponent<TweenFillAmount>().ignoreTimeScale = false;
			LiBaoCenter.Getinstance.zuanshibuzu();
			LiBaoCenter.Getinstance.voiddel += ResurgenceUIrecover;	
		}
	}

	void ResurgenceUIrecover()
	{
		ResurgenceUI.transform.Find("GameObject/CD").GetComponent<TweenFillAmount>().ignoreTimeScale = true;
	}

	/// <summary>
	/// Declining revive resumes time, hides the panel and hands the loss to
	/// CenterFPU.jiesuan(false).
	/// </summary>
	public void ResurgenceCloseBtnClick()
	{
		Time.timeScale = 1;
		ResurgenceUI.SetActive(false);
		CenterFPU.Getinstance.jiesuan(false);
	}
	#endregion

	/// <summary>
	/// Pads 1 to 9 with a leading zero (5 becomes 05), leaves 10 and above unchanged, and returns
	/// an empty string for 0 or negative counts.
	/// </summary>
	private string NumToString(int num)
	{
		if(num >= 10)
		{
			return num.ToString();
		}
		else if(num > 0)
		{
			return "0" + num.ToString();
		}
		else
		{
			return string.Empty;
		}
	}

	#endregion

	#region FightUI 物品使用

	public void UseDefenseSkill()
	{
		// UseItemUse is checked last, so no item is spent when any flag blocks the skill.
		if(skill1can && !IsJieSu && !CanSetBtn && player.UseItemUse(3,1))   //大招开始时不能用技能
		{
			init();
			skill1can = false;
			DefenseSkillBtn.GetComponent<BoxCollider>().enabled = false;
	
			CenterFPU.Getinstance.wudihudunOpen();
			// Skill1finish and wudihudunclose both fire after 5 s, unlocking the button and
			// closing the shield opened here.
			Invoke("Skill1finish",5.0f);
			Invoke("wudihudunclose",5.0f);
			NGUITools.SetActive(DefenseSkill_TF.gameObject,true);
			DefenseSkill_TF.ResetToBeginning();
			DefenseSkill_TF.Play(true);

			GetComponent<HpAndItemUdateEffect>().invincibleStart();
		}
	}

	public void UseFinalSkill()
	{
		// Besides the usual flags, the final skill also requires carcontrol.CanSwerve to be false.
		if(skill2can && !carcontrol.CanSwerve && !IsJieSu && player.UseItemUse(4,1))
		{
			init();
			skill2can = false;
			FinalSkillBtn.GetComponent<BoxCollider>().enabled = false;

			NGUITools.SetActive(FinalSkill_TF.gameObject,true);
			FinalSkill_TF.ResetToBeginning();
			FinalSkill_TF.Play(true);

	
			CenterFPU.Getinstance.StartFinalSkill();
			// The button unlocks after 6.5 s, but CanSetBtn set just below stays true until
			// SetBtnCanClick.
			Invoke("Skill2finish",6.5f);
			CanSetBtn = true;
			AudioPlay();

			GetComponent<HpAndItemUdateEffect>().invincibleStart();

			CenterFPU.Getinstance.CanShowSpeedLins(false);
		}

	}

	private void Skill1finish()
	{
		DefenseSkillBtn.GetComponent<BoxCollider>().enabled = true;
		skill1can = true;
		NGUITools.SetActive(DefenseSkill_TF.gameObject,false);
	}

	private void wudihudunclose()
	{
		CenterFPU.Getinstance.wudihudunClose();
		GetComponent<HpAndItemUdateEffect>().invincibleStop();
	}

	private void Skill2finish()
	{
		FinalSkillBtn.GetComponent<BoxCollider>().enabled = true;
		skill2can = true;
		NGUITools.SetActive(FinalSkill_TF.gameObject,false);
		GetComponent<HpAndItemUdateEffect>().invincibleStop();
		CenterFPU.Getinstance.CanShowSpeedLins(true);
	}

	/// <summary>
	/// Used when sdk_jiesuan is not "true": the result panel stays hidden and after 2 s
	/// BtnContinueClick runs as if continue were pressed.
	/// </summary>
	IEnumerator WaitTime(GameObject go)
	{
		yield return new WaitForSeconds(2f);
		BtnContinueClick(go);
	}

	/// <summary>
	///  调用模式应该用Senderbroadcast，所有的小界面都会收到通知
	/// </summary>
	/// <param name="args"></param>
	public void openui(params object[] args)
	{
		// Expects args[0] as the win flag, args[1] as the mode string and args[3] as an int for
		// XingxingShow and guangkaireocrd; args[2] is not read. A mode outside the six listed only
		// resets timeScale and plays the sound.
		Time.timeScale = 1;
		
		if((bool)args[0])
		{
			Player.GetInstance().AudioPlay("shenglijiesuan");
		}
		else
		{
			Player.GetInstance().AudioPlay("shibaijiesuan");
		}
		// The first four modes behave the same; UnlimitedModel and ChallengeModel skip
		// guangkaireocrd and guankaijiesuo on a win.
		if((string)args[1] == "GameTimemodel")
		{
			if((bool)args[0])
			{

				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}

				player.guangkaireocrd((int)args[3]);
				player.guankaijiesuo();
				
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}
		}
		else if((string)args[1] == "SuipianModel")
		{
			if((bool)args[0])
			{
				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}

				
				player.guangkaireocrd((int)args[3]);
				player.guankaijiesuo();
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}

		}
		else if((string)args[1] == "BossKillModel")
		{
			if((bool)args[0])
			{
				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}

				player.guangkaireocrd((int)args[3]);
				player.guankaijiesuo();
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}
		}
		else if((string)args[1] == "MonsterKillmodel")
		{
			if((bool)args[0])
			{
				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}

				player.guangkaireocrd((int)args[3]);
				player.guankaijiesuo();
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}
		}
		else if((string)args[1] == "UnlimitedModel")
		{
			if((bool)args[0])
			{
				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}
		}
		else if((string)args[1] == "ChallengeModel")
		{
			if((bool)args[0])
			{
				XingxingShow((int)args[3]);
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(winui,true);
				}
				else
				{
					NGUITools.SetActive(winui,false);
					StartCoroutine(WaitTime(winui));
				}
			}
			else
			{
				if(Player.GetInstance().sdk_jiesuan =="true")
				{
					NGUITools.SetActive(loseui,true);
				}
				else
				{
					NGUITools.SetActive(loseui,false);
					StartCoroutine(WaitTime(loseui));
				}
			}
		}
	}

	/// <summary>
	/// 游戏中恢复，可以恢复1s 后次数会加1
	/// </summary>
	public void Recover()
	{
		// In StoryModel, on track 4 with sdk_drop_B "true" and IsBosskillyiyan set, if
		// EquipLockState is false for any of 5, 15 or 25, gift pack 16 is shown first and the
		// reload waits on voiddel; otherwise RecoverOperation reloads at once.
		if(player.GameModel == "StoryModel")
		{
			if(player.sdk_drop_B == "true")
			{
				if(player.curtrackid == 4)
				{
					if(player.IsBosskillyiyan == true)
					{
						if(!player.EquipLockState(5) || !player.EquipLockState(15) || !player.EquipLockState(25))   //礼包点击限制2
						{
							LiBaoCenter.Getinstance.ShowLiBao(16);   //16是一颜的表
							player.IsBosskillyiyan = false;
							LiBaoCenter.Getinstance.voiddel += RecoverOperation;
							return;
						}
					}
				}
			}
			RecoverOperation();
		}
		else if(player.GameModel == "UnlimitedModel")
		{
			// Acts only before any reload has started: an owned attempt is used through
			// taozhancountuse(2), otherwise tiaozhancoutbuy tries to pay.
			if(recoverclickcount == 0)
			{
				if(player.UnlimitedModelHave > 0)
				{
					player.taozhancountuse(2);
					RecoverOperation();
				}
				else
				{
					tiaozhancoutbuy(2);
				}
			}
		}
		else if(player.GameModel == "ChallengeModel")
		{
			if(recoverclickcount == 0)
			{
				if(player.ChallengeModelHave > 0)
				{
					player.taozhancountuse(1);
					RecoverOperation();
				}
				else
				{
					tiaozhancoutbuy(1);
				}
			}
		}
	}

	/// <summary>
	/// Type 1 costs 20 zuanshi and type 2 costs 10; if Usezuanshi fails, the buy panel opens with
	/// type 5 or 6 and nothing reloads.
	/// </summary>
	void tiaozhancoutbuy(int type)
	{
		if(type == 1)
		{
			if(player.Usezuanshi(20))
			{
				RecoverOperation();
			}
			else
			{
				player.curselectitemtype = 5;
				NGUITools.SetActive(UseItemBuyPanel,true);
			}
		}
		else if(type == 2)
		{
			if(player.Usezuanshi(10))
			{
				RecoverOperation();
			}
			else
			{
				player.curselectitemtype = 6;
				NGUITools.SetActive(UseItemBuyPanel,true);
			}
		}
	}
	/// <summary>
	/// Resets the item flags, spends one each of items 1 and 2, reapplies the suit, then reloads
	/// the current scene.
	/// </summary>
	void RecoverOperation()
	{
		recoverclickcount++;
		if(recoverclickcount == 1)
		{
			Time.timeScale = 1;
			Player.GetInstance().item1xiaogouhave = false;
			Player.GetInstance().item2xiaogouhave = false;
			Player.GetInstance().SuitCancel();
			Player.GetInstance().UseItemUse(1,1);
			Player.GetInstance().UseItemUse(2,1);
			Player.GetInstance().SuitAddition();

			// With the win panel open, its card picks are finished first (clickcount 0 runs
			// CardClick3 then CardClick2, 1 runs RandCardClick), and the load goes through
			// loadingpanel after 1 s; otherwise Application.LoadLevel loads at once.
			if(winui.activeInHierarchy)
			{
				if(winui.GetComponent<Winui>().clickcount == 0)
				{
					winui.GetComponent<Winui>().CardClick3();
					winui.GetComponent<Winui>().CardClick2();
					StartCoroutine(LoadLevel(player.CurSceneName));
					return;
				}
				else if(winui.GetComponent<Winui>().clickcount == 1)
				{
					winui.GetComponent<Winui>().RandCardClick();
					StartCoroutine(LoadLevel(player.CurSceneName));
					return;
				}
			}
			Application.LoadLevel(player.CurSceneName);
		}
	}
	
	/// <summary>
	/// WaitForSeconds runs on scaled time; its callers set timeScale to 1 first, so the delay
	/// elapses.
	/// </summary>
	private IEnumerator LoadLevel(string level)
	{
		yield return new WaitForSeconds(1.0f);
		loadingpanel.Startloading(level);
	}

	/// <summary>
	/// Uses the same recoverclickcount guard as RecoverOperation and the same gift-pack detour as
	/// Recover, but ends in Continue, which goes to MainUI.
	/// </summary>
	public void BtnContinueClick(GameObject g)
	{
		recoverclickcount++;
		if(recoverclickcount == 1)
		{
			if(player.sdk_drop_B == "true")
			{
				if(player.curtrackid == 4)
				{
					if(player.IsBosskillyiyan == true)
					{
						if(!player.EquipLockState(5) || !player.EquipLockState(15) || !player.EquipLockState(25))
						{
							LiBaoCenter.Getinstance.ShowLiBao(16);  
							LiBaoCenter.Getinstance.voiddel += Continue;	
							player.IsBosskillyiyan = false;
							return;
						}
					}
				}
			}
			Continue();
		}
	}

	/// <summary>
	/// Unlike RecoverOperation, it spends no items and does not call SuitAddition before loading
	/// MainUI.
	/// </summary>
	void Continue()
	{
		Time.timeScale = 1;
		Player.GetInstance().item1xiaogouhave = false;
		Player.GetInstance().item2xiaogouhave = false;
		Player.GetInstance().SuitCancel();
		if(winui.activeInHierarchy)
		{
			if(winui.GetComponent<Winui>().clickcount == 0)
			{
				winui.GetComponent<Winui>().CardClick3();
				winui.GetComponent<Winui>().CardClick2();
				StartCoroutine(LoadLevel("MainUI"));
				return;
			}
			else if(winui.GetComponent<Winui>().clickcount == 1)
			{
				winui.GetComponent<Winui>().RandCardClick();
				StartCoroutine(LoadLevel("MainUI"));
				return;
			}
		}
		loadingpanel.Startloading("MainUI");
	}

	#region 结束界面（星星表演）
	/// <summary>
	/// Hides all three, then shows the first num of them with effect delays 0, 0.5 and 1.0 s; num 2
	/// shows xingxing1 and xingxing2, 0 or less shows none, and above 3 shows all three.
	/// </summary>
	void XingxingShow(int num)
	{
		NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing1").gameObject,false);
		NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing2").gameObject,false);
		NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing3").gameObject,false);

		if(num >= 1)
		{
			NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing1").gameObject,true);
			winui.transform.Find("BG/Xingxing/xingxing1").GetComponent<XingXingEffect>().EffectStart();	
		}

		if(num >= 2)
		{
			NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing2").gameObject,true);
			winui.transform.Find("BG/Xingxing/xingxing2").GetComponent<XingXingEffect>().EffectStart(0.5f);	
		}
		if(num >= 3)
		{
			NGUITools.SetActive(winui.transform.Find("BG/Xingxing/xingxing3").gameObject,true);
			winui.transform.Find("BG/Xingxing/xingxing3").GetComponent<XingXingEffect>().EffectStart(1.0f);	
		}
	}
	#endregion
	#endregion

	#region 其他杂项
	/// <summary>
	/// Activates the whole tip control and then its inner tip; HideBossTip deactivates the whole
	/// control, HideBossTipnew only the inner tip.
	/// </summary>
	public void ShowBossTip()
	{
		if(Bosshowtip != null)
		{
			NGUITools.SetActive(Bosshowtip.gameObject,true);
			Bosshowtip.show();

		}
	}

	public void HideBossTip()
	{
		if(Bosshowtip != null)
		{
			Bosshowtip.hideall();
		}
	}

	public void HideBossTipnew()
	{
		if(Bosshowtip != null)
		{
			Bosshowtip.hidebosshowtip();
		}
	}

	/// <summary>
	/// Each tip shows for 4 s and is hidden by an Invoke callback.
	/// </summary>
	public void SucessTipShow()
	{
		SucessTip.SetActive(true);
		Invoke("SucessTipShowHide",4.0f);
	}

	void SucessTipShowHide()
	{
		SucessTip.SetActive(false);
	}
	public void TimeTipshow()
	{
		TimeTipShow.SetActive(true);
		Invoke("TimeTiphide",4.0f);
	}
	void TimeTiphide()
	{
		TimeTipShow.SetActive(false);
	}



	/// <summary>
	/// Above 10 the label is white, not pulsing, with NotimeStop; from 0 to 10 it is red and
	/// pulsing, with NotimePlay once per new value; below 0 it clamps to 0, stops pulsing, resets
	/// scale and sets IsJieSu. For example 11 shows white 11, 10 shows red 10 plus NotimePlay, and
	/// -1 shows red 0.
	/// </summary>
	public void GameTimeShow(int time)
	{
		if(time <= 10)
		{
			if(time < 0)
			{
				time = 0;
				timeshowlabel.GetComponent<TweenScale>().enabled = false;
				timeshowlabel.transform.localScale = Vector3.one;
				player.NotimeStop();
				IsJieSu = true;
			}
			else
			{
				if(time != lasttime_time)
				{
					lasttime_time = time;
					player.NotimePlay();
				}
				timeshowlabel.GetComponent<TweenScale>().enabled = true;
			}
			timeshowlabel.color = Color.red;
		}
		else
		{
			timeshowlabel.color = Color.white;
			timeshowlabel.GetComponent<TweenScale>().enabled = false;
			player.NotimeStop();
		}
		
		timeshowlabel.text = time.ToString();
	}

	/// <summary>
	/// Stops the pulse and resets the label to scale 1, since a disabled tween leaves its last
	/// scale.
	/// </summary>
	public void GameTimeScaleRecover()
	{
		timeshowlabel.GetComponent<TweenScale>().enabled = false;
		timeshowlabel.transform.localScale = Vector3.one;
		player.NotimeStop();
	}
	public void TimeHide()
	{
		TimeShow.SetActive(false);
	}
	/// <summary>
	/// Picks the sound clip by chaorenid 1 to 5; any other id plays nothing.
	/// </summary>
	private void AudioPlay()
	{
		switch(Player.GetInstance().chaorenid)
		{
		case 1:
			Player.GetInstance().playeraudioplay("jiekejineng");
			break;
		case 2:
			Player.GetInstance().playeraudioplay("aisijineng");
			break;
		case 3:
			Player.GetInstance().playeraudioplay("saiwenjineng");
			break;
		case 4:
			Player.GetInstance().playeraudioplay("tailuojineng");
			break;
		case 5:
			Player.GetInstance().playeraudioplay("zufeijineng");
			break;
		}
	}
	#endregion

	#region 连击UI
	/// <summary>
	/// Enabling the TweenScale restarts the pulse; ComboTsHide disables it and resets the label
	/// scale to 1.
	/// </summary>
	public void ComboShow(int combocpunt)
	{
		NGUITools.SetActive(Combo,true);
		TS_ComboLabel.enabled = true;
		combolabel.text = combocpunt.ToString();
	}

	public void ComboHide()
	{
		NGUITools.SetActive(Combo,false);
	}

	public void ComboTsHide()
	{
		TS_ComboLabel.enabled = false;
		combolabel.transform.localScale = Vector3.one;
	}
	#endregion

	#region 分数UI
	public void ScoreShow(int score)
	{
		scorelabel.text = score.ToString();
	}

	/// <summary>
	/// Shows the New indicator with its alpha tween and hides it again after 2 s.
	/// </summary>
	public void TA_ScoreShow()
	{
		NGUITools.SetActive(TA_Score.gameObject,true);
		TA_Score.Play(true);
		Invoke("TA_ScoreHide",2.0f);
	}

	private void TA_ScoreHide()
	{
		NGUITools.SetActive(TA_Score.gameObject,false);
	}

	#endregion

	public GameObject LeftMovebtn;
	public GameObject RightMoveBtn;

	#region 左右移动
	/// <summary>
	/// 0 idle, 1 left, 2 right. A release clears it only if it still matches that button, so
	/// pressing right while holding left and then releasing left keeps moving right.
	/// </summary>
	private int LORMoveState = 0;
	public void LeftMove(GameObject g,bool ispress)
	{
		if(ispress)
		{
			LORMoveState = 1;

		}
		else
		{
			if(LORMoveState == 1)
			{
				LORMoveState = 0;
			}
		}
	}
	public void RightMove(GameObject g,bool ispress)
	{
		if(ispress)
		{
			LORMoveState = 2;
			
		}
		else
		{
			if(LORMoveState == 2)
			{
				LORMoveState = 0;
			}
		}
	}
	#endregion
}
