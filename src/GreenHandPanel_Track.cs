using UnityEngine;

/// <summary>
/// The fight scene's guide for the first boss of the story.
/// </summary>
public class GreenHandPanel_Track : MonoBehaviour {
    public GameObject tip;
    public GameObject tip1;

    /// <summary>
    /// Story track 4 ended or the car died before the first boss was beaten: the guide shows and
    /// time stops until its button is tapped.
    /// </summary>
    public void Resure()
    {
        Player.GetInstance().ISGreenHand_bossFrist = true;
        NGUITools.SetActive(gameObject, true);
        NGUITools.SetActive(tip, true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// The guide's button: the car gets full health and the clock starts again.
    /// </summary>
    public void ResureClick()
    {
        NGUITools.SetActive(tip, false);
        NGUITools.SetActive(gameObject, false);
        Time.timeScale = 1;
        CenterFPU.Getinstance.HPAdd(10000);
        CenterFPU.Getinstance.GameTiemRecover();
    }

    /// <summary>
    /// The tip after the first story boss kill; time stops until it is tapped.
    /// </summary>
    public void ShowTip1()
    {
        NGUITools.SetActive(gameObject, true);
        NGUITools.SetActive(tip1, true);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Closing the tip ends the stage as won, also when the guide above kept it from ending.
    /// </summary>
    public void Tip1Click()
    {
        NGUITools.SetActive(tip1, false);
        NGUITools.SetActive(gameObject, false);
        Time.timeScale = 1;
        CenterFPU.Getinstance.jiesuan(true);
    }
}
