/*
 * Plays every sound through one persistent component that holds five AudioSources and a shared
 * clip array. Each named play method looks a clip up by name in audios, puts it on its own source
 * and plays it, but only while Player's Musichave is set. The other methods stop, resume, clear
 * looping on, or set the volume of the sources directly. The countdown source is switched on and
 * off together with its GameObject.
 */
using UnityEngine;

//********************************
//脚本用处：音效播放管理器
//绑定游戏对象：Audio
//*********************************

public class AudioMange : MonoBehaviour {

    /// <summary>
    /// AudioSource组件用于挂载声音
    /// </summary>
    public AudioSource audiosouce;

    /// <summary>
    /// 音效音频数组，可用于存储所有音效音频
    /// </summary>
    public AudioClip[] audios;

    /// <summary>
    /// BGM用背景音乐，适用于切换场景的时候更换背景音乐。可循环播放。
    /// </summary>
    public AudioSource BGMAudiosouce;

    /// <summary>
    /// 倒计时音效
    /// </summary>
    public AudioSource notimesouce;

    /// <summary>
    /// 主角音效（切换武器，替换弹夹，换脚戴）
    /// </summary>
    public AudioSource Playersouce;

    public AudioSource shengjisouces;


	void Start () {
        // The object survives scene loads, so every source keeps its clip and the BGM volume when
        // the scene changes.
        DontDestroyOnLoad(gameObject);
	}

    /// <summary>
    /// 播放音效，音效名为unity中音效的命名
    /// </summary>
    /// <param name="name"></param>
    public void Play(string name)
    {
        if (Player.GetInstance().Musichave)
        {
            // The search does not stop at the first match: if two clips share a name, each is
            // started in turn and the last one is left playing. A name with no match leaves the
            // source as it was.
            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].name == name)
                {
                    audiosouce.clip = audios[i];
                    audiosouce.Play();
                }
            }
        }
        
    }
    public void AudioPlayLoopStop()
    {
        audiosouce.loop = false;
    }

    /// <summary>
    /// 播放音效，播放AudioSource上存在的音效
    /// </summary>
    public void Play()
    {
        // Restarts whatever clip each of the two sources already holds; a source whose clip is
        // null is skipped.
        if (audiosouce.clip!=null)
        {
            audiosouce.Play();
        }
        if (BGMAudiosouce.clip!=null)
        {
            BGMAudiosouce.Play();
        }
        
    }

   

    /// <summary>
    /// 停止所有的音效播放
    /// </summary>
    public void Stop()
    {
        // Stops all five sources, including the countdown and upgrade ones that Play() never
        // restarts.
        audiosouce.Stop();
        BGMAudiosouce.Stop();
        notimesouce.Stop();
        Playersouce.Stop();
        shengjisouces.Stop();
    }

    /// <summary>
    /// 播放背景音乐--响亮、雄壮. 播放背景的BGM
    /// </summary>
    /// <param name="BGMname"></param>
    public void BGMPlay(string BGMname)
    {
        if (Player.GetInstance().Musichave)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].name == BGMname)
                {
                    BGMAudiosouce.clip = audios[i];
                    BGMAudiosouce.Play();
                }
            }
        }

    }
    /// <summary>
    /// 背景音乐的音量设置
    /// </summary>
    /// <param name="volume"></param>
    public void Bgmvolume(float volume)
    {
        BGMAudiosouce.volume = volume;
    }

    /// <summary>
    /// 开启倒计时音效与背景震动
    /// </summary>
    public void NotimePlayer()
    {
        // The active check means a repeat call does not restart the countdown from the beginning;
        // it plays only when its object was off.
        if (!notimesouce.gameObject.activeInHierarchy)
        {
            notimesouce.gameObject.SetActive(true);
            notimesouce.Play();
        }
    }
    /// <summary>
    /// 关闭倒计时音效与背景震动
    /// </summary>
    public void NoTimeStop()
    {
        // Stops the sound before deactivating, as the mirror of NotimePlayer; calling it while the
        // object is already off does nothing.
        if (notimesouce.gameObject.activeInHierarchy)
        {
            notimesouce.Stop();
            notimesouce.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 主角音效(切换武器，替换弹夹，换脚带)
    /// </summary>
    /// <param name="name"></param>
    public void PlayerPlay(string name)
    {
        if (Player.GetInstance().Musichave)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].name == name)
                {
                    Playersouce.clip = audios[i];
                    Playersouce.Play();
                }
            }
        }
    }
    /// <summary>
    /// 升级图标出来的音效
    /// </summary>
    /// <param name="name"></param>
    public void shengjiplay(string name)
    {
        if (Player.GetInstance().Musichave)
        {
            for (int i = 0; i < audios.Length; i++)
            {
                if (audios[i].name == name)
                {
                    shengjisouces.clip = audios[i];
                    shengjisouces.Play();
                }
            }
        }
    }
}
