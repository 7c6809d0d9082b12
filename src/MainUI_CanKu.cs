using UnityEngine;

/// <summary>
/// The equipment warehouse's pools of heroes, cars and weapons.
/// </summary>
public class MainUI_CanKu : MonoBehaviour {
    public void ChaorenSortInit(bool b)
    {
    }

    public void CarSortInit(bool b)
    {
    }

    public void WeaponSortInit(bool b)
    {
    }
}
