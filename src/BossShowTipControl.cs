/*
 * Toggles the tip object; show also sets its sprite alpha to 1, while hideall deactivates this
 * whole object.
 */
using UnityEngine;

public class BossShowTipControl : MonoBehaviour {

	public GameObject Bosshowtip;

	public GameObject mask;
	
	public void show()
	{
		NGUITools.SetActive(Bosshowtip, true);
		Bosshowtip.GetComponent<UISprite> ().alpha=1;
	}
	
	public void hidebosshowtip()
	{
		NGUITools.SetActive(Bosshowtip, false);
	}
	
	public void hideall()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
