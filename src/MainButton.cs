/*
 * On Start, picks the button's normal sprite from Player.sdk_isbuy: one name for "1", another for
 * "2", and a third for any other value.
 */
using UnityEngine;

public class MainButton : MonoBehaviour {
    public UIButton button;
    void Start()
    {
        var p = Player.GetInstance();
        if (p.sdk_isbuy == "1")
        {
            button.normalSprite = "lilingquZjm";
        }
        else if (p.sdk_isbuy == "2")
        {
            button.normalSprite = "lijigoumainewnew";
        }
        else
            button.normalSprite = "lijiqianggou4";
    }
    

}
