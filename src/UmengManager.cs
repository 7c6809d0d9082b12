using UnityEngine;

public class UmengManager : MonoBehaviour
{
	private bool isPause = true;

	void Start ()
	{
		// This object is kept across scene loads, so session tracking is not restarted for each
		// scene.
		DontDestroyOnLoad(transform.gameObject);
		Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
	}

	void OnApplicationPause()
	{
		// The flag flips on every call and assumes pause and resume alternate. The first call
		// reports a pause.
		if(isPause)
		{
			Umeng.Analytics.onPause();
		}
		else
		{
			Umeng.Analytics.onResume(Umeng.Analytics.AppKey, Umeng.Analytics.ChannelId);
		}
		
		isPause = !isPause;
	}

	void OnApplicationQuit() 
	{
		Umeng.Analytics.onKillProcess();
	}
}
