/*
 * Plays two texture flipbooks for the gift-pack animation, one frame every replacetime seconds.
 * The second starts once the first has shown SecondPlayFrame frames (17 by default), and then both
 * advance together. After the first ends, the second continues alone. When the second ends,
 * Btn_get appears.
 */
using UnityEngine;

public class GreenHandlibao : MonoBehaviour {
	public Texture[] libao1;
	public Texture[] libao2;
	public UITexture textture1;
	public UITexture textture2;
	public GameObject Btn_get;
	public float replacetime;
	private float timetemp;
	private int frame1;
	private int frame2;
	private bool scenodstart;
	private bool fristStart;
	public int SecondPlayFrame=17;
	void Start()
	{
		timetemp=replacetime;
		fristStart=true;
	}
	void Update()
	{
		if(fristStart)
		{
			timetemp-=Time.deltaTime;
			if(timetemp<=0)
			{
				textture1.mainTexture=libao1[frame1];
				frame1++;
				 if(scenodstart)
				 {
					textture2.mainTexture=libao2[frame2];
					frame2++;
				 }
				else
				 if(frame1>=SecondPlayFrame)
				 {
					NGUITools.SetActive(textture2.gameObject,true);
					scenodstart=true;
				 }
				
				if(frame1>=libao1.Length)
				{
					fristStart=false;
				}
				timetemp=replacetime;
			}
		}
		else if(scenodstart)
		{
			timetemp-=Time.deltaTime;
			if(timetemp<0f)
			{
				textture2.mainTexture=libao2[frame2];
				frame2++;
				if(frame2>=libao2.Length)
				{
					scenodstart=false;
					Show();
				}
				
				timetemp=replacetime;
			}
		}
	}
	void Show()
	{
		Btn_get.SetActive(true);
	}
}
