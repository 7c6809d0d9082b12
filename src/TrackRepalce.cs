/*
 * When a Player-tagged collider leaves this trigger, passes track and length to CenterFPU's
 * TrackReplace, marked "Curve" or "Line" by tracktype.
 */
using UnityEngine;

public class TrackRepalce : MonoBehaviour {
	public Tracktype tracktype;
	public Transform track;
	public float length;

	public enum Tracktype{
		Line,
		Curve
	}

	void OnTriggerExit(Collider other){
		if(other.tag=="Player"){
			if(tracktype==Tracktype.Curve){
				CenterFPU.Getinstance.TrackReplace(track.transform,length,"Curve");
			}else{
				CenterFPU.Getinstance.TrackReplace(track.transform,length,"Line");
			}
		}
	}
}
