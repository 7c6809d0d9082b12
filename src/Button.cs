/*
 * Reads purchase and display strings from the Player singleton and restyles the assigned UI to
 * match. It picks one sprite name for every libao button, shows or hides each buttomSprite object,
 * and applies sdk_ZiFeiScale as alpha to zifei labels or sprites and to close sprites. When
 * sdk_isshow is not "true", it collapses the zifei objects to zero scale instead.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public UIButton[] libao;
    public GameObject[] zifei;
    public GameObject[] buttomSprite;
    public GameObject[] close;
	// Use this for initialization
	void Start () {

	    // In StartUI the repeat never stops while this object lives, so every half second the same
	    // elements are rewritten; other scenes apply the values once.
	    if(Application.loadedLevelName.Equals("StartUI"))InvokeRepeating("test",0.5f,0.5f);
        else test();
	}
    void test() {
        string str = string.Empty;
        bool fal = false;
        string strlibao = Player.GetInstance().sdk_isbuy;
        // "1" and any unmatched value, including null, enable buttomSprite only on "true", while
        // "2" needs "true2".
        if (strlibao == "1")
        {
            str = "tanchuan_goumai";
            if (Player.GetInstance().sak_isButtonSprite == "true")
            {
                fal = true;
            }
        }
        else if (strlibao == "2")
        {
            str = "lijilingqu11";
            if (Player.GetInstance().sak_isButtonSprite == "true2")
            {
                fal = true;
            }
        }
        else
        {
            str = "lijiqianggou2";
            if (Player.GetInstance().sak_isButtonSprite == "true")
            {
                fal = true;
            }
        }
        if (Player.GetInstance().sak_isButtonSprite == "false")
        {
            fal = false;
        }
        for (int e = 0; e < libao.Length; e++) {
            libao[e].normalSprite = str;
        }

        for (int i = 0; i < buttomSprite.Length; i++) {
            buttomSprite[i].SetActive(fal);
        }

        string str1 = Player.GetInstance().sdk_isshow;
        // The same value drives the close sprites below, whatever sdk_isshow says.
        float f = Player.GetInstance().sdk_ZiFeiScale;
        for (int g = 0; g < zifei.Length; g++ )
        {
            if(str1 == "true") {
                // A UILabel wins over a UISprite, and objects with neither are left untouched.
                if(zifei[g].GetComponent<UILabel>() == null)
                {
                    if(zifei[g].GetComponent<UISprite>() != null)zifei[g].GetComponent<UISprite>().alpha = f;
                }
                else
                {
                    zifei[g].GetComponent<UILabel>().alpha = f;
                }
            }
            else
            {
                // This class never restores the scale, so a later repeat with "true" only changes
                // alpha on an object that stays collapsed.
                zifei[g].transform.localScale = new Vector3(0,0,0);
            }
        }

        for (int a = 0; a < close.Length; a++) {
            if(close[a].gameObject.GetComponent<UISprite>() == null) {
                continue;
            }
            close[a].gameObject.GetComponent<UISprite>().alpha = f;
        }
    }
}
