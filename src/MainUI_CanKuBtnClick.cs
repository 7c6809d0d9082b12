using UnityEngine;

/// <summary>
/// The equipment warehouse's buttons.
/// </summary>
public class MainUI_CanKuBtnClick : MonoBehaviour {
    public void chaorenbtnclick()
    {
    }

    public void carbtnclick()
    {
    }

    public void weaponbtnclick()
    {
    }

    public void ItemClick1()
    {
    }

    public void UPbtnclick()
    {
    }

    public void UpMaxSucess()
    {
    }

    public void PanelClose()
    {
    }
}
