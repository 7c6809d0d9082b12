/*
 * Shows btn when Player.sdk_showKefu is set and hides it otherwise, each time the object is
 * enabled and whenever GetKey.showKefu calls Init.
 */
using UnityEngine;

public class TousuShow : MonoBehaviour {
    public GameObject btn;

    private void OnEnable()
    {
        Init();
    }

    public void Init()
    {
        if (Player.GetInstance().sdk_showKefu)
        {
            NGUITools.SetActive(btn, true);
        }
        else
        {
            NGUITools.SetActive(btn, false);
        }
    }
}
