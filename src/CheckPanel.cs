using UnityEngine;

/// <summary>
/// The daily check-in panel.
/// </summary>
public class CheckPanel : MonoBehaviour {
    public void closePanel()
    {
    }
}
