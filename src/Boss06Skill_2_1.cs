/*
 * Drives the three-part strike cloned by Boss06Skill_2: three objects tween into a raised pose,
 * then drop linearly to the ground. On landing, each object is swapped for an impact effect
 * carrying the boss's damage. Each impact has its own hit callback that spawns a fresh hit effect
 * for its EffectAtk_New. The boss is released through Skill2Recover as soon as the impacts appear.
 */
using UnityEngine;

public class Boss06Skill_2_1 : MonoBehaviour {
	
	public GameObject Attack1;
	public GameObject Attack2;
	public GameObject Attack3;
	private TweenPosition TP1;
	private TweenPosition TP2;
	private TweenPosition TP3;

    public GameObject AttackEffect1;
    public GameObject AttackEffect2;
    public GameObject AttackEffect3;
    public EffectAtk_New effectatknew1;
    public EffectAtk_New effectatknew2;
    public EffectAtk_New effectatknew3;

	public GameObject HitEffect;
	private int TaskId;
	public MonsterLife monsterlife;
	public BossAI bossai;
    private Rigidbody rigidbody;
	
	private Animator anim;
	private int dmage;
	public void SetAnimator(Animator anim)
	{
		this.anim=anim;
	}
	void Init()
	{
		TP1=Attack1.GetComponent<TweenPosition>();
		TP2=Attack2.GetComponent<TweenPosition>();
		TP3=Attack3.GetComponent<TweenPosition>();
		bossai=GetComponentInParent<BossAI>();
		monsterlife=GetComponentInParent<MonsterLife>();
		
		dmage=bossai.AtkValue;
	}
	
	/// <summary>
	/// Init runs here rather than in Start because StartAttack is called at once on the new clone,
	/// before Start would run. The clone is switched on first, as the parent lookups in Init may
	/// skip an inactive object.
	/// </summary>
	public void StartAttack()
	{
		gameObject.SetActive(true);
		Init();
		TP1.Play(true);
		TP2.Play(true);
		TP3.Play(true);
		
		
		// Both stages of all three tweens are timed by TP1.duration, so the tweens are expected to
		// share one length.
		Invoke("Down",TP1.duration);//攻击蓄力
		anim.SetBool("ATK2",false);
		LogWrite.LogError("StartAttack1");
	}
	void Down()//开始磕地
	{
		// The end of the rise becomes the start of the drop; each piece falls to y 0 and 3.5 units
		// back on z, and the outer two spread sideways. Example: a TP2.to of (1, 2, 5) becomes a
		// path from (1, 2, 5) to (-0.44, 0, 1.5).
		TP1.from=TP1.to;
		TP2.from=TP2.to;
		TP3.from=TP3.to;
		
		TP1.to=new Vector3(TP1.from.x,0,TP1.from.z-3.5f);
		TP2.to=new Vector3(TP2.from.x-1.44f,0,TP2.from.z-3.5f);
		TP3.to=new Vector3(TP3.from.x+1.41f,0,TP3.from.z-3.5f);
		
		// Resetting puts each tween back at its new from value before Play, so the drop begins
		// where the rise ended.
		TP1.ResetToBeginning();
		TP2.ResetToBeginning();
		TP3.ResetToBeginning();
		
		TP1.method=UITweener.Method.Linear;
		TP2.method=UITweener.Method.Linear;
		TP3.method=UITweener.Method.Linear;
		
		TP1.Play(true);
		TP2.Play(true);
		TP3.Play(true);
		
		Invoke("AttackEffectStart",TP1.duration);
		LogWrite.LogError("Down");
	}
	void AttackEffectStart()//展示磕地效果
	{
		// Unparenting leaves the impacts where they landed while the boss moves on.
		transform.parent=null;
		AttackEffect1.transform.position=Attack1.transform.position;
		AttackEffect2.transform.position=Attack2.transform.position;
		AttackEffect3.transform.position=Attack3.transform.position;
		AttackEffect1.SetActive(true);
		AttackEffect2.SetActive(true);
		AttackEffect3.SetActive(true);
        Attack1.SetActive(false);
        Attack2.SetActive(false);
        Attack3.SetActive(false);
		
		effectatknew1.Setdmage(dmage);
		effectatknew2.Setdmage(dmage);
		effectatknew3.Setdmage(dmage);
		effectatknew1.del=HitEffectInstantiate1;
		effectatknew2.del=HitEffectInstantiate2;
		effectatknew3.del=HitEffectInstantiate3;
		LogWrite.LogError("AttackEffectStart");
        bossai.Skill2Recover();
	}
	void HitEffectInstantiate1()
	{
		
		GameObject effect=GameObject.Instantiate(HitEffect);
		effectatknew1.SetHitEffect(effect);
        	
	}
	void HitEffectInstantiate2()
	{
		
		GameObject effect=GameObject.Instantiate(HitEffect);
		effectatknew2.SetHitEffect(effect);
		
	}
	void HitEffectInstantiate3()
	{
		
		GameObject effect=GameObject.Instantiate(HitEffect);
		effectatknew3.SetHitEffect(effect);
		
	}
}
