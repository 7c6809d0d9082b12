/*
 * Runs a scripted tutorial level. Show(type) opens the hint for steps 1–5 and pauses the game
 * through CenterFPU. It also stores the matching action in autoOperationHandler and starts a
 * countdown of Waittime seconds. The player can tap the HandN button, or Update runs the stored
 * action when the countdown ends. Either way the action hides the panel and its hint, resumes
 * play, performs the move, attack or skill, and clears AutoOperation so the countdown stops. Types
 * 6 and 7 open no panel: 6 spawns the monster wave and 7 hands off to settlement.
 */
using UnityEngine;

public class GreenHandPanel : MonoBehaviour {
	public GameObject hand1;
	public GameObject hand2;
	public GameObject hand3;
	public GameObject hand4;
	public GameObject hand5;
	public GameObject player;
	public GameObject monster1;
	public GameObject monster2;
	public GameObject monster3;
	public GameObject monster4;
	public GameObject monster5;
	public GameObject monster6;
	/// <summary>
	/// Once-only guards for the left and right moves. A tap followed by the timer, or the other way
	/// round, moves the car once. Show(1) and Show(2) re-arm them.
	/// </summary>
	private bool IsHand1=true;
	private bool IsHand2=true;
	private float Frist_X;
	private Player player1;
	public Vector3 p1;
	public Vector3 p2;
	private float Waittime=2f;
	private bool StartMove;
	public FightSceneMainUI mainui;
	/// <summary>
	/// Seconds left before the stored action runs automatically. Show, every action and Update each
	/// reset it to Waittime.
	/// </summary>
	private float waittimetemp;
	private bool AutoOperation;
	void Start()
	{
		waittimetemp=Waittime;
		mainui.GameJieSu();
	}
	public void Hand1()
	{
		hand1operation();
	}
	
	public void Hand2()
	{
		hand2operation();
	}
	public void Hand3()
	{
		CenterFPU.Getinstance.GameStop(false);
		// Unfreezes monster1 before resuming. It then aims the player's car at the point that
		// monster exposes.
		monster1.GetComponent<GreenHand_Monster>().GameState(false);
		gameObject.SetActive(false);
		hand3.SetActive(false);
		player.GetComponent<CarControl>().Setenemypoint(monster1.GetComponent<GreenHand_Monster>().GetPlayerpoint());
		waittimetemp=Waittime;
		AutoOperation=false;
	}
	public void Hand4()
	{
		gameObject.SetActive(false);
		hand4.SetActive(false);
		CenterFPU.Getinstance.GameStop(false);
		// Only monster2 is null-checked here; monsters 3–6 must be assigned.
		if(monster2!=null)monster2.GetComponent<GreenHand_Monster>().GameState(false);
		monster3.GetComponent<GreenHand_Monster>().GameState(false);
		monster4.GetComponent<GreenHand_Monster>().GameState(false);
		monster5.GetComponent<GreenHand_Monster>().GameState(false);
		monster6.GetComponent<GreenHand_Monster>().GameState(false);
		player.GetComponent<CarControl>().wudihudunOpen();
		// The shield lasts 5 seconds. skill1finish is found by name through Invoke, so renaming it
		// silently drops the close.
		Invoke("skill1finish",5f);
		waittimetemp=Waittime;
		AutoOperation=false;
	}
	void skill1finish()
	{
		player.GetComponent<CarControl>().wudihudunClose();
	}
	public void Hand5()
	{
		gameObject.SetActive(false);
		hand5.SetActive(false);
		CenterFPU.Getinstance.GameStop(false);
		CenterFPU.Getinstance.StartFinalSkill();
		Player.GetInstance().playeraudioplay("jiekejineng");
		waittimetemp=Waittime;
		AutoOperation=false;
	}
	/// <summary>
	/// Activates monsters 2–6 and makes each fire one attack. Each is also registered with
	/// CenterFPU as an enemy.
	/// </summary>
	void monstercreate()
	{
		monster2.SetActive(true);
		monster3.SetActive(true);
		monster4.SetActive(true);
		monster5.SetActive(true);
		monster6.SetActive(true);
		monster2.GetComponent<GreenHand_Monster>().StartATK();
		monster3.GetComponent<GreenHand_Monster>().StartATK();
		monster4.GetComponent<GreenHand_Monster>().StartATK();
		monster5.GetComponent<GreenHand_Monster>().StartATK();
		monster6.GetComponent<GreenHand_Monster>().StartATK();
		CenterFPU.Getinstance.enemyAdd(monster2);
		CenterFPU.Getinstance.enemyAdd(monster3);
		CenterFPU.Getinstance.enemyAdd(monster4);
		CenterFPU.Getinstance.enemyAdd(monster5);
		CenterFPU.Getinstance.enemyAdd(monster6);
	}
	void End()
	{
		CenterFPU.Getinstance.greenHandJiesuan();
	}
	
	/// <summary>
	/// Type 1 maps to LeftMove, 2 to RightMove, 3 to the attack on monster1, 4 to the shield, 5 to
	/// the final skill, 6 to the wave and 7 to the end. Example: Show(3) adds monster1 to the enemy
	/// list and pauses play. If no tap comes within 2 seconds, Update calls Hand3.
	/// </summary>
	public void Show(int type)
	{
		switch(type)
		{
		case 1:
			gameObject.SetActive(true);
			hand1.SetActive(true);
			CenterFPU.Getinstance.GameStop(true,"stop");
			StartMove=true;
			IsHand1=true;
			waittimetemp=Waittime;
			AutoOperation=true;
			autoOperationHandler=hand1operation;
			break;
		case 2:
			gameObject.SetActive(true);
			hand2.SetActive(true);
			CenterFPU.Getinstance.GameStop(true,"stop");
			StartMove=true;
			IsHand2=true;
			waittimetemp=Waittime;
			AutoOperation=true;
			autoOperationHandler=hand2operation;
			break;
		case 3:
			CenterFPU.Getinstance.enemyAdd(monster1);
			gameObject.SetActive(true);
			hand3.SetActive(true);
			monster1.GetComponent<GreenHand_Monster>().GameState(true);
			monster1.SetActive(true);
			CenterFPU.Getinstance.GameStop(true,"stop");
			waittimetemp=Waittime;
			AutoOperation=true;
			autoOperationHandler=Hand3;
			break;
		case 4:
			gameObject.SetActive(true);
			hand4.SetActive(true);
			CenterFPU.Getinstance.GameStop(true,"stop");
			if(monster2!=null)monster2.GetComponent<GreenHand_Monster>().GameState(true);
			monster3.GetComponent<GreenHand_Monster>().GameState(true);
			monster4.GetComponent<GreenHand_Monster>().GameState(true);
			monster5.GetComponent<GreenHand_Monster>().GameState(true);
			monster6.GetComponent<GreenHand_Monster>().GameState(true);
			waittimetemp=Waittime;
			AutoOperation=true;
			autoOperationHandler=Hand4;
			break;
		case 5:
			gameObject.SetActive(true);
			hand5.SetActive(true);
			// Freezes the monsters first, the same as case 4, so they stand still while the panel
			// waits.
			if(monster2!=null)monster2.GetComponent<GreenHand_Monster>().GameState(true);
			monster3.GetComponent<GreenHand_Monster>().GameState(true);
			monster4.GetComponent<GreenHand_Monster>().GameState(true);
			monster5.GetComponent<GreenHand_Monster>().GameState(true);
			monster6.GetComponent<GreenHand_Monster>().GameState(true);
			CenterFPU.Getinstance.GameStop(true,"stop");
			waittimetemp=Waittime;
			AutoOperation=true;
			autoOperationHandler=Hand5;
			break;
		case 6:
			monstercreate();
			break;
		case 7:
			End();
			break;
		}
	}
	/// <summary>
	/// Holds the action chosen by Show so that Update can run it for the player.
	/// </summary>
	private delegate void voiddelegate();
	private voiddelegate autoOperationHandler;
	void Update()
	{
		if(AutoOperation)
		{
			waittimetemp-=Time.deltaTime;
			if(waittimetemp<=0)
			{
				// The handler is cleared after one call, so a step never fires twice from the
				// timer.
				if(autoOperationHandler!=null)
				{
					autoOperationHandler();
					autoOperationHandler=null;
				}
				waittimetemp=Waittime;
				AutoOperation=false;
			}
		}
	}
	
	void hand1operation()
	{
		// If a tap already ran this step, the later timer call does nothing.
		if(IsHand1)
		{
			gameObject.SetActive(false);
			hand1.SetActive(false);
			IsHand1=false;
			StartMove=false;
			waittimetemp=Waittime;
			AutoOperation=false;
			player.GetComponent<CarControl>().LeftMove();
			CenterFPU.Getinstance.GameStop(false);
		}
	}
	void hand2operation()
	{
		if(IsHand2)
		{
			IsHand2=false;
			gameObject.SetActive(false);
			hand2.SetActive(false);
			StartMove=false;
			waittimetemp=Waittime;
			AutoOperation=false;
			player.GetComponent<CarControl>().RightMove();
			CenterFPU.Getinstance.GameStop(false);
		}
	}
}
