/*
 * Blinks every renderer under this object. StartFilcker starts a self-rescheduling Invoke chain
 * that toggles them every FlickerTimeSpance seconds, and StopFilcker cancels the chain and turns
 * them all back on.
 */
using UnityEngine;

public class Flicker : MonoBehaviour {
    Renderer[] renders;
    private bool Isflicker;
    private float FlickerTimeSpance=0.1f;
    private bool IsFrist = true;
    private bool IsShow;
	void Start () {
        renders = GetComponentsInChildren<Renderer>();
	}
    /// <summary>
    /// 开始闪烁
    /// </summary>
    public void StartFilcker()
    {
        // IsFrist stops a second Invoke chain from starting alongside the first, which would
        // double the toggle rate.
        if (IsFrist)
        {
            Isflicker = true;
            IsFrist = false;
            Invoke("FlickerShow", FlickerTimeSpance);
        }
    }
    /// <summary>
    /// 结束闪烁
    /// </summary>
    public void StopFilcker()
    {
        IsFrist = true;
        CancelInvoke("FlickerShow");
        FlickerHide();
    }
    void FlickerHide()
    {
        Isflicker = false;
        for (int i = 0; i < renders.Length; i++)
        {
            renders[i].enabled = true;
        }
        IsShow = true;
    }
    void FlickerShow()
    {
        if (Isflicker)
        {
            for (int i = 0; i < renders.Length; i++)
            {
                // IsShow starts false, so the first tick hides the renderers, the next tick shows
                // them, and so on.
                renders[i].enabled = IsShow;
            }
            IsShow = !IsShow;

            Invoke("FlickerShow", FlickerTimeSpance);
        }
     }
    /// <summary>
    /// Call this after renderers under this object change, because the array is otherwise read only
    /// at Start.
    /// </summary>
    public void RenderRefresh()
    {
        renders = GetComponentsInChildren<Renderer>();
    }
}
