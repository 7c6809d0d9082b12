/*
 * Starts Umeng analytics behind the Player.Isstart flag, so only a Start that finds the flag clear
 * does the work. It reads the channel id from the current Android activity's getChannelId and
 * calls the activity's IsMain. It then starts Umeng with the app key and that channel and turns on
 * its logging.
 */
using UnityEngine;

public class StartUmeng : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (!Player.GetInstance().Isstart)
        {
            // The flag is set before the Android calls, so even if one of them throws, later
            // instances will not try again.
            Player.GetInstance().Isstart = true;
            string channelId = string.Empty;
            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    channelId = jo.Call<string>("getChannelId");
                }
            }

            using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = pluginClass.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("IsMain");
                }
            }
            Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", channelId);
            Umeng.Analytics.SetLogEnabled(true);
        }
    }
	
	
}
