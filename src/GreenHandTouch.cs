/*
 * Blinks a sprite between two frames every WaitTime seconds. With IgnoreTimeScale it counts NGUI
 * RealTime, so it keeps blinking while time is scaled to zero.
 */
using UnityEngine;

public class GreenHandTouch : MonoBehaviour {
	private bool isfrist;
	public float WaitTime;
	private float tiemtemp;
	public UISprite sprite;
	public bool IgnoreTimeScale;
	void Update()
	{
		if(!IgnoreTimeScale)
		{
			tiemtemp-=Time.deltaTime;
		}
		else
		{
			tiemtemp-=RealTime.deltaTime;
		}
		// The timer starts at 0, so the first frame is set on the first Update.
		if(tiemtemp<=0)
		{
			if(isfrist)
			{
				sprite.spriteName="huanyinglaidao_a1";
			}
			else
			{
				sprite.spriteName="huanyinglaidao_a2";
			}
			isfrist=!isfrist;
			tiemtemp=WaitTime;
		}
	}
}
