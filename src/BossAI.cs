/*
 * Times a boss's attacks in FixedUpdate: a countdown picks either a plain shot or the boss's
 * second skill, and resets to ATKTime plus AtkContinueTime after each attack. A plain shot plays
 * the ATK animation and fires bullets whose count, speed and target lane depend on the boss id.
 * After AtkContinueTime it slides the boss to another of five lanes at x = lane × 3.2. The second
 * skill freezes this loop and calls the per-boss component bound in Awake, which must call
 * Skill2Recover to unfreeze it and start the same lane change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossAI:MonoBehaviour
{
	/********************=================Boss攻击相关=================*********************/
	public float ATKTime;//Boss出手的时间
	private float timetemp;
	public bool StartAtk;
	public Animator manim;
	private Vector3 moveforward;//前进方向
	
	
	public float AtkContinueTime=2.1f;//发射红色子弹的持续时间
	
	
	private int bossid;
	
	private bool GameStop;
	
	[SerializeField]private bool CanATK;
	
	public Transform atkforward;
	
	public GameObject Shooteffect;
	public float ShootHidetime;
	public float StartEffectAtktime;
	
	private ArrayList curtracks=new ArrayList();
	public GameObject zidantest;//子弹测试
	[HideInInspector] public int AtkValue;
	
	
	
	public Transform ATKpoint;
	
	[SerializeField]  private int trackindex_player;
	[SerializeField]  private int trackindex_random1;
	
	private ArrayList trackindexs=new ArrayList();
	
	[SerializeField]  private bool StartMove;
	
	
	private float Movepoint_x;
	
	private VoidDelegate Skill2Start;
	
	float Skill2Probability=0.5f;
	
	private BossControl bosscontrol;

	private EffectAtk_Monster EffectAtk_Monstertemp;
	
	void Awake()
	{
		timetemp=ATKTime;
		moveforward=new Vector3(0,0,1);

		bossid=GetComponent <MonsterLife>().GetId ();
		// Must follow the bossid read, since the binding is chosen by it.
		Skill2DelegateInit();
		bosscontrol=GetComponent<BossControl>();
	}
    
	public void Init(float curatkper){
		// Example: a base hurt of 201 with curatkper 0.5 gives 100.5, truncated to 100.
		AtkValue = Player.GetInstance().GetMonsterHurtById (GetComponent<MonsterLife>().GetId());
		AtkValue=(int)(AtkValue*curatkper);
        CanATK=true;
	}
    void FixedUpdate()
	{
		if(GameStop==false&&StartAtk==true)
		{
			// The countdown keeps running during a slide, so an attack can fire the moment the
			// slide ends.
			timetemp-=Time.deltaTime;
			if(timetemp<=0&&StartMove==false)
			{
                if (CanATK)
                {
                    // Range gives 0 to 9 against a threshold of (int)(0.5 × 10) = 5, so 6 to 9
                    // (four in ten) fire a plain shot and 0 to 5 (six in ten) start the second
                    // skill.
                    int skill = Random.Range(0, 10);

                    timetemp = ATKTime + AtkContinueTime;
                    if (skill > (int)(Skill2Probability * 10))
                    {
                        manim.SetBool("ATK", true);
                        StartCoroutine(Wait(0.3f, "run"));
						StartCoroutine(Wait(0.3f, "atk"));
						if(Shooteffect!=null)
						{
							Shooteffect.SetActive(true);
						}
						
						Invoke("shootHide",ShootHidetime);
						Invoke("StartEffectAtk",StartEffectAtktime);
						
						GetAtkpoint_X();
						//初始化坐标集合
						for(int i=-2;i<3;i++)
						{
							trackindexs.Add(i);
						}
						// Removing the boss's current lane makes the slide go elsewhere; a lane
						// outside -2..2 removes nothing.
						trackindexs.Remove(GetComponent<BossControl>().CurtrackIndex);
						StartMove=false;
						//随机获得
						Movepoint_x=(int)trackindexs[Random.Range(0,trackindexs.Count)]*3.2f;
						trackindexs.Clear();
						Invoke("recoveMove",AtkContinueTime);
                    }
                    else
                    {
                        timetemp = ATKTime + AtkContinueTime;
                        GameStopState(true);
                        // Skill2Start is bound in Skill2DelegateInit for boss ids 5 to 8 only.
                        Skill2Start();
                    }
                }
                   
            }
            else if (StartMove == true)
            {
                // Each step closes deltaTime of the remaining gap, so the slide eases in; with a
                // 0.02 s step, 2% per step, ending within 0.1 units.
                transform.position=new Vector3(Mathf.Lerp(transform.position.x,Movepoint_x,Time.deltaTime*1.0f),transform.position.y,transform.position.z);
                if(Mathf.Abs(transform.position.x-Movepoint_x)<=0.1f)
                {
                    StartMove=false;
                }
            }
			
		}
	}
    #region 因为boss出的技能过于凶残，需要在boss执行大招时停止发射技能

    /// <summary>
    /// 停止发射子弹接口
    /// </summary>
    public void CanATKState(bool flag)
    {
        CanATK = flag;
    }

    #endregion
    IEnumerator Wait(float time,string type)
	{
		yield return new WaitForSeconds(time);
		// Only "run" acts, clearing the ATK flag 0.3 s after it was set.
		switch(type)
		{
			case "atk":
				break;
			case "run":
				manim.SetBool("ATK", false);
                break;
		}
	
	}
	#region 攻击表现
	//停止几秒
	public void GameStopState(bool State)
	{
		GameStop=State;
	}
	#endregion
	public void StartATKState(bool state)
	{
		StartAtk=state;
	}
	
	void shootHide()
	{
		if(Shooteffect!=null)
		{
			Shooteffect.SetActive(false);
		}
		
	}
	
	
	//发射实际攻击
	void StartEffectAtk()
	{
		// Each case spawns from zidantest at ATKpoint and registers the bullet with CenterFPU;
		// boss 8 fires two, at the player's lane and at another random lane.
		switch(bossid)
		{
			case 5:
            #region 子弹5
            GameObject zidan = GameObject.Instantiate(zidantest);
            zidan.transform.position=ATKpoint.position;
			zidan.GetComponent<EffectAtk_Monster>().Init(new object[]{"Player",moveforward,GetComponent<BossControl>().curspeed-5.0f ,AtkValue,10f,bossid,new Vector2(GetTracksPostion_X(trackindex_player),0.0f)});
			zidan.SetActive(true);
			CenterFPU.Getinstance.ZidanAdd(zidan);
            EffectAtk_Monstertemp=zidan.GetComponent<EffectAtk_Monster>();
            #endregion
			break;
			
			case 6:
            #region 子弹6
            GameObject zidan2 = GameObject.Instantiate(zidantest);
            zidan2.transform.position=ATKpoint.position;
			zidan2.GetComponent<EffectAtk_Monster>().Init(new object[]{"Player",moveforward,GetComponent<BossControl>().maxspeed-5.9f,AtkValue,10f,bossid,new Vector2(0f,0f)});
			zidan2.SetActive(true);
			CenterFPU.Getinstance.ZidanAdd(zidan2);
                EffectAtk_Monstertemp=zidan2.GetComponent<EffectAtk_Monster>();
                #endregion
                break;

			case 7:
            #region 子弹【7】
            GameObject Playertemp=GameObject.FindGameObjectWithTag("Player");
			GameObject zidan3 = GameObject.Instantiate(zidantest);
			zidan3.transform.position=ATKpoint.position;
			zidan3.GetComponent<EffectAtk_Monster>().Init(new object[]{"Player",moveforward,Playertemp.GetComponent<Car>()._MaxSpeed,AtkValue,10f,bossid,new Vector2(0f,0f)});
			zidan3.SetActive(true);
			CenterFPU.Getinstance.ZidanAdd(zidan3);
                EffectAtk_Monstertemp=zidan3.GetComponent<EffectAtk_Monster>();
                #endregion
                break;

			case 8:
            #region 子弹【8】
            GameObject zidan40 = GameObject.Instantiate(zidantest);
			GameObject zidan41 = GameObject.Instantiate(zidantest);
			zidan40.transform.position=ATKpoint.position;
			zidan41.transform.position=ATKpoint.position;
			zidan40.GetComponent<EffectAtk_Monster>().Init(new object[]{"Player",moveforward,GetComponent<BossControl>().curspeed  ,AtkValue,10f,bossid,new Vector2(GetTracksPostion_X(trackindex_player),0.0f)});
			zidan40.SetActive(true);
			CenterFPU.Getinstance.ZidanAdd(zidan40);

			zidan41.GetComponent<EffectAtk_Monster>().Init(new object[]{"Player",moveforward,GetComponent<BossControl>().curspeed  ,AtkValue,10f,bossid,new Vector2(GetTracksPostion_X(trackindex_random1),0.0f)});
			zidan41.SetActive(true);
			CenterFPU.Getinstance.ZidanAdd(zidan41);
                #endregion
                break;
		}
	}
	float GetTracksPostion_X(int trackindex)
	{
		return trackindex*3.2f;
	}
	void GetAtkpoint_X()
	{
		GameObject Playertemp=GameObject.FindGameObjectWithTag("Player");
		// Rounds the player's x to the nearest lane: the cast truncates toward zero, and the
		// remainder, which keeps x's sign, pushes it one lane outward at half a lane or more.
		// Example: x = 5.0 gives 1 with remainder 1.8 ≥ 1.6, so lane 2.
		trackindex_player=(int)(Playertemp.transform.position.x/3.2f);
		float dis=(Playertemp.transform.position.x%3.2f);
		if(Mathf.Abs(dis)>=(3.2f/2.0f))
		{
			if(dis>0)
			{
				trackindex_player++;
			}else{
				trackindex_player--;
			}
		}
		//中心赛道对于攻击数据不合法进行处理
		if(trackindex_player>2)
		{
			trackindex_player=2;
		}
		if(trackindex_player<-2)
		{
			trackindex_player=-2;
		}
		
		// trackindex_random1 becomes any lane but the player's.
		curtracks.Clear();
		for(int  i=-2;i<3;i++)
		{
			curtracks.Add(i);
		}
		curtracks.Remove(trackindex_player);
     	trackindex_random1=(int)curtracks[Random.Range(0,curtracks.Count)];	
	}
    
    /// <summary>
    /// Boss5如果子弹打到玩家未闪烁的赛道，玩家就会无片刻停留减容错的扣血
    /// </summary>
	void Boss5AtkJuge()
	{
		
		int CurTrackIndex_boss=GetComponent<BossControl>().CurtrackIndex;
		int TrackIndex_Palyer=CenterFPU.Getinstance.CurTrackIndex_player;
		// With the boss on lane 0, a player on lanes -2, 0 or 2 is hit.
		if(TrackIndex_Palyer==CurTrackIndex_boss||TrackIndex_Palyer==CurTrackIndex_boss-2||TrackIndex_Palyer==CurTrackIndex_boss+2)
		{
			EffectAtk_Monstertemp.Tirrger("Player",GameObject.FindGameObjectWithTag("Player"));
		}
	}
	void recoveMove()
	{
		StartMove=true;
		GetComponent<BossControl>().CurtrackIndex=(int)(Movepoint_x/3.2f);
	}
	
	void Skill2DelegateInit()
	{
		
		switch(bossid)
		{
			case 5:
				Skill2Start=(GetComponent<Boss05Skill_2>().StartAttack);
				break;
			case 6:
				Skill2Start=(GetComponent<Boss06Skill_2>().StartAttack);
				break;
			case 7:
				Skill2Start=(GetComponent<Boss07Skill_2>().StartAttack);
				break;
			case 8:
				Skill2Start=(GetComponent<Boss08Skill_2>().StartAttack);
				break;
		}
	}
	
	public void Skill2Recover()
	{
		// Unpauses this loop and BossControl, then schedules the same random lane change as a
		// plain shot.
		GameStopState(false);
		bosscontrol.GameStopState(false);
		//初始化坐标集合
		for(int i=-2;i<3;i++)
		{
			trackindexs.Add(i);
		}
		trackindexs.Remove(GetComponent<BossControl>().CurtrackIndex);
		StartMove=false;
		//随机获得
		Movepoint_x=(int)trackindexs[Random.Range(0,trackindexs.Count)]*3.2f;
		trackindexs.Clear();
		Invoke("recoveMove",AtkContinueTime);
	}
	
	public delegate void VoidDelegate();
}
