/*
 * Handles the start-screen buttons. StartGame plays a click and counts a login, then either shows
 * a gift panel first or loads straight away. Loading picks the next scene by whether the player
 * has done the new-player level.
 */
using UnityEngine;

public class StartUI_BtnClick : MonoBehaviour {
    [SerializeField]
    StartUI_Info infopanel;
    [SerializeField]
    LoadingPanel loadingpanel;
    Player player;
    void Start ()
    {
        player = Player.GetInstance();
    }
    void Init()
    {
        Player.GetInstance().GameLoginCoutAdd();
    }
    public void StartGame()
    {
        Player.GetInstance().AudioPlay("dianjianniu");
        Init();
        // The flag is compared as text, so only the exact string "true" shows panel 14. In that
        // case Loading is added to LiBaoCenter's voiddel instead of running now.
        if (player.sdk_drop_C == "true")//弹出礼包
        {      
            LiBaoCenter.Getinstance.ShowLiBao(14);
            LiBaoCenter.Getinstance.voiddel += Loading;
        }
        else
            Loading();
    }
    public void Info()
    {
        Player.GetInstance().AudioPlay("dianjianniu");
        infopanel.Show();
    }
    void Loading()
    {
        if (!player.IsGreenHandTishi)//未玩过新手
        {
            // Calls startlevel with "35" on the current Android activity through the UnityPlayer
            // class, then loads GreenhandScene.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("startlevel", new object[] { "35" });
                }
            }
            loadingpanel.Startloading("GreenhandScene");
        }
        else
            loadingpanel.Startloading("MainUI"); 
    }
}
