using UnityEngine;

/// <summary>
/// The equipment warehouse's pools of heroes, cars and weapons: each SortInit lays its pool out in
/// the item slots in Player's order (the equipped item first, then the unlocked ones, then the
/// locked ones).
/// </summary>
public class MainUI_CanKu : MonoBehaviour {
    /// <summary>
    /// One slot a pool entry, each with the children "ico" (UISprite), "level" (UILabel), "lock"
    /// (shown while locked) and "equip" (shown on the equipped item).
    /// </summary>
    public GameObject[] items;

    /// <summary>
    /// sort sorts the pool first, as on opening the warehouse; without it the slots keep their order.
    /// </summary>
    public void ChaorenSortInit(bool sort)
    {
        Player player = Player.GetInstance();
        if (sort)
        {
            player.chaorensort();
        }
        for (int i = 0; i < items.Length; i++)
        {
            ItemData item = player.Playeritems_chaoren[i];
            ItemInit(items[i], item, player.chaorendatas[item.id].iconame, player.chaorenid);
        }
    }

    public void CarSortInit(bool sort)
    {
        Player player = Player.GetInstance();
        if (sort)
        {
            player.carsort();
        }
        for (int i = 0; i < items.Length; i++)
        {
            ItemData item = player.Playeritems_car[i];
            ItemInit(items[i], item, player.carDatas[item.id - 10].iconame, player.carid);
        }
    }

    public void WeaponSortInit(bool sort)
    {
        Player player = Player.GetInstance();
        if (sort)
        {
            player.weaponsort();
        }
        for (int i = 0; i < items.Length; i++)
        {
            ItemData item = player.Playeritems_weapon[i];
            ItemInit(items[i], item, player.weapondatas[item.id - 20].iconame, player.weaponid);
        }
    }

    /// <summary>
    /// Stored levels start at 0 and LevelNumToString's at 1, so level 0 shows as "001".
    /// </summary>
    void ItemInit(GameObject slot, ItemData item, string iconame, int equipid)
    {
        slot.transform.Find("ico").GetComponent<UISprite>().spriteName = iconame;
        slot.transform.Find("level").GetComponent<UILabel>().text = Player.GetInstance().LevelNumToString(item.level + 1);
        NGUITools.SetActive(slot.transform.Find("lock").gameObject, !item.unlock);
        NGUITools.SetActive(slot.transform.Find("equip").gameObject, item.id == equipid);
    }
}
