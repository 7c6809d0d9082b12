/*
 * Drives one scale tween. Start grows it from zero to full size in 0.15 s with the chosen easing,
 * Close shrinks it back to zero in 0.05 s, and pressing A replays the opening.
 */
using UnityEngine;

public class metodtest : MonoBehaviour
{
	public TweenScale TS;
	public UITweener.Method method;
	public void Close()
	{
		TS.method = UITweener.Method.EaseIn;
		TS.from = Vector3.one;
		TS.to = Vector3.zero;
		TS.duration = 0.05f;
		TS.delay = 0;
		// Resetting first makes each play begin from the "from" value, not from where the previous
		// run stopped.
		TS.ResetToBeginning();
		TS.Play(true);
	}

    void Start()
    {
		TS.method = method;
		TS.from = Vector3.zero;
		TS.to = Vector3.one;
		TS.duration = 0.15f;
		TS.delay = 0;
		TS.ResetToBeginning();
		TS.Play(true);
    }
    void Update()
    {
	    if (Input.GetKeyDown(KeyCode.A))
	    {
		    Start();
	    }
    }
}
