using UnityEngine;

/// <summary>
/// The fight scene's guide for the first boss of the story.
/// </summary>
public class GreenHandPanel_Track : MonoBehaviour {
    public void Resure()
    {
    }

    public void ShowTip1()
    {
    }
}
