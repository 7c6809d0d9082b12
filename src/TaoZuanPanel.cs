/*
 * Steps through numbered slots (curindex 1 to MaxIndex), where slot n stands for chaoren id n-1,
 * car id n+9 and weapon id n+19; it shows the matching models from menus and passes those ids to
 * menupanel. Slot 1 instead shows the chaoren, car and weapon the player has equipped. Start
 * restores temporary equipment, picks the starting slot and runs init, and OnEnable repeats the
 * reset on later activations. UnlockClick opens a LiBaoCenter entry for the slot and may subscribe
 * a liucheng handler that moves to a lower slot; SelectEquipUnlock unlocks and equips the slot's
 * three ids after a purchase. CanUnLock, IsHaveTaozhuan and tiaozuan are shared across these
 * paths.
 */
using UnityEngine;

public class TaoZuanPanel : MonoBehaviour {


    /**
     * 处理套装逻辑
     * 
     * ***/


    #region 内置属性

    public MainUI_Menu menupanel;
    /// <summary>
    /// Selected slot, counted from 1; slot 1 is the equipped-gear view and slots 2 to MaxIndex are
    /// set views.
    /// </summary>
    private int curindex = 1;
    public UISprite ico;
    public GameObject unLockBtn;
    public GameObject StartGameBtn;
    /// <summary>
    /// Stays 0 until Start sets it to 6 as its last steps, so the wraparound in ForwardClick and
    /// NextClick works only after Start.
    /// </summary>
    private int MaxIndex;//根据场景内套装数量修改
    private Player player;

    public GameObject[] menus;
    /// <summary>
    /// Indexed by slot minus 2 in Show and by chaorenid minus 1 on slot 1, so entry k belongs to
    /// chaoren id k+1.
    /// </summary>
    public MainUI_AnimatorControl[] menus_1;
    /// <summary>
    /// Model last shown as the chaoren; ScaleRecove rescales whichever model this holds when the
    /// delayed Invoke fires.
    /// </summary>
    private GameObject Curplayer;

    public GameObject Btn_for;
    public GameObject Btn_Next;

    private bool IsStart=true;
    /// <summary>
    /// True when chaorenid equals both carid % 10 and weaponid % 10, e.g. chaorenid 3, carid 13 and
    /// weaponid 23; ForwardClick and NextClick then skip the slot whose chaoren id is the equipped
    /// one.
    /// </summary>
    private bool IsHaveTaozhuan;
    /// <summary>
    /// OnEnable runs before Start on the first activation; this flag keeps it from resetting the
    /// panel until Start has finished.
    /// </summary>
    private bool isfrist=true;

    public GameObject Camera;
    public GameObject JieSuoSucesseffect;
    public GameObject Btn_Buy;
    /// <summary>
    /// Gates UnlockClick; it is true whenever Btn_Buy is shown, and also on slot 1, where Btn_Buy
    /// is hidden and UnlockClick's switch has no case.
    /// </summary>
    private bool CanUnLock;
    /// <summary>
    /// Once true, UnlockClick stops subscribing the liucheng handlers; each liucheng handler sets
    /// it after moving to a lower slot.
    /// </summary>
    private bool tiaozuan;

    #endregion


    void Start()
    {
        player = Player.GetInstance();
        // Puts back the equipment kept in the temp fields and recomputes attributes before the
        // panel reads chaorenid, carid and weaponid.
        if (player.zuifeitaozhuantiyan)
        {
            player.carid = player.caridtemp;
            player.chaorenid = player.chaorenidtemp;
            player.weaponid = player.weaponidtemp;
            player.AttributeUpdate();
            player.zuifeitaozhuantiyan = false;
        }
        if (player.IsBosskillyiyan)
        {
            player.IsBosskillyiyan = false;
        }
        // With ISqianghuanFirst set, the panel starts on the highest set that still has a locked
        // item; otherwise it starts on slot 1.
        if (player.ISqianghuanFirst)
        {
            JugeTiaozuan();
        }
        else
        {
            curindex = 1;
        }
        // Hide clears every model first, so init only has to activate the ones for curindex.
        Hide();
        init();
        MaxIndex = 6;
        isfrist = false;
    }

    void OnEnable()
    {
            // Later activations always return to slot 1 and turn Camera back on, which OnDisable
            // turned off.
            if (!isfrist)
            {
                Hide();
                curindex = 1;
                init();
                if (Camera != null)
                {
                    Camera.SetActive(true);
                }
            }
    }

    void OnDisable()
    {
        if (Camera != null)
        {
            Camera.SetActive(false);
        }
    }

    public void UnlockClick()
    {
        if (CanUnLock)
        {
            // Slot 2 opens nothing, and slots 3 to 6 open LiBaoCenter entries 4 to 7. For slots 4,
            // 5 and 6 a handler is added to booldel; on a false result it moves down one slot, to
            // 3, 4 or 5. Each click while tiaozuan is false adds another subscription.
            switch (curindex)
            {
                case 2:
                    break;
                case 3:
                    LiBaoCenter.Getinstance.ShowLiBao(4); break;
                case 4:
                    LiBaoCenter.Getinstance.ShowLiBao(5);
                    if (!tiaozuan)
                    {
                        LiBaoCenter.Getinstance.booldel += liucheng3;
                    }
                    break;
                case 5:
                    LiBaoCenter.Getinstance.ShowLiBao(6);
                    if (!tiaozuan)
                    {
                        LiBaoCenter.Getinstance.booldel += liucheng2;
                    }
                    break;
                case 6:
                    LiBaoCenter.Getinstance.ShowLiBao(7);
                    if (!tiaozuan)
                    {
                        LiBaoCenter.Getinstance.booldel += liucheng1;
                    }
                    
                    break;
            }
        }
    }
    //购买完调用
    public void SelectEquipUnlock()
    {
        // Unlocks each of the slot's three ids only where EquipLockState returns false, then
        // equips them and updates menupanel; for example, curindex 4 covers ids 3, 13 and 23.
        if (!player.EquipLockState(curindex - 1))
        {
            player.equipunlock(curindex - 1);
        }
        if (!player.EquipLockState(curindex + 9))
        {
            player.equipunlock(curindex + 9);
        }
        if (!player.EquipLockState(curindex + 19))
        {
            player.equipunlock(curindex + 19);
        }
        NGUITools.SetActive(Btn_Buy, false);
        NGUITools.SetActive(StartGameBtn, true);
        CanUnLock = false;
        player.equipreplace(curindex + 9);
        player.equipreplace(curindex + 19);
        player.equipreplace(curindex-1);
        menupanel.CarShow(curindex + 9);
        menupanel.WeaponShow(curindex + 19);
        menupanel.ChaorRenShpw(curindex - 1);
        // Turning the effect off and then on restarts it even if it was still active.
        JieSuoSucesseffect.SetActive(false);
        JieSuoSucesseffect.SetActive(true);
        player.weaponsort();
        player.carsort();
        player.chaorensort();
    }
    /// <summary>
    /// 购买完调用
    /// </summary>
    public void SelectEquipUnlock(int index)
    {
        // Same steps as the parameterless overload but for the given slot; curindex is left
        // unchanged.
        if (!player.EquipLockState(index - 1))
        {
            player.equipunlock(index - 1);
        }
        if (!player.EquipLockState(index + 9))
        {
            player.equipunlock(index + 9);
        }
        if (!player.EquipLockState(index + 19))
        {
            player.equipunlock(index + 19);
        }
        NGUITools.SetActive(Btn_Buy, false);
        NGUITools.SetActive(StartGameBtn, true);
        CanUnLock = false;
        player.equipreplace(index + 9);
        player.equipreplace(index + 19);
        player.equipreplace(index - 1);
        menupanel.CarShow(index + 9);
        menupanel.WeaponShow(index + 19);
        menupanel.ChaorRenShpw(index - 1);
        JieSuoSucesseffect.SetActive(false);
        JieSuoSucesseffect.SetActive(true);
        player.weaponsort();
        player.carsort();
        player.chaorensort();
    }
    /// <summary>
    /// 进入游戏选择装备时处理
    /// </summary>
    public void SelectEquip()
    {
        // Equips the current slot's three ids without checking or changing whether they are
        // unlocked.
        player.equipreplace(curindex + 9);
        player.equipreplace(curindex + 19);
        player.equipreplace(curindex - 1);
    }

    public void ForwardClick()
    {
        // Steps back and wraps from 1 to MaxIndex. If the new slot's chaoren id is the one already
        // worn as a full set, it steps once more: with chaorenid 2 and a full set, curindex 4 goes
        // to 3 and then to 2.
        curindex--;
        if (curindex < 1)
        {
            curindex = MaxIndex;
        }
        if(player.chaorenid == curindex-1&&IsHaveTaozhuan)
        {
            curindex--;
            if (curindex < 1)
            {
                curindex = MaxIndex;
            }
        }
        Hide();
        Show();
    }

    public void NextClick()
    {
        // Same as ForwardClick but moving forward, wrapping from MaxIndex back to 1.
        curindex++;
        if (curindex > MaxIndex)
        {
            curindex = 1;
        }
        if(player.chaorenid == curindex-1&&IsHaveTaozhuan)
        {
            curindex++;
            if (curindex > MaxIndex)
            {
                curindex = 1;
            }
        }
        Hide();
        Show();
    }

    private void init()
    {
        // IsHaveTaozhuan is computed here before Show runs; on slot 1, Show recomputes it from the
        // same three ids.
        if (player.chaorenid == player.carid % 10 && player.chaorenid == player.weaponid % 10)
        {
            IsHaveTaozhuan = true;
            if (curindex - 1 == player.chaorenid)
            {
                CanUnLock = false;
                NGUITools.SetActive(Btn_Buy,false);
                NGUITools.SetActive(StartGameBtn,true);
            }
            else
            {
                CanUnLock = true;
                NGUITools.SetActive(Btn_Buy,true);
                NGUITools.SetActive(StartGameBtn,false);
            }
            
        }
        else
        {
            IsHaveTaozhuan = false;
        }
        Show();
    }

    private void Show()
    {
        // For slots above 1, models are matched by comparing each menus name with the slot's ids
        // as decimal text, so every menus object must be named after its id.
        if (curindex > 1)
        {
            for (int i = 0; i < menus.Length; i++)
            {
                if (menus[i].name == (curindex - 1).ToString())
                {
                    menus[i].SetActive(true);
                    Curplayer = menus[i];
                    // The chaoren model starts at zero scale and ScaleRecove raises it to 1.5
                    // after 0.1 s; every branch of the check below schedules that same call.
                    Curplayer.transform.localScale = Vector3.zero;
                    if (curindex == 3||curindex == 2)
                    {
                        Invoke("ScaleRecove", 0.1f);
                    }
                    else if (curindex == 6 && IsStart)
                    {
                        Invoke("ScaleRecove", 0.1f);
                        IsStart = false;
                    }
                    else
                    {
                        Invoke("ScaleRecove", 0.1f);
                    }
                    // The shadow index is the chaoren id minus 1, so slot 2 uses menus_1[0].
                    menus_1[curindex - 2].ShadowShow();
                }
                else if (menus[i].name == (curindex + 9).ToString())
                {
                    menus[i].SetActive(true);
                }
                else if (menus[i].name == (curindex + 19).ToString())
                {
                    menus[i].SetActive(true);
                }
            }
            NGUITools.SetActive(ico.gameObject,true);
            // The set icon's sprite is named by the chaoren id as text.
            ico.GetComponent<UIButton>().normalSprite = (curindex - 1).ToString();
            CanUnLock = true;
            NGUITools.SetActive(Btn_Buy,true);
            NGUITools.SetActive(StartGameBtn,false);
            Audioplay(curindex - 1);
            menupanel.CarShow(curindex + 9);
            menupanel.WeaponShow(curindex + 19);
            menupanel.ChaorRenShpw(curindex - 1);
            // Runs last, so the Btn_Buy, StartGameBtn and CanUnLock values set just above are
            // replaced according to whether all three ids are unlocked.
            LockStateJuge();
        }
        else
        {
            // Slot 1 shows the equipped chaoren, car and weapon by matching menus names to the
            // player's ids; the set icon appears only when those three form a full set.
            NGUITools.SetActive(ico.gameObject,false);
            for(int i=0;i<menus.Length;i++)
            {
                if (menus[i].name == player.chaorenid.ToString())
                {
                    menus[i].SetActive(true);
                    Curplayer = menus[i];
                    Curplayer.transform.localScale = Vector3.zero;
                    if (menus[i].name == "2" || menus[i].name == "1")
                    {
                        Invoke("ScaleRecove", 0.1f);
                    }
                    else
                    {
                        Invoke("ScaleRecove", 0.1f);
                    }
                    // chaorenid must be 1 or more here to index menus_1.
                    menus_1[player.chaorenid - 1].ShadowShow();
                }
                else if(menus[i].name == player.carid.ToString())
                {
                    menus[i].SetActive(true);
                }
                else if(menus[i].name == player.weaponid.ToString())
                {
                    menus[i].SetActive(true);
                }
            }
            CanUnLock = true;
            NGUITools.SetActive(Btn_Buy,false);
            NGUITools.SetActive(StartGameBtn,true);
            Audioplay(player.chaorenid);
            menupanel.CarShow(player.carid);
            menupanel.WeaponShow(player.weaponid);
            menupanel.ChaorRenShpw(player.chaorenid);
            if (player.chaorenid == player.carid % 10 && player.chaorenid == player.weaponid % 10)
            {
                NGUITools.SetActive(ico.gameObject, true);
                ico.GetComponent<UIButton>().normalSprite = player.chaorenid.ToString();
                IsHaveTaozhuan = true;
            }
            else
            {
                IsHaveTaozhuan = false;
            }
        }
    }

    public void Hide()
    {
        // Deactivates every model and hides every shadow; callers run it before showing another
        // slot.
        for(int i=0;i<menus.Length;i++)
        {
            menus[i].SetActive(false);
        }
        for(int j=0;j<menus_1.Length;j++)
        {
            menus_1[j].ShadowHide();
        }
    }

    private void ScaleRecove()
    {
        // Called by name through Invoke in Show, so renaming it breaks those calls.
        Curplayer.transform.localScale = Vector3.one * 1.5f;
    }

    private void LockStateJuge()
    {
        // If all three ids of the slot are unlocked, the start button is shown and unlocking is
        // disabled; if any one is still locked, the buy button is shown and UnlockClick is
        // enabled.
        if(player.EquipLockState(curindex - 1)&&player.EquipLockState(curindex + 9)&&player.EquipLockState(curindex + 19))
        {
            CanUnLock = false;
            NGUITools.SetActive(Btn_Buy,false);
            NGUITools.SetActive(StartGameBtn,true);
        }
        else
        {
            CanUnLock = true;
            NGUITools.SetActive(Btn_Buy, true);
            NGUITools.SetActive(StartGameBtn, false);
        }
    }

    private void Audioplay(int id)
    {
        // Chaoren ids 1 to 5 each have an entrance clip; any other id plays nothing.
        switch(id)
        {
            case 1:
                Player.GetInstance().playeraudioplay("jiekechuchang");
                break;
            case 2:
                Player.GetInstance().playeraudioplay("aisichuchang");
                break;
            case 3:
                Player.GetInstance().playeraudioplay("saiwenchuchang");
                break;
            case 4:
                Player.GetInstance().playeraudioplay("tailuochuchang");
                break;
            case 5:
                Player.GetInstance().playeraudioplay("zufeichuchang");
                break;
        }
    }

    private void liucheng1(bool flag)
    {
        // Runs through LiBaoCenter.booldel; a false flag moves the panel to slot 5 and sets
        // tiaozuan so UnlockClick stops subscribing, while a true flag does nothing. liucheng2 to
        // liucheng4 differ only in the target slot.
        if (!flag)
        {
            Hide();
            curindex = 5;
            init();
            tiaozuan = true;
        }
    }
    private void liucheng2(bool flag)
    {
        if (!flag)
        {
            Hide();
            curindex = 4;
            init();
            tiaozuan = true;
        }
    }
    private void liucheng3(bool flag)
    {
        if (!flag)
        {
            Hide();
            curindex = 3;
            init();
            tiaozuan = true;
        }
    }
    private void liucheng4(bool flag)
    {
        if (!flag)
        {
            Hide();
            curindex = 2;
            init();
            tiaozuan = true;
        }
    }
    private void JugeTiaozuan()
    {
        // Checks sets from the highest down and starts on the first whose chaoren, car or weapon
        // is still locked. For example, if ids 5, 15 and 25 are unlocked but 14 is locked,
        // curindex becomes 5. If no set for slots 3 to 6 has a locked item, curindex keeps its
        // initial 1.
        if(!player.EquipLockState(5)||!player.EquipLockState(15)||!player.EquipLockState(25))
        {
            tiaozuan = false;
            curindex = 6;
        }
        else if(!player.EquipLockState(4)||!player.EquipLockState(14)||!player.EquipLockState(24))
        {
            tiaozuan = false;
            curindex = 5;
        }
        else if(!player.EquipLockState(3)||!player.EquipLockState(13)||!player.EquipLockState(23))
        {
            tiaozuan = false;
            curindex = 4;
        }
        else if(!player.EquipLockState(2)||!player.EquipLockState(12)||!player.EquipLockState(22))
        {
            tiaozuan = false;
            curindex = 3;
        }
        else if(!player.EquipLockState(5)||!player.EquipLockState(15)||!player.EquipLockState(25))
        {
            tiaozuan = true;
            curindex = 1;
        }
    }

    public void EquipStateUpdate()
    {
        // Refreshes menupanel for the current slot without changing ownership or equipment.
        menupanel.CarShow(curindex + 9);
        menupanel.WeaponShow(curindex + 19);
        menupanel.ChaorRenShpw(curindex - 1);
    }
}
