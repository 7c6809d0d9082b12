/*
 * On Start, copies four sdk text fields from Player into the labels in a fixed order and sets
 * sprite from sdk_type. huodng is shown only when sdk_isdonghua is exactly "true", as GetKey.HD
 * sets it.
 */
using UnityEngine;

public class MainInit : MonoBehaviour
{
    public UISprite sprite;
    public UISprite huodng;
    public UILabel[] label = new UILabel[4];

    void Start()
    {
        var p = Player.GetInstance();
        label[0].text = p.sdk_name;
        label[1].text = p.sdk_number;
        label[2].text = p.sdk_Company;
        label[3].text = p.sdk_banben;
        sprite.spriteName = p.sdk_type;
        if (p.sdk_isdonghua == "true")
        {
            huodng.transform.localScale = new Vector3(1, 1, 1);
        }
        else
            huodng.transform.localScale = new Vector3(0, 0, 0);
    }

}
