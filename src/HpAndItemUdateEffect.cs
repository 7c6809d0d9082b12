/*
 * Drives the HUD for gold, diamonds and health. Start reads the Player singleton to fill both
 * labels and set maxhp. HPUpdate then changes curhp, animates the three layered fill bars and
 * reports the ratio to CenterFPU. A hit starts a one-second invincible window that test1 ends
 * through Invoke, and reaching zero opens the resurgence UI after a delay. Pickups fly a tweened
 * sprite from the pickup point to its counter, which pulses and refreshes 0.3 seconds after
 * landing.
 */
using UnityEngine;

public class HpAndItemUdateEffect : MonoBehaviour {
	
	public UILabel GoldLabel;//角色金币 
	public Transform GoldSpritePostion;
	public UILabel ZuanShiLabel;//钻石
	public Transform ZuanShiSpritePostion;
	public TweenFillAmount Hud1TF;
	public TweenFillAmount Hud2TF;
	public TweenFillAmount Hud3TF;
	
	public GameObject Hurteffect;
	[SerializeField]
	Camera uicamera;
	
	[SerializeField]int curhp=200;
	[SerializeField]int maxhp=200;
	[SerializeField]UISprite Playerico;
	
	public TweenPosition TP_goldtemp;
	public TweenScale TSGold;
   	public TweenPosition TP_zuanshitemp;
	public TweenScale TSzuanshi;
		
	private Player player;
	
	private int gold;
	

	/// <summary>
	/// While true, HPUpdate skips all damage handling, but healing still applies.
	/// </summary>
	[HideInInspector]
	public bool invincible=false;//无敌状态，仅担当受击效果

	private Flicker flicker;

	void Start(){
		player =Player.GetInstance();

		GoldLabel.text=player.NumberToString(player.gold);
		ZuanShiLabel.text = player.NumberToString(player.zuanshi);
		if(player.ALLAttributeAdd){
			// The bonus adds 5 percent, truncated: MaxHP 210 gives 210 + 10 = 220.
			maxhp =player.MaxHP+(int)(player.MaxHP*0.05f);
		}else{
			maxhp=player.MaxHP;
		}
		curhp =maxhp;
		CenterFPU.Getinstance.HpUpdate((float)curhp/maxhp);

		Playerico.spriteName = player.chaorendatas[player.chaorenid].iconame_game;

		// Requires an object tagged Player that has a Flicker component when Start runs.
		flicker = GameObject.FindGameObjectWithTag("Player").GetComponent<Flicker>();
	}
	/// <summary>
	/// Each call flies its own clone of TP_goldtemp, so several pickups can overlap, and the gold
	/// label changes only once a clone lands.
	/// </summary>
	public void GoldAdd(int num,Vector3 postion){
		player.goldAdd_Temp(num);
		GameObject clone = Instantiate(TP_goldtemp.gameObject);
		TweenPosition clone_tf = clone.GetComponent<TweenPosition>();
		clone.transform.parent = TP_goldtemp.transform.parent;
		clone.transform.localScale = TP_goldtemp.transform.localScale;
		
		clone_tf.transform.position = postion;
		NGUITools.SetActive(clone_tf.gameObject,true);
		// The tween runs in the parent's local space, so the world pickup point is converted.
		clone_tf.from = clone_tf.transform.parent.InverseTransformPoint(postion);
		clone_tf.to = GoldSpritePostion.localPosition;
		// The callback that destroys the clone is added only if the clone has none yet.
		if(clone_tf.onFinished.Count<=0){
			clone_tf.SetOnFinished(delegate{
				GoldAddeffect1(clone);
			});
		}
		clone_tf.ResetToBeginning();
		clone_tf.PlayForward();
	}
	public void GoldAdd(int num){
		player.goldAdd(num);
		GoldLabel.text=player.NumberToString(player.gold);
	}
	/// <summary>
	/// Landing step: remove the clone, pulse the counter with TSGold, then show the new total 0.3
	/// seconds later.
	/// </summary>
	private void GoldAddeffect1(GameObject clone){
		Destroy (clone);
		TSGold.enabled =true;
		Invoke ("Goldaddeffect2", 0.3f);
	}
	
	private void Goldaddeffect2(){
		TSGold.enabled=false;
		GoldLabel.text = player.NumberToString(player.gold);
	}
	
	
	/// <summary>
	/// Credits diamonds at once but animates the single TP_zuanshitemp object rather than a clone,
	/// so a call before it lands restarts the same flight.
	/// </summary>
	public void ZuanshiAdd(int num,Vector3 postion){
		player.zuanshiAdd(num);
		TP_zuanshitemp.transform.position = postion;
		NGUITools.SetActive(TP_zuanshitemp.gameObject,true);
		TP_zuanshitemp.from = TP_zuanshitemp.transform.parent.InverseTransformPoint(postion);
		TP_zuanshitemp.to = ZuanShiSpritePostion.localPosition;
		if(TP_zuanshitemp.onFinished.Count<=0){
			TP_zuanshitemp.SetOnFinished(delegate {
				ZuanshiAddeffect1();
			});
		}
		TP_zuanshitemp.ResetToBeginning();
		TP_zuanshitemp.PlayForward();
	}
	public void ZuanshiAdd(int num){
		player.zuanshiAdd (num);
		ZuanShiLabel.text=player.NumberToString(player.zuanshi);
	}
	/// <summary>
	/// Hidden rather than destroyed, so the next ZuanshiAdd can reuse it.
	/// </summary>
	private void ZuanshiAddeffect1(){
		NGUITools.SetActive(TP_zuanshitemp.gameObject, false);
		TSzuanshi.enabled =true;
		Invoke ("Zuanshiaddeffect2", 0.3f);
	}
	private void Zuanshiaddeffect2(){
		TSzuanshi.enabled=false;
		ZuanShiLabel.text=player.NumberToString(player.zuanshi);
	}
	public void GoldAndZuanshiUpdate(){
		ZuanShiLabel.text=player.NumberToString(player.zuanshi);
		GoldLabel.text=player.NumberToString(player.gold);

	}
	/// <summary>
	/// Healing is capped at maxhp and damage is floored at 0; change is the amount actually applied,
	/// used for the bar animation.
	/// </summary>
	public void HPUpdate(int num,bool isadd){
		int change = num;
		if(isadd){
			// Example: curhp 190, maxhp 200, heal 20 gives curhp 200 and change 10.
			if(curhp+num >maxhp){
				change = maxhp-curhp;
				curhp =maxhp;
			}else{
				curhp +=num;
			}
			HudAddEffect(change);
		}else if(!invincible){
			CenterFPU.Getinstance.CameraShake();
			// Example: curhp 15 hit for 40 gives curhp 0 and change 15 for the bar, while the
			// floating label still shows -40.
			if(curhp -num<=0){
				change = curhp;
				curhp=0;
			}else{
				curhp -=num;
			}
			HudReduceEffect(change);
			hurtLableShow(num);
			if(curhp<=0){
				PlayerDeath();
			}
			Player.GetInstance().playeraudioplay("beijizhong");
			flicker.StartFilcker();
			// Set after this hit is applied, so damage within the next second is ignored until
			// test1 clears it.
			invincible = true;
			Invoke("test1",1);
		}
		CenterFPU.Getinstance.HpUpdate((float)curhp/maxhp);
	}
	void test1(){
		flicker.StopFilcker();
		invincible = false;
	}

	/// <summary>
	/// On a heal, Hud3 jumps to the new ratio while Hud1 tweens up from the old one, and on finish
	/// Hud1 and Hud2 both take the new ratio. Example: healing 10 to reach 200 of 200 tweens Hud1
	/// from 0.95 to 1.
	/// </summary>
	private void HudAddEffect(int add){
		Hud3TF.GetComponent<UISprite>().fillAmount =(float)curhp/maxhp;
		Hud1TF.from =(float)(curhp-add)/maxhp;
		Hud1TF.to =(float)curhp/maxhp;
		if(Hud1TF.onFinished.Count <=0){
			Hud1TF.SetOnFinished(delegate {
				HudAddEffectFinish();
			});
		}
		Hud1TF.ResetToBeginning();
		Hud1TF.PlayForward();
	}
	/// <summary>
	/// On damage, Hud1 and Hud3 drop at once while Hud2 tweens down from the old ratio. Example:
	/// taking 50 to reach 150 of 200 tweens Hud2 from 1 to 0.75.
	/// </summary>
	private void HudReduceEffect(int reduce){
		Hud1TF.GetComponent<UISprite>().fillAmount =(float)curhp/maxhp;
		Hud3TF.GetComponent<UISprite>().fillAmount =Hud1TF.GetComponent<UISprite>().fillAmount;
		Hud2TF.from =(float)(curhp+reduce)/maxhp;
		Hud2TF.to =(float)curhp/maxhp;
		if(Hud2TF.onFinished.Count<=0){
			Hud2TF.SetOnFinished(delegate{
				HudreduceEffectFinish();
			});
		}
		Hud2TF.ResetToBeginning();
		Hud2TF.PlayForward();
	}
	private void HudAddEffectFinish(){
		Hud1TF.GetComponent<UISprite>().fillAmount =(float)curhp/maxhp;
		Hud2TF.GetComponent<UISprite>().fillAmount =Hud1TF.GetComponent<UISprite>().fillAmount;
	}
	private void HudreduceEffectFinish(){
		
	}
	private void PlayerDeath(){
		curhp=0;
		Invoke ("ResurgenceUiShow", 0.5f);
		Player.GetInstance().playeraudioplay("guaishousiwang");
	}
	
	private void ResurgenceUiShow(){
		CenterFPU.Getinstance.ResurgenceUiShow();
	}
	
	/// <summary>
	/// Places a rising -num label over the player's Head child. The world point goes to screen
	/// through Camera.main, back to world through uicamera at z 0, then into the parent's local
	/// space. The label climbs 100 units and is destroyed by its tween's finish callback.
	/// </summary>
	private void hurtLableShow(int num){
		GameObject clone = Instantiate(Hurteffect);
		clone.transform.parent =Hurteffect.transform.parent;
		clone.transform.localScale =Hurteffect.transform.localScale;
		clone.transform.localEulerAngles =Hurteffect.transform.localEulerAngles;
		
		Vector3 pos =GameObject.FindGameObjectWithTag("Player").transform.Find("Head").position;
		pos =Camera.main.WorldToScreenPoint(pos);
		pos.z = 0;
		pos = uicamera.ScreenToWorldPoint(pos);
		pos = clone.transform.parent.InverseTransformPoint(pos);
		clone.transform.localPosition =pos;
		clone.GetComponent<TweenPosition>().from = pos;
		clone.GetComponent<TweenPosition>().to =new Vector3(pos.x,pos.y+100,pos.z);
		clone.GetComponent<TweenPosition>().SetOnFinished(delegate{
			Hurtlabelshowfinish(clone);
		});
		clone.GetComponent<UILabel>().text = "-"+num.ToString();
		NGUITools.SetActive(clone,true);
	}

	/// <summary>
	/// Uses the same projection from any transform t, but the clone is removed by AutoDestory after
	/// one second instead of by a tween callback.
	/// </summary>
	public void createHurtLabel(Transform t,int num){
		GameObject clone = Instantiate(Hurteffect);
		clone.transform.parent =Hurteffect.transform.parent;
		clone.transform.localScale =Hurteffect.transform.localScale;
		clone.transform.localEulerAngles =Hurteffect.transform.localEulerAngles;
		
		Vector3 pos =t.position;
		pos =Camera.main.WorldToScreenPoint(pos);
		pos.z = 0;
		pos = uicamera.ScreenToWorldPoint(pos);
		pos = clone.transform.parent.InverseTransformPoint(pos);
		clone.transform.localPosition =pos;
		clone.GetComponent<TweenPosition>().from = pos;
		clone.GetComponent<TweenPosition>().to =new Vector3(pos.x,pos.y+100,pos.z);
		clone.GetComponent<UILabel>().text = "-"+num.ToString();
		clone.AddComponent<AutoDestory>().destorytime =1f;
		NGUITools.SetActive(clone,true);

	}
	private void Hurtlabelshowfinish(GameObject g){
		Destroy(g);
	}
	/// <summary>
	/// A pending test1 from a recent hit still clears the flag after this.
	/// </summary>
	public void invincibleStart(){
		invincible =true;
	}
	public void invincibleStop(){
		invincible = false;
	}
}
