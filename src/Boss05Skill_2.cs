/*
 * Runs boss 5's second skill as a chain of timed Invoke calls. StartAttack takes the boss off the
 * enemy list and hides its health bar, then the boss trails the player, briefly vanishes, and
 * lunges forward with its hit collider on. At the end it rejoins the boss list and hands control
 * back to BossAI through Skill2Recover. From StartAttack to Skill2Recover takes 4 + 0.2 + 0.5 +
 * 0.3 = 5 seconds.
 */
using UnityEngine;

public class Boss05Skill_2 : MonoBehaviour
{
	
	public Animator anim;
	public GameObject Hiteffect;
	public GameObject AttackEffect;
	public GameObject SelfEffect;
	public GameObject YingYin;//boss模型的阴影
	public GameObject EffectParent;
	public GameObject JiaShuEffect;
	public Rigidbody rigidbody;
	
	[HideInInspector] public int dmage;
	public EffectAtk_New effectatk_new;
	
	private int TaskId;
	public Renderer render;
	public BoxCollider collider1;
    private BossAI bossai;
    private BossControl bosscontrol;
    private MonsterLife monsterlife;
	private Transform player;
	private bool IsFollow;
	private bool FollowTimeStop;
	private CapsuleCollider collider;
	private Vector3 CurScacle;
	void Start()
	{
		bossai=GetComponent<BossAI>();
		bosscontrol=GetComponent<BossControl>();
		monsterlife=GetComponent<MonsterLife>();
		player=GameObject.FindGameObjectWithTag("Player").transform;
		collider=GetComponent<CapsuleCollider>();
		
		// AtkValue is copied a second from now; StartAttack passes on whatever dmage holds when it
		// runs.
		Invoke("test1",1.0f);
		
		// Kept so test3 can restore the size after Attack_2 shrinks the model to zero.
		CurScacle=transform.localScale;
		
		Music1();
		Invoke("Music2",2.7f);
		Invoke("Music3",3.5f);
	}
	void test1()
	{
		dmage=bossai.AtkValue;
	}
	public void StartAttack()
	{
		CenterFPU.Getinstance.PlayerFollowStop ();
		
		EffectParent.SetActive(true);
		
		anim.SetBool("ATK2",true);
		LogWrite.LogError("StartAttack");
		// Attack_2 fires at 4 s and test2 starts following at 1 s, so the boss tracks the player
		// for the 3 s between.
		Invoke("Attack_2",4.0f);

		//移除boss
		CenterFPU.Getinstance.enemyReduce(gameObject);
		monsterlife.HPShow(false);
		
		Invoke("test2",1.0f);
		// Both colliders stay off while the boss trails the player; collider1 returns with the
		// lunge, this one in Endeffect.
		collider.enabled=false;
		
		effectatk_new.Setdmage(dmage);
		effectatk_new.del=HiteffectClone;
		collider1.enabled=false;
	}
	void test2()
	{
		anim.SetBool("ATK2",false);
		IsFollow=true;
		monsterlife.HPShow(false);
	}
	void Attack_2()
	{
		//老子太矮隐藏下 为了压坐下的开始部分动作
		gameObject.transform.localScale=Vector3.zero;
		
		anim.SetBool("ATK2_2",true);
		LogWrite.LogError("StartAttack_2");
		Invoke("Attack_2_1",0.2f);
		Invoke("test3",0.2f);
	}
	void test3()
	{
		gameObject.transform.localScale=CurScacle;
	}
	void Attack_2_1()
	{
		AttackEffect.SetActive(true);
		collider1.enabled=true;
		LogWrite.LogError("StartAttack_2_1");
		Invoke("End",0.5f);
		
		IsFollow=false;
		// BossControl stays paused until Skill2Recover, reached from Endeffect, unpauses it.
		bosscontrol.GameStopState(true);
	    rigidbody.velocity=new Vector3(0,0,1)*15;
		CenterFPU.Getinstance.CameraShake_Obscale();
	}
	void End()
	{
		anim.SetBool("ATK2_2",false);
		AttackEffect.SetActive(false);

		CenterFPU.Getinstance.BossAdd(gameObject);
		LogWrite.LogError("End");
		
		Invoke("Endeffect",0.3f);
                            
	}
	void Endeffect()
	{
		JiaShuEffect.SetActive(true);
		Invoke("test4",0.8f);
		collider.enabled=true;
		EffectParent.SetActive(false);
		bossai.Skill2Recover();
	}
	void test4()
	{
		JiaShuEffect.SetActive(false);
	}
	
	void Update()
	{
		if(IsFollow==true)
		{
			// Chases a point 4 units behind the player on z at its own height, at up to 10 units
			// per second, so a 20-unit gap closes in 2 s.
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(player.position.x,transform.position.y,player.position.z-4.0f),Time.deltaTime*10.0f);
		}
	}
	
	void HiteffectClone()
	{
		GameObject effect=GameObject.Instantiate(Hiteffect);
		effectatk_new.SetHitEffect(effect);
		  CenterFPU.Getinstance.CameraShake_Obscale();
	}
	
	
	
	void Music1()
	{
		Player.GetInstance().shengjiaudioplay("klzhuan");
	}
	void Music2()
	{
		Player.GetInstance().shengjiaudioplay("klcai");
	}
	void Music3()
	{
		Player.GetInstance().shengjiaudioplay("kljiao");
	}
}
