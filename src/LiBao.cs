/*
 * On Start, shows or hides the xianshi and xingyun sprites by scale, based on Player's sdk_xianshi
 * and sdk_xingyun, which GetKey's OnXianShi and OnXingYun set. Only the exact text "false" hides a
 * sprite; any other value, null included, shows it.
 */
using UnityEngine;

public class LiBao : MonoBehaviour {
    public UISprite xianshi;
    public UISprite xingyun;
    void Start()
    {
        var p = Player.GetInstance();
        if (p.sdk_xianshi == "false")
        {
            xianshi.transform.localScale = new Vector3(0, 0, 0);
        }
        else
            xianshi.transform.localScale = new Vector3(1, 1, 1);

        if (p.sdk_xingyun == "false")
        {
            xingyun.transform.localScale = new Vector3(0, 0, 0);
        }
        else
            xingyun.transform.localScale = new Vector3(1, 1, 1);
    }

}
