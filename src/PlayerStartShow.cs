/*
 * Holds SmoothFollow and CarControl references and two state fields, with no methods.
 */
using UnityEngine;

public class PlayerStartShow : MonoBehaviour {

	public SmoothFollow smoothfollow;
	public CarControl carcontrol;
	float initdistance;
	bool IsStartSmooth =false;
}
