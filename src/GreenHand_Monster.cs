/*
 * Tutorial enemy. FixedUpdate moves it at moveforward*speed unless GameStop is set.
 * GameState(true) sets that flag and zeroes velocity at once. BeAtk lowers health, updates the bar
 * and kills it once. StartATK spawns an attack effect along moveforward and registers it with
 * CenterFPU.
 */
using UnityEngine;

public class GreenHand_Monster : MonoBehaviour {
	public Transform Playerpoint;
	public int curhp;
	public int maxhp;
	public Transform head;
	public Rigidbody rigidbody;
	public Vector3 moveforward;
	public float speed;
	[SerializeField]private  GameObject DeathEffect;
	public GameObject atkeffect;
	public Transform tkpoint;
	public Animator anim;
	public bool GameStop;
	public GameObject Hud;
	public GameObject HudSprite;
	private bool isdeath;
	void FixedUpdate()
	{
		if(!GameStop)rigidbody.velocity=moveforward*speed;
	}
	public Transform GetPlayerpoint()
	{
		return Playerpoint;
	}
	public void BeAtk(int dmage)
	{
		if(!Hud.activeInHierarchy)
		{
			Hud.SetActive(true);
		}
		curhp-=dmage;
		CenterFPU.Getinstance.ComboStart();
		// Clamping keeps the bar scale in 0..1. Example: maxhp 100, curhp 30, a hit of 50 gives 0
		// and scale 0, not -0.2.
		if(curhp<0)curhp=0;
		HudSprite.transform.localScale=new Vector3((float)curhp/maxhp,1,1);
		// isdeath stops a second hit, landing before Destroy takes effect at frame end, from
		// running death again.
		if(curhp<=0&&!isdeath)
		{
			death();
		}
	}
	void death()
	{
		isdeath=true;
		CenterFPU.Getinstance.enemyReduce_greenhand(gameObject);
		if(DeathEffect!=null)
		{
			GameObject g=Instantiate(DeathEffect);
			g.transform.position=transform.position;
			g.SetActive(true);
		}
		Player.GetInstance().AudioPlay("guaishousiwang");
		Destroy(gameObject);
	}
	public void StartATK()
	{
		GameObject g=Instantiate(atkeffect);
		g.transform.position=tkpoint.position;
		g.GetComponent<EffectATK>().Init(new object[]{"Player",this.moveforward,0f,10,5f});
		g.SetActive(true);
		CenterFPU.Getinstance.ZidanAdd(g);

	}
	public void GameState(bool flag)
	{
		GameStop=flag;
		if(flag)rigidbody.velocity=moveforward*0f;
	}
}
