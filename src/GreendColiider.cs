/*
 * Trigger placed on the tutorial track that calls GreenHandPanel.Show when the Player enters.
 * LeftMove maps to 1, RightMove to 2, NormalAtk to 3, Skill2 to 5, monstercreate to 6 and End to
 * 7. isfrist makes each of these fire once per collider. Skill1 (Show 4) fires instead on
 * colliders tagged "effect" and has no once-only guard.
 */
using UnityEngine;

public class GreendColiider : MonoBehaviour {
	public GreenHandPanel greenhandpanel;
	public enum Collidetype
	{
		LeftMove,
		RightMove,
		NormalAtk,
		Skill1,
		Skill2,
		End,
		monstercreate
	}
	private bool isfrist;
	public Collidetype collidertype;
	void OnTriggerEnter(Collider other)
	{
		if(other.tag=="Player")
		{
			switch(collidertype)
			{
			case Collidetype.LeftMove:
				if(!isfrist)
				{
					isfrist=true;
					LeftMove();
				}
				break;
			case Collidetype.RightMove:
				if(!isfrist)
				{
					isfrist=true;
					RightMove();
				}
				break;
			case Collidetype.NormalAtk:
				if(!isfrist)
				{
					isfrist=true;
					normalatk();
				}
				break;
			
			case Collidetype.Skill2:
				if(!isfrist)
				{
					skill2();
					isfrist=true;
				}
				break;
				case Collidetype.End:
				if(!isfrist)
				{
					isfrist=true;
					End();
				}
				break;
				case Collidetype.monstercreate:
				if(!isfrist)
				{
					isfrist=true;
					monstercreate();
				}
				break;
			}
		}
		else if(other.tag=="effect")
		{
			// Every effect hit reopens the shield step, with no isfrist check.
			if(collidertype==Collidetype.Skill1)Skill1();
		}
	}
	void LeftMove()
	{
		greenhandpanel.Show(1);
	}
	void RightMove()
	{
		greenhandpanel.Show(2);
	}
	void normalatk()
	{
		greenhandpanel.Show(3);
	}
	void Skill1()
	{
		greenhandpanel.Show(4);
	}
	void skill2()
	{
		greenhandpanel.Show(5);
	}
	void End()
	{
		greenhandpanel.Show(7);
	}
	void monstercreate()
	{
		greenhandpanel.Show(6);
	}
}
