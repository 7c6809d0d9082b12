/*
 * Drives a shop panel with three pages (item1, item2, item3) and three tab buttons; the selected
 * button's normalSprite name is made to end in "2" and the previously selected one is set back to
 * end in "1". Each Show overload activates the panel, plays TS forward and opens a tab: the
 * zuanshi tab by default, or the one picked by type. Close plays TS backward and deactivates the
 * panel from the tween's finished callback. Each buy handler passes a fixed id to
 * LiBaoCenter.ShowLiBao, and the three Xianshi ones do so only while the matching player flag is
 * false. player is fetched lazily in Show, so xianshiBuyClick and the Xianshi buys depend on Show
 * having run first.
 */
using UnityEngine;

public class ShopPanel : MonoBehaviour {
    /// <summary>
    /// 处理弹框显示隐藏
    /// </summary>
    public GameObject item1;
    public GameObject item2;
    public GameObject item3;

    /// <summary>
    /// Scale tween played forward to open and in reverse to close; Show clears its onFinished list
    /// so a hidepanel callback left by Close cannot fire at the end of the opening animation and
    /// hide the panel again.
    /// </summary>
    public TweenScale TS;
    public UIButton zuanshi;
    public UIButton xianshibuy;
    public UIButton canbaoge;

    /// <summary>
    /// Tab button that is currently highlighted; it stays null until the first tab click, so that
    /// click has no previous button to restore.
    /// </summary>
    private UIButton cursprite;
    private Player player;

    /// <summary>
    /// Tween handed in by the two-argument Show; hidepanel sets it to ignore time scale when the
    /// panel closes, and the other Show overloads leave any earlier value in place.
    /// </summary>
    private TweenFillAmount _TF;



    //显示（1个按钮版本）
    public void Show()
    {
        if (player == null)
        {
            player = Player.GetInstance();
        }
        NGUITools.SetActive(this.gameObject, true);
        TS.onFinished.Clear();
        TS.Play(true);
        ItemHide();
        NGUITools.SetActive(item1, true);
        ZuanShiClick();
    }

    public void Show(int type)
    {
        if (player == null)
        {
            player = Player.GetInstance();
        }
        NGUITools.SetActive(this.gameObject, true);
        TS.onFinished.Clear();
        TS.Play(true);
        ItemHide();
        NGUITools.SetActive(item1, true);
        // Types 1, 2 and 3 open the zuanshi, canbaoge and xianshibuy tabs; any other value leaves
        // item1 visible and the tab highlight unchanged.
        switch (type)
        {
            case 1:
                ZuanShiClick();
                break;
            case 2:
                CanbaogeClick();
                break;
            case 3:
                xianshiBuyClick();
                break;
        }
    }
    public void Show(int type,TweenFillAmount TF)
    {
        if (player == null)
        {
            player = Player.GetInstance();
        }
        _TF = TF;
        NGUITools.SetActive(this.gameObject, true);
        TS.onFinished.Clear();
        TS.Play(true);
        ItemHide();
        NGUITools.SetActive(item1, true);
        switch (type)
        {
            case 1:
                ZuanShiClick();
                break;
            case 2:
                CanbaogeClick();
                break;
            case 3:
                xianshiBuyClick();
                break;
        }
    }

    public void ZuanShiClick()
    {
        if (cursprite != null)
        {
            // Replaces the last character of the previous button's sprite name with "1", so a name
            // ending "x2" becomes "x1"; the name must be non-empty or Remove throws.
            cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "1";
        }
        cursprite = zuanshi;
        // Clicking the tab that is already selected first writes "1" and then "2" into the same
        // last character, so the highlight stays as it was.
        cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "2";
        ItemHide();
        NGUITools.SetActive(item1, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void CanbaogeClick()
    {
        if (cursprite != null)
        {
            cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "1";
        }
        cursprite = canbaoge;
        cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "2";
        ItemHide();
        NGUITools.SetActive(item2, true);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void xianshiBuyClick()
    {
        if (cursprite != null)
        {
            cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "1";
        }
        cursprite = xianshibuy;
        cursprite.normalSprite = cursprite.normalSprite.Remove(cursprite.normalSprite.Length - 1, 1) + "2";
        ItemHide();
        NGUITools.SetActive(item3, true);
        // Each of the three libao rows under item3 shows buyedLabel and hides Btn_buy when its
        // player flag is true, and does the reverse when it is false; the Find paths must match
        // the child names, because .gameObject on a null Find result throws.
        if (player.libao1Buy)
        {
            NGUITools.SetActive(item3.transform.Find("libao4/buyedLabel").gameObject, true);
            NGUITools.SetActive(item3.transform.Find("libao4/Btn_buy").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(item3.transform.Find("libao4/buyedLabel").gameObject, false);
            NGUITools.SetActive(item3.transform.Find("libao4/Btn_buy").gameObject, true);
        }
        if (player.libao2buy)
        {
            NGUITools.SetActive(item3.transform.Find("libao5/buyedLabel").gameObject, true);
            NGUITools.SetActive(item3.transform.Find("libao5/Btn_buy").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(item3.transform.Find("libao5/buyedLabel").gameObject, false);
            NGUITools.SetActive(item3.transform.Find("libao5/Btn_buy").gameObject, true);
        }
        if (player.libao3buy)
        {
            NGUITools.SetActive(item3.transform.Find("libao6/buyedLabel").gameObject, true);
            NGUITools.SetActive(item3.transform.Find("libao6/Btn_buy").gameObject, false);
        }
        else
        {
            NGUITools.SetActive(item3.transform.Find("libao6/buyedLabel").gameObject, false);
            NGUITools.SetActive(item3.transform.Find("libao6/Btn_buy").gameObject, true);
        }
        Player.GetInstance().AudioPlay("dianjianniu");
    }

    /// <summary>
    /// Every tab handler calls this before activating its own page, so only one page is visible at
    /// a time.
    /// </summary>
    private void ItemHide()
    {
        NGUITools.SetActive(item1, false);
        NGUITools.SetActive(item2, false);
        NGUITools.SetActive(item3, false);
    }

    /// <summary>
    /// The panel stays active while TS plays backward; hidepanel deactivates it only once the tween
    /// finishes.
    /// </summary>
    public void Close()
    {
        TS.SetOnFinished(hidepanel);
        TS.Play(false);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    void hidepanel()
    {
        NGUITools.SetActive(this.gameObject, false);
        if(_TF != null)
        {
            _TF.ignoreTimeScale = true;
        }
    }

    /// <summary>
    /// Each buy button opens one fixed LiBaoCenter entry, and the sibling buy methods differ only
    /// in that id.
    /// </summary>
    public void Zuanshi1Buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(8);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Zuanshi2buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(9);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Zuanshi3Buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(20);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Canbaoge1Buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(12);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Canbaoge2Buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(13);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Canboage3Buy()
    {
        LiBaoCenter.Getinstance.ShowLiBao(14);
        Player.GetInstance().AudioPlay("dianjianniu");
    }
    public void Xianshi1Buy()
    {
        // Does nothing, including the click sound, once player.libao1Buy is true, which matches
        // the Btn_buy that xianshiBuyClick hides for a bought row.
        if (!player.libao1Buy)
        {
            LiBaoCenter.Getinstance.ShowLiBao(1);
            Player.GetInstance().AudioPlay("dianjianniu");
        }
    }
    public void Xianshi2Buy()
    {
        if (!player.libao2buy)
        {
            LiBaoCenter.Getinstance.ShowLiBao(2);
            Player.GetInstance().AudioPlay("dianjianniu");
        }
    }
    public void Xianshi3Buy()
    {
        if (!player.libao3buy)
        {
            LiBaoCenter.Getinstance.ShowLiBao(3);
            Player.GetInstance().AudioPlay("dianjianniu");
        }
    }




}
