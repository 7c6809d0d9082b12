/*
 * Drives one level's spawning: Start sets caps, timers and strength multipliers from Player's
 * GameModel and track data, and after a 5 second Init delay FixedUpdate counts down timers that
 * spawn monster batches, a boss, Suipian, zhangai and one libao row ahead of the player. Monster
 * spawn slots are lent from monstercareatepoint, tracked in enemypoint_X beside enemys, and
 * returned by ReduceEnemy. Boss and zhangai picks come from pools that refill when empty.
 * TrackReplace recycles straight track pieces, and the libao methods pause Time.timeScale around
 * popups whose callbacks swap or restore equipment ids.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrackMange : MonoBehaviour {
	/// <summary>
	/// Boss indices not yet drawn; CreateBoss takes one at random and refills with every index once
	/// empty, so each boss appears once per cycle.
	/// </summary>
	private ArrayList bossindexs = new ArrayList();
	public List<GameObject> monster;
	public List<GameObject> boss;
	[HideInInspector]
	public GameObject curboss;

	[SerializeField]
	private GameObject Suipiantemp;
	private bool ISCreateSuipian;
	private float CreateSuipiantimeTemp;
	private float CreateSuipiantime=8;
	private float CreateSuipianNum=1;

	private float monsterCreateTimetemp;
	private float monsterCreateTime=4;//怪物出生间隔时间
	public int Maxmonsternum;
	[SerializeField]
	private float[] MonsterCareatePoint_X;//怪物出生点X坐标数值

	/// <summary>
	/// Free spawn slots, stored as indices into MonsterCareatePoint_X; CreateMonster removes a slot
	/// when it uses it and ReduceEnemy puts it back.
	/// </summary>
	private ArrayList monstercareatepoint;
	private float BossCreatetime=20;//Boss出生间隔时间
	private float BossCreatetimetemp=20;//Boss出生间隔时间
	[SerializeField]
	private bool BossCanCreate=true;//用于判断是否能够创建boss
	public float ItemCreatetime;//道具创建时间间隔
	private float ItemCreatetimetemp;//道具创建时间间隔
	private float GameTime1;
	private GameObject player;
	public bool ismonstercreate;
	private bool GameStop;//游戏暂停标记
	public bool IsStartJiesuan;
	public bool IsGameFinish;
	private float MonsterHpAddTime=30;
	private bool IsInit;
	public float CurMonsterHpAdd;
	public float CurAtkPer=1;

	//随着关卡的增加 怪物血量和攻击力的加深
	[SerializeField]
	private List<Transform> saidao_Lines=new List<Transform>();
	[SerializeField]
	private List<float> saidao_lineLength=new List<float>();
	[SerializeField]
	private List<Transform> saidao_Curves=new List<Transform>();
	/// <summary>
	/// Running length kept by TrackReplace; each recycled piece is placed this far beyond the piece
	/// that left.
	/// </summary>
	[SerializeField]
	private float CurSaidaoLength;
	private List<GameObject> zidans=new List<GameObject>();
	public List<GameObject> obscales=new List<GameObject>();
	public List<GameObject> enemys=new List<GameObject>();
	/// <summary>
	/// Slot index for each entry of enemys at the same position; ReduceEnemy relies on the two
	/// lists staying in step.
	/// </summary>
	private ArrayList enemypoint_X=new ArrayList();
	public bool ISHaveCurve;
	public bool StartCreateEnd;//移动到终点状态
	public Transform endtemp;
	private GameObject EnemyPoint;

	//障碍采集
	private float zhangaiCreatetimetemp;
	private float zhangaiCreatetime=10;
	public ObStaclePostionGet[] zhangais;
	public bool CanCreateZhangai;
	private List<ObStaclePostionGet> zhanhaistemp=new List<ObStaclePostionGet>();
	public GameObject libao;

	[SerializeField]
	private bool IsLibaoCreate;
	private float libaotime=15f;

	private float libaoCreatetime=10f;//出生时同事创建5个礼包

	void Start(){
		monsterCreateTimetemp=monsterCreateTime;
		ItemCreatetimetemp=ItemCreatetime;
		zhangaiCreatetimetemp=zhangaiCreatetime;

		player=GameObject.FindGameObjectWithTag("Player");
		if(ISCreateSuipian){
			BossCreatetimetemp=CreateSuipiantime;
		}
		monstercareatepoint=new ArrayList();
		// Every slot starts free: with four X values the pool is 0, 1, 2, 3.
		for(int i=0;i<MonsterCareatePoint_X.Length;i++){
			monstercareatepoint.Add(i);
		}
		if(ISCreateSuipian){
			CreateSuipiantimeTemp=12;
		}
		Player player1=Player.GetInstance();
		// Story mode reads this track's entry in storymodeldatas; the other two modes use fixed
		// starting values instead.
		if(player1.GameModel=="StoryModel"){
			// A 1 second boss timer means that, if this track has a boss, it comes 1 second after
			// Init.
			BossCreatetime=1;
			CurAtkPer=player1.storymodeldatas[player1.curtrackid].AtkORHud;
			CurMonsterHpAdd=player1.storymodeldatas[player1.curtrackid].AtkORHud;
			monsterCreateTime=player1.storymodeldatas[player1.curtrackid].MonsterCreateTime;
			// The first batch is due on the first tick after Init rather than a full interval
			// later.
			monsterCreateTimetemp=1;

			if(player1.storymodeldatas[player1.curtrackid].boss!=-1){
				BossCanCreate=true;
			}else{
				BossCanCreate=false;
			}

			if(player1.storymodeldatas[player1.curtrackid].type==2){
				ISCreateSuipian=true;
			}else{
				ISCreateSuipian=false;
			}
			Maxmonsternum=player1.storymodeldatas[player1.curtrackid].MonsterNum;

			int monsterindex1=player1.storymodeldatas[player1.curtrackid].monster1;
			int monsterindex2=player1.storymodeldatas[player1.curtrackid].monster2;
			int bossindex1=player1.storymodeldatas[player1.curtrackid].boss;
			// Runs from the end so RemoveAt keeps unvisited indices valid; only objects whose name
			// equals monster1 or monster2 as text remain, e.g. values 3 and 7 keep objects named
			// "3" and "7".
			for(int i=monster.Count-1;i>=0;i--){
				if(monster[i]==null){
					monster.RemoveAt(i);
				}else{
					if(monster[i].name!=monsterindex1.ToString()&&monster[i].name!=monsterindex2.ToString()){
						Destroy(monster[i]);
						monster.RemoveAt(i);
					}
				}
			}
			for(int i=boss.Count-1;i>=0;i--){
				if(boss[i]==null){
					boss.RemoveAt(i);
				}else{
					if(boss[i].name!=bossindex1.ToString()){
						Destroy(boss[i]);
						boss.RemoveAt(i);
					}
				}
			}
		}else if(player1.GameModel=="UnlimitedModel"){
			Maxmonsternum=5;
			monsterCreateTime=1;
			monsterCreateTimetemp=monsterCreateTime;
			BossCreatetime=30;
			BossCanCreate=true;
			CurAtkPer=1;
			CurMonsterHpAdd=1;
		}else if(player1.GameModel=="ChallengeModel"){
			Maxmonsternum=5;
			monsterCreateTime=1;
			monsterCreateTimetemp=monsterCreateTime;
			BossCreatetime=20;
			CurAtkPer=6;
			CurMonsterHpAdd=6;
			BossCanCreate=true;
		}
		// Set after the mode branch so the chosen BossCreatetime is also the first boss countdown.
		BossCreatetimetemp=BossCreatetime;

		if(player1.curtrackid>4){//第几关
			Time.timeScale=1;
		}
			
		// Built after the story-mode trim so every index fits the shortened boss list.
		for(int i=0;i<boss.Count;i++){
			bossindexs.Add(i);
		}
		// FixedUpdate does nothing until Init runs 5 seconds from now.
		Invoke("Init",5);

		// Decides once per level whether the libao row is spawned: story tracks up to 2 depend on
		// sdk_drop_A, the rest on sdk_drop_B, then on equipment lock states 5, 15 and 25, the
		// track number mod 4 and IsBossKillTishi.
		if(player1.curtrackid<=2&&player1.GameModel=="StoryModel"){//第1关和第2关
			if(player1.sdk_drop_A!="true"){
				IsLibaoCreate=false;
			}else{
				IsLibaoCreate=true;
			}
		}else{
			if(player1.sdk_drop_B!="true"){
				IsLibaoCreate=false;
			}else{
				if(player1.EquipLockState(5)&&player1.EquipLockState(15)&&player1.EquipLockState(25)&&((player1.curtrackid%4==0&&player1.GameModel=="StoryModel")||player1.GameModel!="StoryModel")){
					IsLibaoCreate=false;
				}else{
					if(player1.curtrackid==4&&!player1.IsBossKillTishi&&player1.GameModel=="StoryModel"){
						IsLibaoCreate=false;
					}else{
						IsLibaoCreate=true;
					}
				}
			}
		}

		// zhanhaistemp is filled only here, so zhangai spawning needs CanCreateZhangai set before
		// Start.
		if(CanCreateZhangai){
			zhangaisinit();
		}
	}

	void Init(){
		IsInit=true;
	}

	#region 障碍的出现
	private void zhangaisinit(){
		for(int i=0;i<zhangais.Length;i++){
			zhanhaistemp.Add(zhangais[i]);
		}
	}
	#endregion

	void FixedUpdate(){
		// Time.deltaTime inside FixedUpdate is the fixed step, and while Time.timeScale is 0
		// FixedUpdate does not run, so the popups below also freeze every timer here.
		if(!GameStop&&IsInit){
			monsterCreateTimetemp-=Time.deltaTime;
			ItemCreatetimetemp-=Time.deltaTime;
			GameTime1+=Time.deltaTime;

			if(CanCreateZhangai){
				zhangaiCreatetimetemp-=Time.deltaTime;
			}

			// Checked even when CanCreateZhangai is false, but the timer only falls while it is
			// true, so clearing it freezes zhangai spawns.
			if(zhangaiCreatetimetemp<=0){
				zhangaiCreatetimetemp=zhangaiCreatetime;
				CreateZhangai();
			}

			if(ISCreateSuipian){
				CreateSuipiantimeTemp-=Time.deltaTime;
			}
			// When a batch cannot start, the timer is reset only if there is room; at the cap it
			// stays at or below 0, so a batch starts on the first tick after an enemy leaves.
			if(!ismonstercreate&&monsterCreateTimetemp<=0&&!IsGameFinish){//创建怪物
				if(!CenterFPU.Getinstance.GetSwerveState()&&enemys.Count<Maxmonsternum){//不是闪避状态的话 就创建怪物，闪避状态下当前刷新需要重新设定
					monsterCreateTimetemp=monsterCreateTime;
					if(monstercareatepoint.Count>=1){
						// The upper bound is exclusive: with 4 free slots a batch has 1 to 3
						// monsters, then is trimmed to fit; e.g. 3 drawn with 4 enemies and a cap
						// of 5 gives 1.
						int chuchangnum=UnityEngine.Random.Range(1,monstercareatepoint.Count);
						if(chuchangnum+enemys.Count>Maxmonsternum){
							chuchangnum=Maxmonsternum-enemys.Count;
						}

						if(chuchangnum>0){
							StartCoroutine(CreateMonster(chuchangnum));
						}
					}
				}else{
					if(enemys.Count<Maxmonsternum){
						monsterCreateTimetemp=monsterCreateTime;
					}
				}
			}
			#region 创建boss
			// The boss timer keeps falling while GetSwerveState is true, so a boss that came due
			// then appears on the first tick it turns false.
			if(BossCanCreate){
				BossCreatetimetemp-=Time.deltaTime;
				if(!CenterFPU.Getinstance.GetSwerveState()){
					if(BossCreatetimetemp<=0){
						CreateBoss();
					}
				}
			}
			#endregion
			// CreateSuiPian resets its timer only when it spawns, so while ISHaveCurve is set it
			// retries every tick.
			if(ISCreateSuipian&&CreateSuipiantimeTemp<=0){
				CreateSuiPian();
			}
			#region 无尽关卡的创建规则
			// Every 30 seconds of GameTime1 adds one to the cap, from 5 up to 8, and in Unlimited
			// mode also 0.5 to both multipliers; e.g. at 65 seconds (int)(65/30) is 2, giving a
			// cap of 7 and multipliers of 2.
			if(Player.GetInstance().GameModel=="UnlimitedModel"){
				Maxmonsternum=(int)(GameTime1/MonsterHpAddTime)+5;
				if(Maxmonsternum==0){
					Maxmonsternum=1;
				}else if(Maxmonsternum>8){
					Maxmonsternum=8;
				}
				CurAtkPer=(int)(GameTime1/MonsterHpAddTime)*0.5f+1;
				CurMonsterHpAdd=(int)(GameTime1/MonsterHpAddTime)*0.5f+1;
			}else if(Player.GetInstance().GameModel=="ChallengeModel"){
				Maxmonsternum=(int)(GameTime1/MonsterHpAddTime)+5;
				if(Maxmonsternum==0){
					Maxmonsternum=1;
				}else if(Maxmonsternum>8){
					Maxmonsternum=8;
				}
			}
			#endregion

			// StartCreateEnd is consumed here or in TrackReplace, whichever runs first; here
			// endtemp keeps its x and y and moves 60 units ahead of the player.
			if(StartCreateEnd&&!ISHaveCurve){
				endtemp.position=new Vector3(endtemp.position.x,endtemp.position.y,player.transform.position.z+60);
				endtemp.gameObject.SetActive(true);
				StartCreateEnd=false;
			}

			// Fires once: IsLibaoCreate is cleared when the row is made, at the earliest 10
			// seconds after Init, and held back while ISHaveCurve is set.
			if(IsLibaoCreate){
				libaoCreatetime-=Time.deltaTime;
				if(libaoCreatetime<=0&&!ISHaveCurve){
					IsLibaoCreate=false;
					CreateLibao();
					libaoCreatetime=15;
				}
			}
		}
	}
	#region 怪物创建
	/// <summary>
	/// Spawns num monsters 0.3 seconds apart; the free slots are read again at each step, so slots
	/// returned or taken in between count.
	/// </summary>
	IEnumerator CreateMonster(int num){
		for(int i=0;i<num;i++){
			GameObject clone=Instantiate(monster[UnityEngine.Random.Range(0,monster.Count)]);
			// If the spawn is refused, the instantiated clone is destroyed unregistered, and the
			// batch still waits its 0.3 s.
			if(monsterCanCreate(clone,"monster")){
				int randomnum=UnityEngine.Random.Range(0,monstercareatepoint.Count);
				// The slot is recorded in enemypoint_X just before the clone joins enemys, keeping
				// both lists at the same index.
				int indexint=(int)monstercareatepoint[randomnum];

				enemypoint_X.Add(indexint);
				monstercareatepoint.RemoveAt(randomnum);

				MonsterCreateStyle(clone,"monster",MonsterCareatePoint_X[indexint]);
				// Multipliers are read per monster, so a batch that spans an Unlimited-mode step
				// can mix strengths.
				clone.GetComponent<MonsterLife>().Init(CurMonsterHpAdd);
				clone.GetComponent<MonsterAI>().init(CurAtkPer);
				enemys.Add(clone);
				clone.SetActive(true);
			}else{
				Destroy(clone);
			}
			yield return new WaitForSeconds(0.3f);
		}
	}
	#endregion
	#region 创建boss
	void CreateBoss(){
		if(bossindexs.Count<=0){
			for(int a=0;a<boss.Count;a++){
				bossindexs.Add(a);
			}
		}
		// Draws without repeats: an index leaves bossindexs when picked, and a refused one is put
		// back.
		int index=UnityEngine.Random.Range(0,bossindexs.Count);
		int index1=(int)bossindexs[index];
		bossindexs.RemoveAt(index);
		GameObject clone=Instantiate(boss[index1]);
		//怪物Boss最多只能一个  所以不用再计算可创建的位置
		if(monsterCanCreate(clone,"boss")){
			// On success the boss stays inactive; BossCanCreate goes false so no other boss comes
			// until StartCreateBoss, and CreateBoss1 activates this one 2 seconds later.
			CenterFPU.Getinstance.bosstipShow();
			curboss=clone;
			BossCanCreate=false;
			Invoke("CreateBoss1",2);
			
			CenterFPU.Getinstance.ObscaleClear();
		}else{
			// A refused boss retries after 1 second, because BossCanCreate stays true; its clone
			// goes and its index goes back to the pool.
			Destroy(clone);
			bossindexs.Add(index1);
			BossCreatetimetemp=1;
		}
		// Runs on success and refusal alike, so the zhangai timer is frozen from the first boss
		// attempt on.
		CanCreateZhangai=false;
	}

	void CreateSuiPian(){
		if(!ISHaveCurve){
			GameObject clone=Instantiate(Suipiantemp);
			// Placed on a random spawn X, at the template's height, 60 units ahead of the player.
			clone.transform.position=new Vector3(MonsterCareatePoint_X[UnityEngine.Random.Range(0,MonsterCareatePoint_X.Length)],Suipiantemp.transform.position.y,player.transform.position.z+60);
			CreateSuipiantimeTemp=CreateSuipiantime;
			clone.SetActive(true);
		}
	}

	void CreateBoss1(){
		// Skipped if IsStartJiesuan became true or the boss was cleared during the 2 second wait,
		// which leaves it inactive.
		if(!IsStartJiesuan&&curboss!=null){
			curboss.GetComponent<BossControl>().init();
			curboss.GetComponent<MonsterLife>().Init(CurMonsterHpAdd);
			curboss.GetComponent<BossAI>().Init(CurAtkPer);
			curboss.SetActive(true);
			curboss.GetComponent<BossControl>().CamerShow();
		}
	}

	/// <summary>
	/// Re-arms boss spawning with a full BossCreatetime countdown.
	/// </summary>
	public void StartCreateBoss(){
		BossCreatetimetemp=BossCreatetime;
		BossCanCreate=true;
	}
	#endregion

	#region 全屏攻击
	public void EnemysAtk(int hurt){
		// Runs from the end, so if a hit removes its own entry from enemys the unvisited indices
		// stay valid; objects with other tags are skipped.
		for(int i=enemys.Count-1;i>=0;i--){
			if(enemys[i]!=null){
				if(enemys[i].tag=="Enemy"){
					enemys[i].GetComponent<MonsterLife>().BeATK(hurt);
				}else if(enemys[i].tag=="obstacle"){
					enemys[i].GetComponent<Obstaclelife>().BeAtk(hurt);
				}else if(enemys[i].tag=="Boss"){
					enemys[i].GetComponent<MonsterLife>().BeATK(hurt);
				}else if(enemys[i].tag=="MonsterGreenhand"){
					enemys[i].GetComponent<GreenHand_Monster>().BeAtk(hurt);
				}
			}
		}
		// The current boss takes the hit separately; it is checked again before SkillHurt because
		// the hit may have cleared or destroyed it.
		if(curboss!=null&&curboss.activeInHierarchy){
			curboss.GetComponent<MonsterLife>().BeATK(hurt);
			if(curboss!=null){
				curboss.GetComponent<MonsterLife>().SkillHurt();//受到的攻击减少
			}
		}
	}

	public void EnemyDeath(){
		for(int i=enemys.Count-1;i>=0;i--){
			if(enemys[i]!=null){
				if(enemys[i].tag=="Enemy"){
					enemys[i].GetComponent<MonsterLife>().Death();
				}else if(enemys[i].tag=="obstacle"){
					// Obstacles are not killed directly but take 1000 damage.
					enemys[i].GetComponent<Obstaclelife>().BeAtk(1000);
				}else if(enemys[i].tag=="Boss"){
					enemys[i].GetComponent<MonsterLife>().Death();
				}
			}
		}
		if(curboss!=null){
			curboss.GetComponent<MonsterLife>().Death();
		}
	}
	#endregion

	#region 子弹销毁
	/// <summary>
	/// zidans holds registered objects without duplicates so that ZidanClear can destroy them all
	/// at once.
	/// </summary>
	public void ZidanAdd(GameObject g){
		if(!zidans.Contains(g)){
			zidans.Add(g);
		}
	}

	public void ZidanReduce(GameObject g){
		if(zidans.Contains(g)){
			zidans.Remove(g);
		}
	}

	/// <summary>
	/// Destroys each live entry, then empties the list, so entries already destroyed elsewhere are
	/// just dropped.
	/// </summary>
	public void ZidanClear(){
		for(int i=0;i<zidans.Count;i++){
			if(zidans[i]!=null){
				Destroy(zidans[i]);
			}
		}
		zidans.Clear();
	}
	#endregion

	/// <summary>
	/// Each live obstacle is removed through ObstacleCollider1.destory; the list is emptied
	/// afterwards either way.
	/// </summary>
	public void ObscaleClear(){
		for(int i=0;i<obscales.Count;i++){
			if(obscales[i]!=null){
				obscales[i].GetComponent<ObstacleCollider1>().destory();
			}
		}
		obscales.Clear();
	}
	public void ObscaleAdd(GameObject g){
		if(!obscales.Contains(g)){
			obscales.Add(g);
		}
	}
	#region 怪物 Boss出现的样式
	void MonsterCreateStyle(GameObject g,string type,float X){
		if(type=="monster"){
			// Ids 1 to 4 go 100 units ahead of the player at spawn X; curTrackIndex is X divided
			// by 3.2 and truncated, e.g. X 6.4 gives 2 and X 3 gives 0. Other ids keep their
			// position.
			switch(g.GetComponent<MonsterLife>().GetId()){
			case 1:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z+100);
				g.GetComponent<MonsterControl>().curTrackIndex=(int)(X/3.2f);
				break;
			case 2:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z+100);
				g.GetComponent<MonsterControl>().curTrackIndex=(int)(X/3.2f);
				break;
			case 3:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z+100);
				g.GetComponent<MonsterControl>().curTrackIndex=(int)(X/3.2f);
				break;
			case 4:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z+100);
				g.GetComponent<MonsterControl>().curTrackIndex=(int)(X/3.2f);
				break;
			}
		}else if(type=="boss"){
			// Ids 5 and 6 start 10 units behind the player; 7 and 8 start 20 units higher and 20
			// ahead.
			switch(g.GetComponent<MonsterLife>().GetId()){
			case 5:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z-10);
				g.GetComponent<BossControl>().CurtrackIndex=(int)(X/3.2f);
				break;
			case 6:
				g.transform.position=new Vector3(X,g.transform.position.y,player.transform.position.z-10);
				g.GetComponent<BossControl>().CurtrackIndex=(int)(X/3.2f);
				break;
			case 7:
				g.transform.position=new Vector3(X,g.transform.position.y+20,player.transform.position.z+20);
				g.GetComponent<BossControl>().CurtrackIndex=(int)(X/3.2f);
				break;
			case 8:
				g.transform.position=new Vector3(X,g.transform.position.y+20,player.transform.position.z+20);
				g.GetComponent<BossControl>().CurtrackIndex=(int)(X/3.2f);
				break;
			}
		}
	}

	/// <summary>
	/// For the listed ids the answer is just whether ISHaveCurve is false; any other id or type
	/// gets false, so its clone is destroyed by the caller.
	/// </summary>
	bool monsterCanCreate(GameObject g,string type){
		if(type=="monster"){
			switch(g.GetComponent<MonsterLife>().GetId()){
			case 1:
				if(ISHaveCurve){
					return false;
				}else{
					return true;
				}
			case 2:
				if(ISHaveCurve){
					return false;
				}else{
					return true;
				}
			case 3:
				if(ISHaveCurve){
					return false;
				}else{
					return true;
				}
			case 4:
				if(ISHaveCurve){
					return false;
				}else{
					return true;
				}
			}
		}else if(type=="boss"){
			switch(g.GetComponent<MonsterLife>().GetId()){
			case 5:
				if(ISHaveCurve){
					return false;
				}else{
					return true;
				}
			case 6:
				if(ISHaveCurve){	
					return false;
				}else{
					return true;
				}
			case 7:
				if(ISHaveCurve==false){
					return true;
				}else{
					return false;
				}
			case 8:
				if(ISHaveCurve==false){
					return true;
				}else{
					return false;
				}
			}
		}
		return false;
	}
	#endregion
	#region 赛道的销毁与再生
	public void TrackReplace(Transform g,float length,string kind){//赛道的重生
		int temp;
		// With CurSaidaoLength at 90, a leaving piece of length 9 brings it to 81, a drawn piece
		// of length 9 brings it back to 90, and that piece is placed at the leaving piece's z plus
		// 90.
		CurSaidaoLength-=length;//获取当前Replace所在位置 传递过来的length为Replace的长度   这里为9
		int pdu=UnityEngine.Random.Range(1,1000);
		// Only Line pieces return to the pool; a Curve piece is hidden without being pooled, yet a
		// Line piece is still drawn to follow it.
		if(kind=="Line"){
			saidao_Lines.Add(g);
			saidao_lineLength.Add(length);
		}
		g.gameObject.SetActive(false);
		// The leaving piece joins the pool before the draw, so it can be drawn and reappear at
		// once.
		if(saidao_Lines.Count>0){
			temp=UnityEngine.Random.Range(0,saidao_Lines.Count);
			CurSaidaoLength+=saidao_lineLength[temp];
			saidao_Lines[temp].gameObject.SetActive(true);
			LogWrite.LogWarning("TrackReplace   "+CurSaidaoLength+"    "+length+"    "+g.name+"   "+saidao_Lines[temp].position+"   "+g.position.z+"  "+System.DateTime.Now);
			saidao_Lines[temp].position=new Vector3(saidao_Lines[temp].position.x,saidao_Lines[temp].position.y,g.position.z+CurSaidaoLength);
			if(StartCreateEnd){
				saidao_Lines[temp].GetComponent<ObstacleCreate>().CreateEnd(endtemp);
				StartCreateEnd=false;
			}
			// Removing at the same index from both lists keeps saidao_Lines and saidao_lineLength
			// in step.
			saidao_Lines.RemoveAt(temp);
			saidao_lineLength.RemoveAt(temp);
		}
	}
	#endregion

	#region 暂停游戏需要停止 1.随机出现怪物的间隔计数 2.所有怪物走路动画、Ai等
	public void GameStopState(bool state){
		// GameStop halts FixedUpdate's timers; the same state is passed by tag to every enemy's AI
		// and controller, and to the current boss.
		GameStop=state;
		for(int i=0;i<enemys.Count;i++){
			if(enemys[i]!=null){
				if(enemys[i].tag=="Enemy"){
					enemys[i].GetComponent<MonsterAI>().GameStopState(GameStop);
					enemys[i].GetComponent<MonsterControl>().GameStopState(GameStop);
				}else if(enemys[i].tag=="Boss"){
					enemys[i].GetComponent<BossAI>().GameStopState(GameStop);
					enemys[i].GetComponent<BossControl>().GameStopState(GameStop);
				}
			}
		}
		if(curboss!=null){
			curboss.GetComponent<BossAI>().GameStopState(GameStop);
			curboss.GetComponent<BossControl>().GameStopState(GameStop);
		}
	}
	#endregion

	#region 若是怪物死亡的话 需要开辟怪物可以出生的位置
	/// <summary>
	/// Returns the enemy's spawn slot, found at its index in enemys, to monstercareatepoint before
	/// removing it; an object not in enemys only clears curboss when it is that boss.
	/// </summary>
	public void ReduceEnemy(GameObject g){
		if(enemys.Contains(g)){
			for(int i=0;i<enemys.Count;i++){
				if(enemys[i]==g){
					monstercareatepoint.Add(enemypoint_X[i]);
					enemypoint_X.RemoveAt(i);
					break;
				}
			}
			
			enemys.Remove(g);
		}else{//如果怪物死亡的话，那么这个时候比死亡的Boss
			if(curboss==g){
				curboss=null;
			}
		}
	}
	#endregion

	#region 自动攻击  随机锁定
	/// <summary>
	/// Picks the first enemy in list order, then the boss, that is 0 to 70 units ahead of the
	/// player and under 1 unit away in x; e.g. 50 ahead and 0.5 aside qualifies. The pick is kept
	/// for GetEnemyPoint.
	/// </summary>
	public bool CanAutoATK(){
		if(IsStartJiesuan){
			return false;
		}else{
			for(int i=0;i<enemys.Count;i++){
				if(enemys[i]!=null){
					if(enemys[i].transform.position.z-player.transform.position.z>0){
						if(enemys[i].transform.position.z-player.transform.position.z<=70){
							if(Mathf.Abs(enemys[i].transform.position.x-player.transform.position.x)<1){
								EnemyPoint=enemys[i];
								return true;
							}
						}
					}
				}
			}
			if(curboss!=null){
				if(curboss.transform.position.z-player.transform.position.z>0){
					if(curboss.transform.position.z-player.transform.position.z<=70){
						if(Mathf.Abs(curboss.transform.position.x-player.transform.position.x)<1){
							EnemyPoint=curboss;
							return true;
						}
					}
				}
			}
		}
		return false;
	}
	#endregion

	/// <summary>
	/// Returns the last pick of CanAutoATK; a false result leaves the earlier pick in place.
	/// </summary>
	public GameObject GetEnemyPoint(){
		return EnemyPoint;
	}

	#region 创建障碍
	void CreateZhangai(){
		// When skipped, the timer has already been reset, so the next try comes a full
		// zhangaiCreatetime later.
		if(!CenterFPU.Getinstance.GetSwerveState()&&!IsGameFinish){
			// Draws a spawner without repeats and refills with all of zhangais once each one has
			// been used.
			ObStaclePostionGet temp=zhanhaistemp[UnityEngine.Random.Range(0,zhanhaistemp.Count)];
			temp.CreateObstacle();
			temp.CreateJinBi();
			zhanhaistemp.Remove(temp);
			if(zhanhaistemp.Count<1){
				zhangaisinit();
			}
		}
	}
	#endregion

	/// <summary>
	/// Waits until GetSkill2Can is true, retrying every second, then pauses unless the game has
	/// finished, shows popup 16 and adds libaojieguo to its result callback.
	/// </summary>
	void libaocancel(){
		if(CenterFPU.Getinstance.GetSkill2Can()==true){
			Time.timeScale=0;
			if(IsGameFinish){
				Time.timeScale=1;
			}
			LiBaoCenter.Getinstance.ShowLiBao(16);
			LiBaoCenter.Getinstance.booldel+=libaojieguo;
		}else{
			Invoke("libaocancel",1);
		}
	}

	/// <summary>
	/// A false result restores the car, chaoren and weapon ids saved in the temp fields; a true one
	/// makes the current ids the saved ones and calls equipreplace for 5, 15 and 25. Either way
	/// time resumes.
	/// </summary>
	void libaojieguo(bool flag){
		Player player1=Player.GetInstance();
		if(!flag){
			player1.carid=player1.caridtemp;
			player1.chaorenid=player1.chaorenidtemp;
			player1.weaponid=player1.weaponidtemp;
			player1.AttributeUpdate();
			this.player.GetComponent<CarControl>().EquipReplace();
			player1.zuifeitaozhuantiyan=false;
		}else{
			player1.caridtemp=player1.carid;
			player1.chaorenidtemp=player1.chaorenid;
			player1.weaponidtemp=player1.weaponid;
			player1.zuifeitaozhuantiyan=false;
			player1.equipreplace(5);
			player1.equipreplace(15);
			player1.equipreplace(25);
		}
		Time.timeScale=1;
	}

	/// <summary>
	/// In story mode the popup and callback depend on the track number mod 4; any other mode takes
	/// the mod 0 branch, which runs only while zuifeitaozhuantiyan is false. Each branch pauses
	/// time until its callback.
	/// </summary>
	public void libaoStart(){
		Player playertemp=Player.GetInstance();
		int Curtrack=playertemp.curtrackid;
		if(Curtrack%4==0||playertemp.GameModel!="StoryModel"){
			if(!playertemp.zuifeitaozhuantiyan){
				playertemp.zuifeitaozhuantiyan=true;
				Time.timeScale=0;
				LiBaoCenter.Getinstance.ShowLiBao(17);
				LiBaoCenter.Getinstance.voiddel=zuifeitaozuantiyan;
				CenterFPU.Getinstance.SetSkill2Can(false);
			}
		}else if(Curtrack%4==1){
			Time.timeScale=0;
			LiBaoCenter.Getinstance.ShowLiBao(18);
			LiBaoCenter.Getinstance.voiddel=tanchuan1;
		}else if(Curtrack%4==2){
			Time.timeScale=0;
			LiBaoCenter.Getinstance.ShowLiBao(18);
			LiBaoCenter.Getinstance.voiddel=tanchuan2;
		}else if(Curtrack%4==3){
			Time.timeScale=0;
			LiBaoCenter.Getinstance.ShowLiBao(18);
			LiBaoCenter.Getinstance.voiddel=tanchuan3;
		}
	}

	/// <summary>
	/// Saves the current ids into the temp fields before switching to 15, 5 and 25, so libaojieguo
	/// can restore them.
	/// </summary>
	void zuifeitaozuantiyan(){
		Player playertemp=Player.GetInstance();
		playertemp.caridtemp=playertemp.carid;
		playertemp.weaponidtemp=playertemp.weaponid;
		playertemp.chaorenidtemp=playertemp.chaorenid;

		playertemp.carid=15;
		playertemp.chaorenid=5;
		playertemp.weaponid=25;
		playertemp.AttributeUpdate();
		player.GetComponent<CarControl>().EquipReplace();
		playertemp.zuifeitaozhuantiyan=true;
		if(playertemp.GameModel=="StoryModel"){
			libaotime=10f;
		}else if(playertemp.GameModel=="ChallengeModel"){
			libaotime=18f;
		}
		// Invoke counts scaled time, so timeScale goes back to 1 here and libaocancel comes
		// libaotime seconds later: 10 in story, 18 in challenge, otherwise its current value, 15
		// at first.
		Invoke("libaocancel",libaotime);
		Time.timeScale=1;
		CenterFPU.Getinstance.SetSkill2Can(true);
	}

	//关卡的顶端创建礼包
	void CreateLibao(){
		// One libao clone per spawn X, 60 units ahead of the player.
		for(int i=0;i<MonsterCareatePoint_X.Length;i++){
			GameObject clone=Instantiate(libao);
			clone.transform.position=new Vector3(MonsterCareatePoint_X[i],clone.transform.position.y,player.transform.position.z+60);
			clone.SetActive(true);
		}
	}

	#region 弹窗
	/// <summary>
	/// Time runs for 0.1 seconds so the scaled-time Invoke can fire; tanchuan1_1 then pauses again
	/// and adds tanchuan1_1_1, which sets timeScale back to 1, to voiddel.
	/// </summary>
	void tanchuan1(){
		CenterFPU.Getinstance.goldgetUpdate(100);
		LiBaoCenter.Getinstance.ShowLiBao(14);
		Time.timeScale=1;
			Invoke("tanchuan1_1",0.1f);
	}

	void tanchuan1_1(){
		Time.timeScale=0;
		LiBaoCenter.Getinstance.voiddel+=tanchuan1_1_1;
	}

	void tanchuan1_1_1(){
		Time.timeScale=1;
	}

	/// <summary>
	/// Same sequence as tanchuan1, with popup 12.
	/// </summary>
	void tanchuan2(){
		CenterFPU.Getinstance.goldgetUpdate(100);
		LiBaoCenter.Getinstance.ShowLiBao(12);
		Time.timeScale=1;
		Invoke("tanchuan2_1",0.1f);

	}

	void tanchuan2_1(){
		Time.timeScale=0;
		LiBaoCenter.Getinstance.voiddel+=tanchuan2_1_1;
	}

	void tanchuan2_1_1(){
		Time.timeScale=1;
	}

	/// <summary>
	/// Same sequence as tanchuan1, with popup 13.
	/// </summary>
	void tanchuan3(){
		CenterFPU.Getinstance.goldgetUpdate(100);
		LiBaoCenter.Getinstance.ShowLiBao(13);
		Time.timeScale=1;
		Invoke("tanchuan3_1",0.1f);
	}

	void tanchuan3_1(){
		Time.timeScale=0;
		LiBaoCenter.Getinstance.voiddel+=tanchuan3_1_1;
	}

	void tanchuan3_1_1(){
		Time.timeScale=1;
	}
	#endregion
}
