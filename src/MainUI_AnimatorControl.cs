using UnityEngine;

/// <summary>
/// A 3D model of the main menu, named by its id: Show and Hide turn it on and off, ShadowShow and
/// ShadowHide the shadow under it (the suits panel shows it under the hero on display).
/// </summary>
public class MainUI_AnimatorControl : MonoBehaviour {
    public GameObject shadow;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void ShadowShow()
    {
        if (shadow != null)
        {
            shadow.SetActive(true);
        }
    }

    public void ShadowHide()
    {
        if (shadow != null)
        {
            shadow.SetActive(false);
        }
    }
}
