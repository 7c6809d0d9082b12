/*
 * Switches the view between a menu panel and a storage panel ("CanKu") by playing position,
 * rotation and alpha tweens, then activating the target panel once the position tween finishes.
 * StartSwitch registers that completion callback, fades out the current panel and hides any shown
 * model and the TaoZuan panel. SwitchFinifh then activates and fades in the target. Callers can
 * set del1 and del before a switch to replace the default sort and click setup. ShowModel and
 * HideModel keep the current model per panel so the next switch or selection can hide it.
 */
using UnityEngine;
public class MainUI_SwitchPanel : MonoBehaviour
{
    [SerializeField]
    private TweenPosition TP;
    [SerializeField]
    private TweenRotation TR;

    [SerializeField]
    private MainUI_AnimatorControl[] models_canku;

    private MainUI_AnimatorControl modeltemp_menu;
    private MainUI_AnimatorControl modeltemp_canku;
    [SerializeField]
    GameObject menupanel;
    [SerializeField]
    GameObject cankupanel;
    [SerializeField]
    private TweenAlpha TA_MP;
    [SerializeField]
    private TweenAlpha TA_CP;
    public TaoZuanPanel taozuanpanel;
    /// <summary>
    /// Resets time scale to 1 and targets 60 frames per second. The one-off unused-asset unload is
    /// scheduled by method name one second later, so renaming test stops it.
    /// </summary>
    private void Awake() { Time.timeScale = 1; Application.targetFrameRate = 60; Invoke("test", 1); }
    private void test()
    {
        Resources.UnloadUnusedAssets();
    }
    public void StartSwitch(string type)
    {
        // Clearing first drops callbacks from earlier switches, so only the latest requested type
        // gets finished.
        TP.onFinished.Clear();
        TP.SetOnFinished(()=> { SwitchFinifh(type); });
        if (type == "CanKuPanel")
        {
            // Forward play moves toward the storage layout; the MenuPanel branch plays the same
            // tweens in reverse.
            TP.Play(true);
            TA_MP.ResetToBeginning();
            TA_MP.Play(false);
            TR.Play(true);
            if (modeltemp_menu != null)
            {
                LogWrite.Log("modeltemp_menu");
                modeltemp_menu.Hide();
            }
            taozuanpanel.Hide();
        }
        else if (type == "MenuPanel")
        {
            TP.Play(false);
            TR.Play(false);
            TA_CP.ResetToBeginning();
            TA_CP.Play(false);
            if (modeltemp_canku != null)
            {
                modeltemp_canku.Hide();
            }
            taozuanpanel.Hide();
        }
    }
    void SwitchFinifh(string type)
    {
        
        if (type == "CanKuPanel")
        {
            NGUITools.SetActive(cankupanel, true);
            TA_CP.Play(true);
            // A set del1 replaces the default sort initialisation and receives true.
            if (del1 != null)
            {
                del1(true);
            }
            else
            {
                cankupanel.GetComponent<MainUI_CanKu>().ChaorenSortInit(true);
            }
            if (del != null)
            {
                del();
            }
            else
            {
                cankupanel.GetComponent<MainUI_CanKuBtnClick>().chaorenbtnclick();
                cankupanel.GetComponent<MainUI_CanKuBtnClick>().ItemClick1();
            }
            // Resetting both delegates makes overrides one-shot; the next switch uses the defaults
            // unless they are set again.
            del1 = null;
            del = null;
        }
        else if (type == "MenuPanel")
        {
            NGUITools.SetActive(menupanel, true);
            TA_MP.Play(true);
        }
    }

    public delegate void voiddelegate();

    public voiddelegate del;
    public delegate void CanKuItemSort(bool flag);
    public CanKuItemSort del1;
    public void ShowModel(int id,string curpanel)
    {
        if (curpanel == "Menu")
        {
            
        }
        else if (curpanel == "Canku")
        {
            if (modeltemp_canku != null)
            {
                modeltemp_canku.Hide();
            }
            // Looks the model up by its GameObject name, e.g. id 3 finds the entry named "3".
            modeltemp_canku = GetModel(curpanel, id.ToString());
            // Ids of 5 or less are shrunk to a tenth of unit scale.
            if (id <= 5 && modeltemp_canku != null)
            {
                modeltemp_canku.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }
            if (modeltemp_canku == null) { Debug.Log("对象为空"); }
            else
            {
                modeltemp_canku.Show();
            }
           
        }
    }
    public void HideModel(int id, string curpanel)
    {
        if (curpanel == "Menu")
        {
            if (modeltemp_menu != null)
            {
                modeltemp_menu.Hide();
            }
            // For "Menu" the lookup returns null, so modeltemp_menu ends up null here.
            modeltemp_menu = GetModel(curpanel, id.ToString());
            if (modeltemp_menu != null)
            {
                modeltemp_menu.gameObject.SetActive(false);
            }
        }
         
    }
    /// <summary>
    /// Scans models_canku in order and returns the first name match; any other panel or no match
    /// gives null.
    /// </summary>
    MainUI_AnimatorControl GetModel(string curpanel, string id)
    {
        if (curpanel == "Menu")
        {
            return null;
        }
        else if (curpanel == "Canku"){
            for (int i = 0; i < models_canku.Length; i++)
            {
                if (models_canku[i].name == id)
                {
                    return models_canku[i];
                }
            }
            return null;
        }
        return null;
    }
    /// <summary>
    /// Returns null for every id.
    /// </summary>
    public GameObject GetModel(string id)
    {
        return null;
    }
}
