/*
 * Replays the BG child's scale tween from its start each time the object is enabled.
 */
using UnityEngine;

public class Loseui : MonoBehaviour {

	[SerializeField]
	TweenScale TS;
	// Use this for initialization
	void Awake () {
		if(TS == null){
			TS = transform.Find("BG").GetComponent<TweenScale>();	
		}
	}
	
	void OnEnable(){
		TS.ResetToBeginning();
		TS.Play(true);
	}
}
