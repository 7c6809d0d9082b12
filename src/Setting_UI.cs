/*
 * Shows and hides a settings panel that pauses the game, toggles audio and exits. SetPanelShow
 * freezes time, syncs the audio buttons with the saved music setting and plays the scale tween
 * forward. SettingClose plays the tween back, and when it finishes TSHide hides the panel and
 * restores time.
 */
using UnityEngine;

public class Setting_UI : MonoBehaviour {

    public TweenScale ts;

    [SerializeField]
    private GameObject Btn_audioclose;
    [SerializeField]
    private GameObject btn_audioopne;


    public LoadingPanel loadingpanel;

    public void SetPanelShow()
    {
        Time.timeScale = 0;
        init();
        // Clearing the callbacks stops a TSHide left by an earlier close from hiding the panel as
        // soon as it opens.
        ts.onFinished.Clear();
        ts.Play(true);
    }



    public void SettingClose()
    {
        Player.GetInstance().AudioPlay("dianjianniu");
        ts.Play(false);
        ts.SetOnFinished(() => { TSHide(); });
    }

    public void exit()
    {
        // Calls exitGame on the current Android activity through JNI, so this works only in an
        // Android build.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("exitGame");
            }
        }
    }

    public void exit_mainui() {
        loadingpanel.Startloading("MainUI");
    }

    public void AudioOpen()
    {
        // Btn_audioclose is the button shown while audio is on, so turning audio on swaps to it.
        Player.GetInstance().AudioSet(true);
        NGUITools.SetActive(Btn_audioclose, true);
        NGUITools.SetActive(btn_audioopne, false);

    }

    public void AudioClose()
    {
        Player.GetInstance().AudioSet(false);
        NGUITools.SetActive(Btn_audioclose, false);
        NGUITools.SetActive(btn_audioopne, true);
    }

    private void init()
    {
        if (Player.GetInstance().Musichave == true)
        {
            NGUITools.SetActive(Btn_audioclose, true);
            NGUITools.SetActive(btn_audioopne, false);
        }
        else
        {
            NGUITools.SetActive(Btn_audioclose, false);
            NGUITools.SetActive(btn_audioopne, true);
        }
    }

    public void TSHide()
    {
        NGUITools.SetActive(this.gameObject, false);
        Time.timeScale = 1;
    }
}
