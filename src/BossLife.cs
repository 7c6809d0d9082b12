/*
 * Keeps a boss's hit points and reports them to the CenterFPU HUD. Init must run first: it takes
 * the base HP looked up by Monsterid and scales it by a multiplier. Each BeATK lowers HP and
 * updates the bar. The first drop to zero or below runs death, which reports the kill, spawns the
 * death effect and a gold drop, and destroys the object.
 */
using UnityEngine;

public class BossLife : MonoBehaviour {

    private int maxhp;

    private int curhp;

    public Transform head;

    private GameObject hud;

    [SerializeField]
    private int Monsterid;

    private int temp;

    [SerializeField]
    private GameObject DeathEffect;

    private bool isdeath;

    public void Init(float MonsterHpAddPer)
    {
        // HP is truncated to an int, so base 1000 with multiplier 1.5 gives 1500, and 1.0005 gives
        // 1000.
        maxhp = (int)(Player.GetInstance().GetMonsterHPById(Monsterid)*MonsterHpAddPer);
        curhp = maxhp;

        CenterFPU.Getinstance.BossHudUpdate((float)curhp / maxhp);
    }

    public int GetId() {
        return Monsterid;
    }

    /// <summary>
    /// 被攻击
    /// </summary>
    public void BeATK(int dmage)
    {
        // The damage reported is capped at the HP left. With 30 HP, a 50 hit reports 30 while
        // curhp drops to -20, so the bar ratio can go negative.
        int rest = curhp - dmage;
        temp = dmage;
        if (rest < 0)
        {
            temp = curhp;
        }
        curhp -= dmage;
        CenterFPU.Getinstance.hurtoutUpdate(temp);

        CenterFPU.Getinstance.BossHudUpdate((float)curhp / maxhp);
        if (hud != null)
            hud.GetComponent<UISlider>().value = (float)curhp / maxhp;
        // isdeath keeps a second hit in the same frame from running death again before the
        // deferred Destroy takes the boss away.
        if (curhp <= 0 && !isdeath)
        {
            death();
        }
    }
    /// <summary>
    /// 死亡
    /// </summary>
    void death()
    {
        isdeath = true;

        // In UnlimitedModel the boss adds to a kill count. Otherwise the kill is reported through
        // BosskillUpdate.
        if (Player.GetInstance().GameModel == "UnlimitedModel")
        {
            CenterFPU.Getinstance.BossKillNumUpdate(1);
        }
        else
        {
            CenterFPU.Getinstance.BosskillUpdate(true);
        }





        CenterFPU.Getinstance.enemyReduce(this.gameObject);


        if (hud != null) Destroy(hud);

        if (DeathEffect != null)
        {
            GameObject effect = Instantiate(DeathEffect);
            effect.transform.position = transform.position;
            effect.SetActive(true);
        }

        
        dropitem();

        Destroy(this.gameObject);
       
    }
    /// <summary>
    /// 血量隐藏
    /// </summary>
    public void HudHide()
    {
        if (hud != null)
            Destroy(hud);
    }
    /// <summary>
    /// 金币掉落
    /// </summary>
    void dropitem()
    {
        // One unit of gold appears where the boss died.
        GameObject jinbi = Instantiate(CenterFPU.Getinstance.jinbi);
        jinbi.transform.position = transform.position;
        jinbi.GetComponent<DropItem>().init("gold", 1);
        jinbi.SetActive(true);
    }
}
