/*
 * On Start, picks a background track name and volume from the sceneaudiotype chosen in the
 * inspector and passes both to Player.AudioPlayBgm and Player.Bgmvolume.
 */
using UnityEngine;


/// <summary>
/// 脚本用处：场景切换后的背景音乐初始化
/// 绑定游戏对象：场景内任意一个对象均可
/// </summary>
public class BGMinit : MonoBehaviour {
    public enum SceneAudioType
    { 
       Main,
       Scene01,
       Scene02,
       Scene03,
       Scene04,
    }

    public SceneAudioType sceneaudiotype;
	// Use this for initialization
	void Start () {
        switch (sceneaudiotype)
        {
            // The main scene is played 0.1 seconds late through Invoke, while the four level
            // scenes start at once at volume 0.4.
            case SceneAudioType.Main:
                Invoke("mainScenePlay", 0.1f); 
                break;
            case SceneAudioType.Scene01:
                Player.GetInstance().AudioPlayBgm("changjing1");
                 Player.GetInstance().Bgmvolume(0.4f); 
                break;
            case SceneAudioType.Scene02:
                Player.GetInstance().AudioPlayBgm("changjing2");
                Player.GetInstance().Bgmvolume(0.4f); 
                break;
            case SceneAudioType.Scene03:
                Player.GetInstance().AudioPlayBgm("changjing3");
                Player.GetInstance().Bgmvolume(0.4f);   
                break;
            case SceneAudioType.Scene04:
                Player.GetInstance().AudioPlayBgm("changjing4");
                Player.GetInstance().Bgmvolume(0.4f);
                break;
        }
	}

    /// <summary>
    /// Reached only through the delayed Invoke; it plays the main-scene track at the lower volume
    /// of 0.3.
    /// </summary>
    private void mainScenePlay()
    {
        Player.GetInstance().AudioPlayBgm("jiemianbeijing");
        Player.GetInstance().Bgmvolume(0.3f); 
    }
}
