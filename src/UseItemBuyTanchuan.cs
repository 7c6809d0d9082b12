/*
 * Purchase pop-up for the item type in player.curselectitemtype. Each time it is enabled it sets
 * the quantity to 5, clamped by NumCanChange, fills in the icon, description, currency and unit
 * price for that type, and plays the scale tween forward. The add and reduce buttons change the
 * quantity within the type's cap. BuyBtnClick charges gold or zuanshi, either through biaoti or
 * directly on the player when only mainui is set. It then grants items or challenge counts and
 * closes by playing the tween backward with hide as the finish callback.
 */
using UnityEngine;

public class UseItemBuyTanchuan : MonoBehaviour
{
    #region 
    /// <summary>
    /// When biaoti is null, purchases take the mainui path, which reads and charges the player's
    /// balances directly.
    /// </summary>
    [SerializeField]
    MainUI_biaotiBtnClick biaoti;
    [SerializeField]
    TweenScale ts;

    /// <summary>
    /// modelselectpanel1 is refreshed after item purchases through biaoti, modelselect after
    /// challenge-count purchases through biaoti, and mainui after any direct purchase.
    /// </summary>
    public ModelSelectPanel1 modelselectpanel1;
    public FightSceneMainUI mainui;
    public MainUI_ModelSelect modelselect;

    Player player;

    public UILabel numlabel;
    public UILabel moneyneedlabel;

    public UISprite moneytype;
    public UISprite itemico;
    public UISprite itemdescribe; 
    int curnum;
    int moneyneed;

    /// <summary>
    /// Set by Init. BuyBtnClick does nothing when this is neither 1 nor 2.
    /// </summary>
    int Moneykind;//1为金币 2为钻石

    #endregion


    // Use this for initialization
    void Start()
    {

    }

    void Awake()
    {
        // Unity runs Awake before the first OnEnable, so player is cached before Init reads it.
        player = Player.GetInstance();
    }


    void OnEnable()
    {
        // NumCanChange can lower this when stock is near its cap. For example, with item1num at
        // 97, 97 + 5 exceeds 99 and curnum becomes 2.
        curnum = 5;
        NumCanChange( curnum);
        // Clears the hide callback left by the last close; otherwise the opening tween would hide
        // the panel when it finishes.
        ts.onFinished.Clear(); 
        Init();
    }
    void Init()
    {
        // Types 1, 3, 4 and 6 cost 10 zuanshi each, type 2 costs 1000 gold, and type 5 costs 20
        // zuanshi.
        if (player.curselectitemtype == 1)
        {
            itemico.spriteName = "jinbi+20";
            itemdescribe.spriteName = "jinbijiacheng20";
            Moneykind = 2;
            moneyneed = 10;
            moneytype.spriteName = "zhuangshidanwei";
            // numUpdate at the end of Init overwrites this text with the NumberToString form.
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        else if (player.curselectitemtype == 2)
        {
            itemico.spriteName = "akt+20";
            itemdescribe.spriteName = "gongji+20";
            Moneykind = 1;
            moneyneed = 1000;
            moneytype.spriteName = "jinbidanwei";
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        else if (player.curselectitemtype == 3)
        {
            itemico.spriteName = "wudihudun";
            itemdescribe.spriteName = "wudihudun1";
            Moneykind = 2;
            moneyneed = 10;
            moneytype.spriteName = "zhuangshidanwei";
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        else if (player.curselectitemtype == 4)
        {
            itemico.spriteName = "bishaji";
            itemdescribe.spriteName = "zhonjibishaji";
            Moneykind = 2;
            moneyneed = 10;
            moneytype.spriteName = "zhuangshidanwei";
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        else if (player.curselectitemtype == 5)
        {
            itemico.spriteName = "0";
            itemdescribe.spriteName = "tiaozhancishujiacheng";
            Moneykind = 2;
            moneyneed = 20;
            moneytype.spriteName = "zhuangshidanwei";
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        else if (player.curselectitemtype == 6)
        {
            itemico.spriteName = "0";
            itemdescribe.spriteName = "tiaozhancishujiacheng";
            Moneykind = 2;
            moneyneed = 10;
            moneytype.spriteName = "zhuangshidanwei";
            moneyneedlabel.text = (moneyneed * curnum).ToString();
        }
        numUpdate();
        ts.Play(true); 
    }

    public void CloseBtnClick()
    {
        // The tween plays backward, and hide runs when it finishes, resetting timeScale and
        // deactivating the panel.
        ts.SetOnFinished(()=> { hide(); });
        ts.Play(false);
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void BuyBtnClick()
    {
        if (Moneykind == 1)
        {
            if (biaoti != null)
            {
                // biaoti.goldUpdate decides whether the total can be paid; only on true are the
                // items granted and the pop-up closed.
                if (biaoti.goldUpdate(moneyneed * curnum, false))
                {
                    player.UseItemAdd(player.curselectitemtype, curnum);

                    if (modelselectpanel1 != null)
                    {
                        modelselectpanel1.ItemInit();
                    }

                    ts.SetOnFinished(()=> { hide(); });
                    ts.Play(false);
                    Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
                }
                else
                {
                    LiBaoCenter.Getinstance.jinbibuzu();
                }
            }
            else if (mainui != null)
            {
                // The direct path checks player.gold itself. On a shortfall it sets timeScale to
                // 0, and hide later sets it back to 1.
                if (moneyneed * curnum <= player.gold)
                {
                    player.UseGold(moneyneed * curnum);
                    player.UseItemAdd(player.curselectitemtype, curnum);
                    ts.SetOnFinished(()=> { hide(); });
                    ts.Play(false); 
                    Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
                    mainui.ItemInit();
                    mainui.GoldAndZuanshiUpdate();
                }
                else
                {
                    LiBaoCenter.Getinstance.jinbibuzu();
                    Time.timeScale = 0;
                }
            }
        }
        else if (Moneykind == 2)
        {
            if (biaoti != null)
            {
                if (biaoti.zuanshiupdate(moneyneed * curnum, false))
                {
                    // Types up to 4 are stock items. Types 5 and 6 become challenge-count kinds 1
                    // and 2 through curselectitemtype - 4.
                    if (player.curselectitemtype <= 4)
                    {
                        player.UseItemAdd(player.curselectitemtype, curnum);

                        if (modelselectpanel1 != null)
                        {
                            modelselectpanel1.ItemInit();
                        }
                    }
                    else
                    {
                        player.taozhancountadd(player.curselectitemtype - 4, curnum);
                        modelselect.Taozhancountinit();
                    }
                    Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
                    ts.SetOnFinished(()=> { hide(); });
                    ts.Play(false);
                }
                else
                {
                    LiBaoCenter.Getinstance.zuanshibuzu();
                }
            }
            else if (mainui != null)
            { 
                // The direct zuanshi path follows the same split as above and refreshes mainui's
                // items and balances after charging.
                if (moneyneed * curnum <= player.zuanshi)
                {
                    player.Usezuanshi(moneyneed * curnum); 
                    if (player.curselectitemtype <= 4)
                    {
                        player.UseItemAdd(player.curselectitemtype, curnum);
                    }
                    else
                    {
                        player.taozhancountadd(player.curselectitemtype - 4, curnum);
                    } 
                    ts.SetOnFinished(()=> { hide(); });
                    ts.Play(false);
                    Player.GetInstance().shengjiaudioplay("zhuangbeiqianghua");
                    mainui.ItemInit();
                    mainui.GoldAndZuanshiUpdate();
                }
                else
                {
                    LiBaoCenter.Getinstance.zuanshibuzu();
                    Time.timeScale = 0;
                }
            }
        }
    }

    public void AddBtnClick()
    {
        // NumCanChange either approves the new count or clamps curnum to the remaining room
        // itself. For example, with item2num at 98 and curnum at 1, checking 2 fails and curnum is
        // set to 99 - 98 = 1.
        if (NumCanChange(curnum + 1))
        {
            curnum++;
        }
        numUpdate();
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    public void ReduceBtnClick()
    {
        // This button stops at a quantity of 1.
        if (curnum > 1)
        {
            curnum--;
        }
        numUpdate();
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    void numUpdate()
    {
        numlabel.text = curnum.ToString();
        // The total is recomputed on every change; for example, type 2 at quantity 5 shows 5000,
        // formatted by NumberToString.
        moneyneedlabel.text = player.NumberToString(moneyneed * curnum);
    }

    /// <summary>
    /// Caps by type: 99 for types 1 to 4, 3 on ChallengeModelHave for type 5, and 10 on
    /// UnlimitedModelHave for type 6. Returns true when num fits; otherwise it sets curnum to the
    /// remaining room and returns false. Any other type always passes.
    /// </summary>
    private bool NumCanChange(int num)
    {
        if (player.curselectitemtype == 1)
        {
            if (player.item1num + num > 99)
            {
                curnum = 99 - player.item1num;
                return false;
            }
        }
        else if (player.curselectitemtype == 2)
        {
            if (player.item2num + num > 99)
            {
                curnum =99 - player.item2num;
                return false;
            }
        }
        else if (player.curselectitemtype == 3)
        {
            if (player.item3num + num > 99)
            {
                curnum = 99 - player.item3num;
                return false;
            }
        }
        else if (player.curselectitemtype == 4)
        {
            if (player.item4num + num > 99)
            {
                curnum = 99 - player.item4num;
                return false;
            }
        }
        else if (player.curselectitemtype == 5)
        {
            if (player.ChallengeModelHave + num > 3)
            {
                curnum = 3 - player.ChallengeModelHave;
                return false;
            }
        }
        else if (player.curselectitemtype == 6)
        {
            if (player.UnlimitedModelHave + num > 10)
            {
                curnum = 10 - player.UnlimitedModelHave;
                return false;
            }
        }
        return true;
    }

    void hide()
    {
        // Resets timeScale, which the direct-purchase shortfall branches set to 0.
        Time.timeScale = 1;
        this.gameObject.SetActive(false);
    }
}
