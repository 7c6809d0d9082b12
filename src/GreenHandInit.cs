/*
 * On start, activates greendHand2, greendHand3 or greendHand4 to match the player's current track
 * id. Any other id activates none of them.
 */
using UnityEngine;

public class GreenHandInit : MonoBehaviour {
    public GameObject greendHand2;
    public GameObject greendHand3;
    public GameObject greendHand4;
	void Start () {
        Player p = Player.GetInstance();
        if (p.curtrackid == 2)
        {
            greendHand2.SetActive(true);
        }
        if (p.curtrackid == 3)
        {
            greendHand3.SetActive(true);
        }
        if (p.curtrackid == 4)
        {
            greendHand4.SetActive(true);
        }
	}
}
