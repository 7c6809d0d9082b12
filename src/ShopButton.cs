/*
 * On Start, gives every shop button the same normal sprite, chosen from Player.sdk_isbuy as
 * MainButton does but with its own three names. Each zifei sprite is then shown only when
 * sdk_isshow is exactly "true" and hidden by zero scale otherwise.
 */
using UnityEngine;

public class ShopButton : MonoBehaviour {

    public UIButton[] button;
    public UISprite[] zifei;

    void Start()
    {
        string str = string.Empty; 
        var p = Player.GetInstance();
        if (p.sdk_isbuy == "1")
        {
            str = "lijilingquSc";
        }
        else if (p.sdk_isbuy == "2")
        {
            str = "Shop_goumaiB";
        }
        else
            str = "lijiqianggou3";

        for (int i = 0; i < button.Length; i++)
        {
            button[i].normalSprite = str;
        }

        var s = Player.GetInstance().sdk_isshow;
        for (int i = 0;  i < zifei.Length; i++)
        {
            if (s == "true")
            {
                zifei[i].transform.localScale = new Vector3(1, 1, 1);
            }
            else
                zifei[i].transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
