/*
 * Plays boss 7's second skill: two effect objects switch on with the ATK2 animation. Damage is
 * read from BossAI at cast time and given to the shared EffectAtk_New. After 0.5 s the flag
 * clears, and 1 s later the effects switch off and BossAI is released.
 */
using UnityEngine;

public class Boss07Skill_2 : MonoBehaviour {
	
	public GameObject Effect1;
	public GameObject Effect2;
	public Animator anim;
	public EffectAtk_New effectatknew;
	public GameObject HitEffect;
	
	private int dmage;
	private int taskid;
	private MonsterLife monsterlife;
	private BossAI bossai;
	
	void Start () {
		monsterlife=GetComponent<MonsterLife>();
		bossai=GetComponent<BossAI>();
		
		Music1();
		Invoke("Music2",0.5f);
		Invoke("Music3",1.8f);
	}
	public void StartAttack()
	{
		Effect1.SetActive(true);
		Effect2.SetActive(true);
		anim.SetBool("ATK2",true);
		Invoke("SkillAnimEnd",0.5f);
		
		dmage=bossai.AtkValue;
		
		effectatknew.Setdmage(dmage);
		effectatknew.del=HitEffcetClone;
	}
	void SkillAnimEnd()
	{
		anim.SetBool("ATK2",false);
		Invoke("SkillEffectEnd",1.0f);
	}
	void SkillEffectEnd()
	{
		Effect1.SetActive(false);
		Effect2.SetActive(false);
        bossai.Skill2Recover();
	}
	void HitEffcetClone()
	{
		// A new hit effect is spawned for every hit the EffectAtk_New reports.
		GameObject effect=GameObject.Instantiate(HitEffect);
		effectatknew.SetHitEffect(effect);

	}
	
	void Music1()
    {
        Player.GetInstance().shengjiaudioplay("jqdian");
    }
    void Music2()
    {
        Player.GetInstance().shengjiaudioplay("jqmen");
	}
	void Music3()
	{
		Player.GetInstance().shengjiaudioplay("jqbao");
		
	}
}
