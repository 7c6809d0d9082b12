using UnityEngine;

/// <summary>
/// Opening and closing effect of a popup panel: the panel scales up on EffectStart and back down on
/// Close, which calls its callback when the closing tween ends.
/// </summary>
public class LibaoPanelEffect : MonoBehaviour {
    public delegate void voiddelegate();
    private TweenScale TS;
    private voiddelegate closedel;

    void Init()
    {
        if (TS == null)
        {
            TS = GetComponent<TweenScale>();
        }
        if (TS == null)
        {
            TS = gameObject.AddComponent<TweenScale>();
            TS.from = new Vector3(0.1f, 0.1f, 0.1f);
            TS.to = Vector3.one;
            TS.duration = 0.2f;
            TS.enabled = false;
        }
    }

    public void EffectStart()
    {
        Init();
        TS.onFinished.Clear();
        TS.PlayForward();
        TS.ResetToBeginning();
    }

    public void Close(voiddelegate del)
    {
        Init();
        closedel = del;
        TS.SetOnFinished(CloseFinish);
        TS.PlayReverse();
    }

    void CloseFinish()
    {
        TS.onFinished.Clear();
        if (closedel != null)
        {
            voiddelegate d = closedel;
            closedel = null;
            d();
        }
    }
}
