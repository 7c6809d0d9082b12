/*
 * Serves as a scene-wide hub reached through the static Getinstance: the instance registers itself
 * in Awake, and other code calls it to open or hide panels and to grant gold, zuanshi, items and
 * equipment unlocks. Each grant method routes to whichever panel reference is assigned in the
 * current scene, so the visible display refreshes, and falls back to changing Player directly when
 * none is. The string-taking methods parse a number and forward to the int versions.
 */
using UnityEngine;

public class LiBaoCenter : MonoBehaviour {
    /// <summary>
    /// Holds the LiBaoCenter whose Awake ran last; a later one replaces it.
    /// </summary>
    static LiBaoCenter instance;

    /// <summary>
    /// Scene references that may be null where a scene lacks that panel; the grant methods test
    /// them in a fixed order.
    /// </summary>
    public LiBaoPanel libaopanel;
    public ShopPanel shoppanel;

    public MainUI_biaotiBtnClick biaotipanel;
    public TaoZuanPanel taozuanpanel;
    public MainUI_CanKuBtnClick cankupanel;


    public ModelSelectPanel1 modelselectpanel1;
    public FightSceneMainUI mainui;

    //竞技礼包买到后触发的一些列事件托管
    public voiddelegate voiddel;
    public booldelegate booldel;
    public static LiBaoCenter Getinstance
    {
        get
        {

            // Null until some LiBaoCenter's Awake has run, so callers such as ExChange depend on
            // one being active first.
            if (instance == null)
            {
                return null;
            }

            return instance;
        }


    }
void Awake()
    {
        instance = this;
    }
public delegate void voiddelegate();
public delegate void booldelegate(bool flag);
//显示礼包面板type为要显示的礼包类型
public void ShowLiBao(int type)
    {
        libaopanel.ShowLiBao(type);
    }
    public void HideLibao()
    {
        libaopanel.Hide();
    }
   
    //隐藏礼包  index为点击的是哪个按钮
    public void HideByHand(int index)
    {
       // Indices up to 14, and 17, go to hidelibao; 15, 16 and anything above 17 go to hidelibao1.
       if(index <= 14 || index == 17)
        {
            libaopanel.hidelibao();
        }
        else
        {
            libaopanel.hidelibao1();
        }
    }
    //显示商场
    public void ShowShoppanel()
    {
        shoppanel.Show();
    }
    //显示商场进入后直接跳转到type类型界面
    public void ShowShoppanel(int type)
    {
        shoppanel.Show(type);
    }
    public void ShowShoppanel(int type,TweenFillAmount TF)
    {
        shoppanel.Show(type,TF);
    }

    //礼包免费领取事件
    public void get(int type)
    {
        libaopanel.Get(type);
    }
    //data为礼包触发时的参数，为<gold,快速进通知代理触发购买成功事件
    public void gold(string type)
    {
        // int.Parse throws FormatException on non-numeric text and OverflowException beyond int
        // range, and nothing is added in either case.
        int num = int.Parse(type);
        GoldAdd(num);
    }
    //同上
    public void zuan(string type)
    {
        int num = int.Parse(type);
        ZuanshiAdd(num);
    }
    public void item1(string num)
    {
        int number = int.Parse(num);
        ItemAdd(1, number);
    }
    public void item2(string num)
    {
        int number = int.Parse(num);
        ItemAdd(2, number);
    }
    public void item3(string num)
    {
        int number = int.Parse(num);
        ItemAdd(3, number);
    }
    public void item4(string num)
    {
        int number = int.Parse(num);
        ItemAdd(4, number);
    }
    //操作点击完成跳转到主界面后的更新
    public void ZuanshiAdd(int num)
    {
        // biaotipanel takes priority and receives num through zuanshiupdate; only the mainui
        // branch and the final branch call zuanshiAdd here, with mainui also refreshing its
        // display.
        if (biaotipanel != null)
        {
            biaotipanel.zuanshiupdate(num, true);
        }
        else if (mainui != null)
        {
            Player.GetInstance().zuanshiAdd(num);
            mainui.GoldAndZuanshiUpdate();
        }
        else
        {
			Player.GetInstance ().zuanshiAdd (num);
        }
    }
    //同上
    public void GoldAdd(int num)
    {
        // Same order as ZuanshiAdd: biaotipanel, then mainui, then Player alone.
        if (biaotipanel != null)
        {
            biaotipanel.goldUpdate(num, true);
        }
        else if (mainui != null)
        {
            Player.GetInstance().goldAdd(num);
            mainui.GoldAndZuanshiUpdate();
        }
        else
        {
			Player.GetInstance ().goldAdd (num);
        }
    }
    //同上
    public void ItemAdd(int type, int num)
    {
        // Items always go to Player first; then at most one display refreshes, with mainui taking
        // precedence.
        Player.GetInstance().UseItemAdd(type, num);
        if (mainui != null)
        {
            mainui.ItemInit();
        }
        else if (modelselectpanel1 != null)
        {
            modelselectpanel1.ItemInit();
        }
    }
    //解锁装备事件
    public void EquipUnlock()
    {
        
            // Requires taozuanpanel to be assigned, since this overload has no fallback.
            taozuanpanel.SelectEquipUnlock();
        

    }
    public void EquipUnlock(int index)
    {
        if (taozuanpanel != null)
        {
            taozuanpanel.SelectEquipUnlock(index);
        }
        else if(libaopanel != null)
        {
            libaopanel.libao16buy();
        }
        else
        {
            Player player = Player.GetInstance();
            // With neither panel present, one equipment per group of ten is unlocked: index 6
            // gives ids 5, 15 and 25, each only if EquipLockState reports false.
            if (!player.EquipLockState(index - 1))
            {
                player.equipunlock(index-1);
                
            }
           
            
            if (!player.EquipLockState(index+9))
            {
                player.equipunlock(index+9);
                
            }
            if (!player.EquipLockState(index + 19))
            {
                player.equipunlock(index+19);

            }
        }
    }
    //餐巾提升事件
    public void UpMax()
    {
        if (cankupanel != null)
        {
            cankupanel.UpMaxSucess();
        }
        else
        {
            // Only logs; no upgrade is applied without the panel.
            Debug.Log("cankupanel is null UpMax IsError");
        }
    }
    //遍历被选择的装备
    public void SelectEquip()
    {
        taozuanpanel.SelectEquip();
    }
    public void BuyFail()
    {
        libaopanel.BuyFail();
    }
    public void zuanshibuzu()
    {
        // A zuanshi shortage opens libao type 9, and jinbibuzu below opens type 13.
        ShowLiBao(9);
    }
    public void jinbibuzu()
    {
        ShowLiBao(13);
    }
    public void EquipUnlockById(int id)
    {
        Player player = Player.GetInstance();
        // Unlocks by absolute id instead of the index-1, +9, +19 groups of EquipUnlock(int),
        // changing Player whether or not taozuanpanel exists and refreshing it only if it does.
        if (!player.EquipLockState(id))
        {
            player.equipunlock(id);
          
        }
        if (taozuanpanel != null)
        {
            taozuanpanel.EquipStateUpdate();
        }
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            Player.GetInstance().zuanshiAdd(30);
        }
    }
}
