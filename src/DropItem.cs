/*
 * Pickup that, on a Player-tagged trigger entry, reparents its optional effect to the player,
 * credits Num by Type, plays a sound and destroys itself.
 */
using UnityEngine;

public class DropItem : MonoBehaviour {

	public GameObject Effect;



	void OnTriggerEnter(Collider other) // 触发碰撞
	{
		if(other.tag == "Player")
		{
			if(Effect != null)
			{
				Effect.SetActive(true);
				Effect.transform.parent = other.transform;
				Effect.transform.localScale = Vector3.one;
				Effect.transform.localPosition = new Vector3(0,1,1);
			}

			if(Type=="gold")
			{
				CenterFPU.Getinstance.goldgetUpdate(Num,transform.position);
			}
			else if(Type=="skill4")
			{
				CenterFPU.Getinstance.itemAdd(4,Num);
			}
			else if(Type=="skill3")
			{
				CenterFPU.Getinstance.itemAdd(3,Num);
			}
			else if(Type=="zuanshi")
			{
				CenterFPU.Getinstance.zuanshigetUpdate(Num,transform.position);
			}

			Player.GetInstance().AudioPlay("chiwupin");
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Set by init; an unmatched type credits nothing yet still plays the sound and destroys the
	/// pickup.
	/// </summary>
	string Type;
	int Num;
	public void init(string type,int num)
	{
		Type = type;
		Num = num;
	}
}
