/*
 * Flipbook for an NGUI UITexture: every replacetime seconds of RealTime it advances Curindex and
 * shows that frame, wrapping when isloop is set. Play restarts the countdown from index 0.
 */
using UnityEngine;

public class UIEffectLoop : MonoBehaviour {

    public Texture[] UIeffects;
    private int Curindex;
    public float replacetime = 0.5f;
    public bool isloop = true;
    private float timetemp;
    private UITexture maintexture;
	void Start () {
        timetemp = replacetime;
        maintexture = GetComponent<UITexture>();
        Curindex = 0;
	}
	
	void Update () {
        timetemp -= RealTime.deltaTime;
        if (timetemp <= 0)
        {
            Curindex++;
            timetemp = replacetime;
            if (UIeffects.Length <= 0)
            {
                return;
            }
            // With three frames and isloop, the frames shown run 1, 2, 0, 1. Without isloop it
            // holds frame 2 and parks the timer at 10000 s until Play.
            if (Curindex >= UIeffects.Length && isloop)
            {
                Curindex = 0;
            }else if (!isloop && Curindex >= UIeffects.Length)
            {
                timetemp = 10000f;
                return;
            }
            maintexture.mainTexture = UIeffects[Curindex];
        }
	}
    public void Play()
    {
        timetemp = replacetime;
        Curindex = 0;
    }
}
