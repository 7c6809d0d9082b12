/*
 * A component that survives scene loads and stores incoming string values on the Player singleton.
 * In StartUI it also echoes some of them to labels or the type sprite. UpDataSprite shows or hides
 * huodng from sdk_isdonghua. Escape asks the current Android activity to exit. test() polls every
 * half second and stops once the sprite has been destroyed.
 */
using UnityEngine;

public class GameMessage : MonoBehaviour {
    /// <summary>
    /// Index 0 is written by IsName, 1 by IsNumber, 2 by IsBanBen and 3 by IsCompany.
    /// </summary>
    public UILabel[] label = new UILabel[4];
    public UISprite sprite;
    public UISprite huodng;
	void Start () {
        DontDestroyOnLoad(gameObject);
        Invoke("test",0.3f);
	}
    public void IsType(string str) {
        Player.GetInstance().sdk_type = str;
        // Only "1" to "11" change the sprite; other values are stored but leave it as it is, and
        // so does every value once test() has let the sprite go outside StartUI.
        if (sprite == null) return;
        if(str == "1") {
            sprite.spriteName = "1";
        }
        else if(str == "2") {
            sprite.spriteName = "2";
        }
        else if(str == "3") {
            sprite.spriteName = "3";
        }
        else if(str == "4") {
            sprite.spriteName = "4";
        }
        else if(str == "5") {
            sprite.spriteName = "5";
        }
        else if(str == "6") {
            sprite.spriteName = "6";
        }
        else if(str == "7") {
            sprite.spriteName = "7";
        }
        else if(str == "8") {
           sprite.spriteName = "8";
        }
        else if(str == "9") {
            sprite.spriteName = "9";
        }
        else if(str == "10") {
            sprite.spriteName = "10";
        }
        else if(str == "11") {
            sprite.spriteName = "11";
        }
    }
    public void IsName(string str) {
        Player.GetInstance().sdk_name = str;
        SetText(0, str);
    }
    public void IsNumber(string str) {
        Player.GetInstance().sdk_number = str;
        SetText(1, str);
    }
    public void IsBanBen(string str) {
        Player.GetInstance().sdk_banben = str;
        SetText(2, str);
    }
    public void IsCompany(string str) {
        Player.GetInstance().sdk_Company = str;
        SetText(3, str);
    }

    void SetText(int num,string str)
    {
        // Outside StartUI the value is kept only on Player and no label is touched.
        if (Application.loadedLevelName == "StartUI")
        {
            label[num].text = str;
        }
    }

    public void IsDH(string str) {
        Player player = Player.GetInstance();
    }

    public void UpDataSprite()
    {
        Player player = Player.GetInstance();
        // Any value other than "true", null included, hides huodng by zero scale, and a missing
        // huodng is skipped.
        if (player.sdk_isdonghua == "true")
        {
            if(huodng != null)huodng.transform.localScale = new Vector3(1,1,1);
        }
        else
        {
            if(huodng != null)huodng.transform.localScale = new Vector3(0,0,0);
        }
    }
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
                // The using blocks release the JNI references straight after the exitGame call.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        jo.Call("exitGame");
                    }
                }
        }
	}
    void test() {
        // Unity's == reports a destroyed object as null, so this branch clears the references so
        // later plain checks see a true null, and the polling ends.
        if(sprite == null)
        {
            sprite = null;
            huodng = null;
        }
        else
        {
            Invoke("test", 0.5f);
        }
    }
}
