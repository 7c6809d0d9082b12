using UnityEngine;

public class UmengManager : MonoBehaviour
{
	private bool isPause = false;

	void Start ()
	{
		// This object is kept across scene loads, so session tracking is not restarted for each
		// scene.
		DontDestroyOnLoad(transform.gameObject);
		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Unity passes whether the app is pausing: true going to the background, false coming
		// back and once at start-up.
		isPause = pauseStatus;
		if(isPause)
		{
			Umeng.Analytics.onPause();
		}
		else
		{
			Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
		}
	}

	void OnApplicationQuit() 
	{
		Umeng.Analytics.onKillProcess();
	}
}
