/*
 * Shows a panel that fades in either the TAS_gold or the TAS_Zuanshi group, chosen by a type
 * string, and records the panel's name in biaoti.curpanelname while it is active; Hidepanel hides
 * both groups and sets the name back to "Panel_Menu".
 */
using UnityEngine;

public class chongzhipanel : MonoBehaviour {
    public TweenAlpha[] TAS_gold;
    public TweenAlpha[] TAS_Zuanshi;
    public MainUI_biaotiBtnClick biaoti;

    void OnEnable()
    {
        biaoti.curpanelname = "chongzhipanel";
    }
    public void init(string type)
    {
        this.gameObject.SetActive(true);
        // Any type other than "gold" or "zuanshi" activates the panel with neither group shown.
        if(type == "gold")
        {
            for(int i=0;i<TAS_gold.Length;i++)
            {
                TAS_gold[i].ResetToBeginning();
                TAS_gold[i].Play(true);
                NGUITools.SetActive(TAS_gold[i].gameObject,true);
            }
        }
        else if(type == "zuanshi")
        {
            for(int j=0;j<TAS_Zuanshi.Length;j++)
            {
                TAS_Zuanshi[j].ResetToBeginning();
                TAS_Zuanshi[j].Play(true);
                NGUITools.SetActive(TAS_Zuanshi[j].gameObject,true);
            }
        }
    }

    public void Hidepanel()
    {
        this.gameObject.SetActive(false);
        for(int i=0;i<TAS_Zuanshi.Length;i++)
        {
            NGUITools.SetActive(TAS_Zuanshi[i].gameObject,false);
        }
        for(int j=0;j<TAS_gold.Length;j++)
        {
            NGUITools.SetActive(TAS_gold[j].gameObject,false);
        }
        biaoti.curpanelname = "Panel_Menu";
    }


}
