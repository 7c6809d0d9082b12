/*
 * Plays the fight-start countdown on a fixed Invoke schedule from Start. At 2 seconds the first
 * image pops from 1.2 to 1 in 0.15 seconds. The second scale tween starts at 2.3 seconds and is
 * reset to the same pop at 2.45 seconds. Both alpha tweens play at 3.75 seconds.
 */
using UnityEngine;

/// <summary>
/// 战斗开始动画效果，控制fightstart下的数字图，和 动画效果的启动
/// </summary>

public class TweenScale_FinghtStart : MonoBehaviour {

	public TweenScale TSS1;
	public TweenScale TSS2;
	public TweenAlpha TAS1;
	public TweenAlpha TAS2;



	void Start () {//显示动画跟 2，1，图
		Invoke("Play1",2);
		Invoke("Play2",2.30f);
		Invoke("Play3",2.45f);
		Invoke("Play4",3.75f);
	}

	void Play1(){
		TSS1.from = new Vector3(1.2f,1.2f,1.2f);
		TSS1.to = Vector3.one;
		TSS1.duration  =0.15f;
		TSS1.ResetToBeginning();
		TSS1.Play(true);
	}
	void Play2(){
		TSS2.Play(true);
	}
	void Play3(){
		TSS2.from = new Vector3(1.2f,1.2f,1.2f);
		TSS2.to = Vector3.one;
		TSS2.duration  =0.15f;
		TSS2.ResetToBeginning();
		TSS2.Play(true);
	}
	void Play4(){
		TAS1.Play(true);
		TAS2.Play(true);
	}
}
