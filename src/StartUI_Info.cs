/*
 * Shows the info panel with a forward scale tween. Close plays the tween back and hides the object
 * when it finishes.
 */
using UnityEngine;

public class StartUI_Info : MonoBehaviour {
    public TweenScale TS_Info;

	public void Close()
    {
        Player.GetInstance().AudioPlay("dianjianniu");
       
        TS_Info.Play(false);
        TS_Info.SetOnFinished(()=> {
            Hide();
        });
    }
    public void Show()
    {
        // Clearing onFinished drops a Hide queued by an earlier Close, which would otherwise hide
        // the panel as soon as this forward tween ends.
        TS_Info.onFinished.Clear();
        TS_Info.Play(true);
        NGUITools.SetActive(this.gameObject, true);
    }
    void Hide()
    {
        NGUITools.SetActive(this.gameObject, false);
    }
}
