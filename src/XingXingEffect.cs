/*
 * Pops a star with NGUI TweenScale. EffectStart grows it from zero to 1.5 over 0.25 s after a 2 s
 * delay, plus an optional extra time. EffectEnd is invoked when the grow ends, at 2.25 s plus that
 * time. It plays a sound and settles the scale from 1.5 to 1 over 0.25 s.
 */
using UnityEngine;    
public class XingXingEffect : MonoBehaviour {
    private TweenScale TS;
	public void EffectStart()
    {
        if (TS==null)
        {
            TS=GetComponent<TweenScale>();
        }
        TS.from=Vector3.zero;
        TS.to=new Vector3(1.5f,1.5f,1.5f);
        TS.duration=0.25f;
        TS.delay=2f;
        // Zero scale keeps the star hidden during the delay.
        TS.gameObject.transform.localScale=Vector3.zero;
        TS.ResetToBeginning();
        TS.Play();
        Invoke("EffectEnd",2.25f);
        
    }
    
    public void EffectStart(float time)
    {
        if (TS==null)
        {
            TS=GetComponent<TweenScale>();
        }
        TS.from=Vector3.zero;
        TS.to=new Vector3(1.5f,1.5f,1.5f);
        TS.duration=0.25f;
        TS.delay=2f+time;
        TS.gameObject.transform.localScale=Vector3.zero;
        TS.ResetToBeginning();
        TS.Play();
        Invoke("EffectEnd",2.25f+time);
    }
    void EffectEnd()
    {
        Player.GetInstance().shengjiaudioplay("chiwupin");
        // Starting from the previous target makes the settle begin at 1.5.
        TS.from=TS.to;
        TS.to=Vector3.one;
        TS.duration=0.25f;
        TS.delay=0f;
        TS.ResetToBeginning();
        TS.Play();
    }
}
