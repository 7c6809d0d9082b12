/*
 * Four click handlers share one sequence. Each stores a fixed item number from 1 to 4 as the
 * player's current item selection, shows the UseItemBuy panel and plays the "dianjianniu" click
 * sound.
 */
using System.Xml.Serialization;
using UnityEngine;

public class ItemBtnClick_MSP : MonoBehaviour {

    [SerializeField]
    private GameObject UseItemBuy;
    public void Item1Click()
    {

        // The selection is written before the panel is activated, so it is already in place when
        // UseItemBuy becomes visible.
        Player.GetInstance().curselectitemtype = 1;
        NGUITools.SetActive(UseItemBuy, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Item2Click()
    {
        Player.GetInstance().curselectitemtype =  2;
        NGUITools.SetActive(UseItemBuy, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Item3Click()
    {
        Player.GetInstance().curselectitemtype = 3;
        NGUITools.SetActive(UseItemBuy, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Item4Click()
    {
        Player.GetInstance().curselectitemtype = 4;
        NGUITools.SetActive(UseItemBuy, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
}
