/*
 * Runs boss 8's second skill by cloning an attack effect and arming every EffectAtk_New inside it
 * with the boss's damage. After 1.1 s the clone is sent off on its own with EffectMoveForward, and
 * BossAI is released one second later. SkillStop is registered with CenterFPU so the latest clone
 * can still be halted after it leaves.
 */
using UnityEngine;

public class Boss08Skill_2 : MonoBehaviour {
	
	public GameObject AttackPartent;
	
	public GameObject AttackEffect;
	
	public Animator anim;
	public GameObject hit;
	
	private BossAI bossai;
	private GameObject Clone;
	private EffectAtk_New[] effectatknews;
	private GameObject CloneTemp;
	void Start () {
		
		bossai=GetComponent<BossAI>();
		
		Invoke("Music1",0.05f);
		Invoke("Music2",1.5f);
	}
	public void StartAttack()
	{
		Clone=GameObject.Instantiate(AttackEffect);
		Clone.transform.parent=AttackEffect.transform.parent;
		Clone.transform.localPosition=AttackEffect.transform.localPosition;
		Clone.transform.localScale=AttackEffect.transform.localScale;
		CloneTemp=Clone;
		
		CenterFPU.Getinstance.voiddel=SkillStop;
		
		GameObject hiteffect=GameObject.Instantiate(hit);
		hiteffect.transform.parent=Clone.transform;
		
		anim.SetBool("ATK2",true);
		
		AttackPartent.SetActive(true);
		// The clone is switched on before the lookup below, since GetComponentsInChildren without
		// arguments skips inactive objects.
		Clone.SetActive(true);
		
		effectatknews=Clone.GetComponentsInChildren<EffectAtk_New>();
		for(int i=0;i<effectatknews.Length;i++){
			effectatknews[i].SetHitEffect(hiteffect);
			effectatknews[i].Setdmage(bossai.AtkValue);
		}
		effectatknews=null;
		Invoke("AnimRecover",0.3f);
	}
	void AnimRecover()
	{
		anim.SetBool("ATK2",false);
		
		Invoke("Effectleave",0.8f);
	}
	void Effectleave()
	{
		// Clone is cleared here, but CloneTemp keeps the reference so SkillStop can still stop the
		// moving copy until the next cast replaces it.
		Clone.transform.parent=null;
		Clone.GetComponent<EffectMoveForward>().StartMove();
		Clone=null;
		Invoke("Attackend",1.0f);
	}
	void Attackend()
	{
		AttackPartent.SetActive(false);
		
		bossai.Skill2Recover();
	}
	
	void Music1(){
		Player.GetInstance().shengjiaudioplay("asqiao");
	}
	void Music2(){
		Player.GetInstance().shengjiaudioplay("asmen");
	}
	void SkillStop()
	{
		if(CloneTemp!=null)
		{
			CloneTemp.GetComponent<EffectMoveForward>().StopMove();
		}
	}
	
	
}
