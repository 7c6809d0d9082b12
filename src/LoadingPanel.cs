/*
 * Shows a loading panel with a random icon and moves an NGUI slider while a scene loads
 * asynchronously. Startloading activates the panel and starts LoadScene, which waits for the end
 * of the frame and then begins loading with activation held back. Update moves the slider toward
 * progresstemp. Only after the load reports 0.9 and the slider has reached 0.9 does it allow
 * activation and raise the target to 0.98.
 */
using UnityEngine;
using System.Collections; 

public class LoadingPanel : MonoBehaviour
{
    public UISlider loadingsilder;
      
    private AsyncOperation asyoperation;
    private string scenename;
    private float progress;
    private float progresstemp;

    private string[] psritenames;

    public UISprite ico;

    public void Startloading(string _scenename)
    {
        if (psritenames == null)
        {
            spritenamesinit();
        }
        // Random.Range with int arguments excludes the maximum, so the index is 0 to 5.
        ico.spriteName = psritenames[Random.Range(0, psritenames.Length)];        
        scenename = _scenename;
        NGUITools.SetActive(gameObject, true);
        StartCoroutine(LoadScene());        
        // Setting this after StartCoroutine is enough, because the coroutine stops at its first
        // yield before asyoperation exists.
        progresstemp = 0.9f;
        TimeHelper.GetInstance.ClearAll();
    }


    private void Update()
    {
        // The load is only asked for at the end of the frame that started it.
        if (asyoperation == null)
            return;
        progress = asyoperation.progress;
        // Unity's async load stops at 0.9 while activation is held, so 0.9 means the scene is
        // loaded. The 0.98 check keeps this block from running again once activation is allowed.
        if (progress >= 0.9f && progresstemp != 0.98f)
        {
            if (loadingsilder.value >= progresstemp)
            {
                progresstemp = 0.98f;
                asyoperation.allowSceneActivation = true;
            }
            else
            {
                asyoperation.allowSceneActivation = false;
            }
        }
         
        if (progresstemp > loadingsilder.value)
        {
            // The slider moves 0.01 per frame, so going from 0 to 0.9 takes 90 frames even if the
            // load finishes sooner.
            loadingsilder.value += 0.01f;
        }
    }

    IEnumerator LoadScene()
    {
        yield return new WaitForEndOfFrame();
        asyoperation = Application.LoadLevelAsync(scenename);
        asyoperation.allowSceneActivation = false;
        yield return asyoperation;

    }


    void spritenamesinit()
    {
        psritenames = new string[6];
        psritenames[0] = "duquzhong_1";
        psritenames[1] = "duquzhong_2";
        psritenames[2] = "duquzhong_3";
        psritenames[3] = "duquzhong_4";
        psritenames[4] = "duquzhong_5";
        psritenames[5] = "duquzhong_6";
    }
}
