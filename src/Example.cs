/*
 * Starts an analytics session with a key and channel and turns on its logging, then draws two
 * buttons that report the start and finish of one level.
 */
using UnityEngine;

public class Example : MonoBehaviour
{
	void Start ()
	{
		Umeng.Analytics.StartWithAppKeyAndChannelId("app key", "App Store");
		Umeng.Analytics.SetLogEnabled(true);
	}
	
	void OnGUI() 
	{
		// GUI.Button returns true only in the frame of a click, so each click sends one event.
		if ( GUI.Button( new Rect( 150, 100, 500, 100), "StartLevel" ) )
		{
			Umeng.GA.StartLevel("your level name");
		}

		if ( GUI.Button( new Rect( 150, 300, 500, 100), "FinishLevel" ) )
		{
			Umeng.GA.FinishLevel("your level name");
		}
	}
}
