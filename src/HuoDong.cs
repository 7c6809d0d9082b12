/*
 * Calls the OpenActivity method on Unity's current Android activity when SetHD runs.
 */
using UnityEngine;

public class HuoDong : MonoBehaviour {

    public void SetHD()
    {
        using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = pluginClass.GetStatic <AndroidJavaObject>("currentActivity"))
            {
                jo.Call("OpenActivity");
            }
        }
    }
}
