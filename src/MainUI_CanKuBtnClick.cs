using UnityEngine;

/// <summary>
/// The equipment warehouse's buttons: the hero, car and weapon tabs, the item slots, and upgrading,
/// unlocking and equipping the selected item. Prices come from the item's table; money kind 1 is
/// gold and 2 diamonds, paid through the header so its balance and change labels follow.
/// </summary>
public class MainUI_CanKuBtnClick : MonoBehaviour {
    [SerializeField]
    private MainUI_biaotiBtnClick biaoti;
    [SerializeField]
    private MainUI_SwitchPanel switchpanel;
    public UILabel levellabel;
    public UILabel attributelabel;
    public UILabel moneylabel;
    public GameObject gold;
    public GameObject zuanshi;
    public GameObject UPBtn;
    public GameObject UnlockBtn;
    public GameObject EquipBtn;
    private string curtype = "chaoren";
    private int curpoint;
    private Player player;

    void Awake()
    {
        player = Player.GetInstance();
    }

    void OnEnable()
    {
        biaoti.curpanelname = "Panel_canku";
    }

    public void chaorenbtnclick()
    {
        curtype = "chaoren";
        SortInit(false);
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void carbtnclick()
    {
        curtype = "car";
        SortInit(false);
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void weaponbtnclick()
    {
        curtype = "weapon";
        SortInit(false);
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void ItemClick1()
    {
        ItemSelect(0);
    }

    public void ItemClick2()
    {
        ItemSelect(1);
    }

    public void ItemClick3()
    {
        ItemSelect(2);
    }

    public void ItemClick4()
    {
        ItemSelect(3);
    }

    public void ItemClick5()
    {
        ItemSelect(4);
    }

    /// <summary>
    /// Upgrades the selected item by one level for its price; EquipUpMax's level 10 is the top.
    /// </summary>
    public void UPbtnclick()
    {
        ItemData item = GetItem();
        if (!item.unlock || item.level >= 10)
        {
            return;
        }
        if (!Pay(player.GetEquipUpMoneyKind(curpoint, curtype), player.GetEquipUPMonyNeed(curpoint, curtype)))
        {
            return;
        }
        player.EquipUP(curpoint, curtype, 1);
        player.equipintensifycountAdd();
        player.shengjiaudioplay("zhuangbeiqianghua");
        SortInit(false);
        ItemSelect(curpoint);
    }

    public void UnLockbtnclick()
    {
        ItemData item = GetItem();
        if (item.unlock)
        {
            return;
        }
        if (!Pay(player.GetEquipUnlockMoneyKind(curpoint, curtype), player.GetEquipUnlockMonyNeed(curpoint, curtype)))
        {
            return;
        }
        player.equipunlock(curpoint, curtype);
        player.equipcount_20Add();
        player.shengjiaudioplay("zhuangbeiqianghua");
        // The sort moves the unlocked item among the unlocked ones; it stays selected.
        SortInit(true);
        ItemSelect(player.GetPointByIDInPlayeritems(item.id, curtype));
    }

    public void Equipbtnclick()
    {
        if (!GetItem().unlock)
        {
            return;
        }
        player.equipreplace(curpoint, curtype);
        Player.GetInstance().AudioPlay("dianjianniu");
        // The equipped item goes first, and stays selected.
        SortInit(true);
        ItemSelect(0);
    }

    /// <summary>
    /// Gift pack 11 bought: the selected item goes to the top level.
    /// </summary>
    public void UpMaxSucess()
    {
        player.EquipUpMax(curpoint, curtype);
        SortInit(false);
        ItemSelect(curpoint);
    }

    public void PanelClose()
    {
        NGUITools.SetActive(gameObject, false);
        switchpanel.StartSwitch("MenuPanel");
    }

    /// <summary>
    /// Pays through the header; too little money opens the shortage gift pack and pays nothing.
    /// </summary>
    bool Pay(int moneykind, int num)
    {
        if (moneykind == 1)
        {
            if (biaoti.goldUpdate(num, false))
            {
                return true;
            }
            LiBaoCenter.Getinstance.jinbibuzu();
        }
        else if (moneykind == 2)
        {
            if (biaoti.zuanshiupdate(num, false))
            {
                return true;
            }
            LiBaoCenter.Getinstance.zuanshibuzu();
        }
        return false;
    }

    void SortInit(bool sort)
    {
        if (curtype == "chaoren")
        {
            GetComponent<MainUI_CanKu>().ChaorenSortInit(sort);
        }
        else if (curtype == "car")
        {
            GetComponent<MainUI_CanKu>().CarSortInit(sort);
        }
        else if (curtype == "weapon")
        {
            GetComponent<MainUI_CanKu>().WeaponSortInit(sort);
        }
    }

    ItemData GetItem()
    {
        if (curtype == "car")
        {
            return player.Playeritems_car[curpoint];
        }
        else if (curtype == "weapon")
        {
            return player.Playeritems_weapon[curpoint];
        }
        return player.Playeritems_chaoren[curpoint];
    }

    /// <summary>
    /// Shows the item's level (shown from 1, as in the slots), its attribute at that level (skill hurt, HP or hurt, as
    /// Player.AttributeUpdate counts it), the price of its upgrade or, while locked, of its unlock,
    /// the buttons that apply, and its model.
    /// </summary>
    void ItemSelect(int point)
    {
        curpoint = point;
        ItemData item = GetItem();
        int attribute = 0;
        int equipid = 0;
        if (curtype == "chaoren")
        {
            attribute = player.chaorendatas[item.id].skillhurt_base + player.chaorendatas[item.id].skillhurtAdd * item.level;
            equipid = player.chaorenid;
        }
        else if (curtype == "car")
        {
            attribute = player.carDatas[item.id - 10].HP_Base + player.carDatas[item.id - 10].HPAdd * item.level;
            equipid = player.carid;
        }
        else if (curtype == "weapon")
        {
            attribute = player.weapondatas[item.id - 20].Hurt_Base + player.weapondatas[item.id - 20].HurtAdd * item.level;
            equipid = player.weaponid;
        }
        levellabel.text = player.LevelNumToString(item.level + 1);
        attributelabel.text = player.NumberToString(attribute);
        int moneykind;
        if (item.unlock)
        {
            moneykind = player.GetEquipUpMoneyKind(point, curtype);
            moneylabel.text = player.NumberToString(player.GetEquipUPMonyNeed(point, curtype));
        }
        else
        {
            moneykind = player.GetEquipUnlockMoneyKind(point, curtype);
            moneylabel.text = player.NumberToString(player.GetEquipUnlockMonyNeed(point, curtype));
        }
        NGUITools.SetActive(gold, moneykind == 1);
        NGUITools.SetActive(zuanshi, moneykind == 2);
        NGUITools.SetActive(UPBtn, item.unlock && item.level < 10);
        NGUITools.SetActive(UnlockBtn, !item.unlock);
        NGUITools.SetActive(EquipBtn, item.unlock && item.id != equipid);
        switchpanel.ShowModel(item.id, "Canku");
    }
}
