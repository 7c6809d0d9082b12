using UnityEngine;

/// <summary>
/// Tweens the fillAmount of the UISprite on the same object from "from" to "to".
/// </summary>
public class TweenFillAmount : UITweener {
    public float from = 1f;
    public float to = 0f;
    private UISprite mSprite;

    protected override void OnUpdate(float factor, bool isFinished)
    {
        if (mSprite == null)
        {
            mSprite = GetComponent<UISprite>();
        }
        if (mSprite != null)
        {
            mSprite.fillAmount = from + (to - from) * factor;
        }
    }
}
