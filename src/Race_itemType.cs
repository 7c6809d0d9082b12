/*
 * A pickup that acts when a collider tagged Player enters its trigger. It heals 20 or adds one of
 * item 3 or 4 through CenterFPU, then destroys itself.
 */
using UnityEngine;

public class Race_itemType : MonoBehaviour {

	public enum type:byte{
		HudRecover=1,
		item3=3,
		item4=4
	}
	public type Itemtype;

	void OnTriggerEnter(Collider other){
		if(other.tag =="Player"){
			getitem();
		}
	}

	void getitem(){
		switch(Itemtype){

		case type.HudRecover:
			CenterFPU.Getinstance.HPAdd(20);
			break;
		case type.item3:
			CenterFPU.Getinstance.itemAdd(3,1);
			break;
		case type.item4:
			CenterFPU.Getinstance.itemAdd(4,1);
			break;
		}
		Destroy(gameObject);
	}
}
