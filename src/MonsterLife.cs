/*
 * Tracks a monster's hit points and carries out its removal. Init sets HP from the Player table
 * scaled by a multiplier. BeATK subtracts damage, reports hurt numbers, landed damage, combo and
 * boss HUD to CenterFPU, shrinks the HUD bar and calls death when HP reaches zero. death counts
 * the kill, rolls a drop and plays the effect and sound. For ids up to 4 it freezes MonsterAI and
 * MonsterControl, launches the body and destroys it after 1 s; other ids go at once. Death removes
 * the monster with no kill count or drop.
 */
using System;
using UnityEngine;
public class MonsterLife : MonoBehaviour
{
    public enum MonsterType
    {
        Monster,
        Boss
    }
    [SerializeField]
    private int maxhp;
    [SerializeField]
    private int curhp;
    [SerializeField]
    private int Monsterid;
    [SerializeField]
    private GameObject DeathEffect;
    public Transform head;
    private GameObject hud;
    public Animator anim;
    private int landedDamage;
    /// <summary>
    /// isdeath keeps death from running twice; IsDeath is the public flag MonsterAI reads before
    /// firing.
    /// </summary>
    private bool isdeath;
    public GameObject Hud;
    private GameObject Hudsprite;
    private MonsterAI monsterAI;
    private int TaskID;
    [HideInInspector]
    public bool IsDeath;
    public MonsterLife.MonsterType monstertype;
    /// <summary>
    /// dmage totals landed damage; startdemage gates a 1 s timer that resets that total.
    /// </summary>
    private int dmage;
    private bool startdemage;
    private void Start()
    {
        this.Hudsprite = this.Hud.transform.Find("hud").gameObject;
        this.monsterAI = base.GetComponent<MonsterAI>();
    }
    public void Init(float MonsterHpAddPer)
    {
        // HP is the Player base for this id times MonsterHpAddPer, truncated: 200 * 1.25 = 250.
        // curhp is refilled to match.
        this.maxhp = (int)(Player.GetInstance().GetMonsterHPById(this.Monsterid) * MonsterHpAddPer);
        this.curhp = this.maxhp;
    }
    public int GetId()
    {
        return this.Monsterid;
    }
    public int getHud()
    {
        return this.curhp;
    }
    public void BeATK(int dmage)
    {
        // The HP bar appears on the first hit that lands while the monster still has HP.
        if (!this.Hud.activeInHierarchy && this.curhp > 0)
        {
            this.Hud.SetActive(true);
        }
        int hpLeft = this.curhp - dmage;
        this.landedDamage = dmage;
        // landedDamage is the damage that actually landed: with 30 hp and a 50 hit it counts 30.
        if (hpLeft < 0)
        {
            this.landedDamage = this.curhp;
        }
        // The floating number shows ten times the raw damage, so a 50 hit shows 500, even when the
        // hit exceeds the HP left.
        CenterFPU.Getinstance.CreateHurtNum(this.head, dmage * 10);
        this.curhp -= dmage;
        CenterFPU.Getinstance.hurtoutUpdate(this.landedDamage);
        if (this.monstertype == MonsterLife.MonsterType.Boss)
        {
            // curhp can be negative here because the clamp comes after. Max keeps the boss
            // fraction at 0 or above: 30 hp hit for 50 gives -20 and a fraction of 0.
            CenterFPU.Getinstance.BossHudUpdate((float)Mathf.Max(this.curhp, 0) / this.maxhp);
        }
        if (this.curhp < 0)
        {
            this.curhp = 0;
        }
        // The bar width is the HP fraction along x, so 75 of 100 gives 0.75.
        this.Hudsprite.transform.localScale = new Vector3((float)this.curhp / this.maxhp, 1f, 1f);
        CenterFPU.Getinstance.ComboStart();
        // Hits can still arrive during the 1 s before removal; isdeath stops them from running
        // death again.
        if (this.curhp <= 0 && !this.isdeath)
        {
            this.death();
        }
        this.dmage += this.landedDamage;
        if (this.startdemage)
        {
            this.startdemage = false;
            base.Invoke("dmagelog", 1f);
        }
    }
    private void death()
    {
        this.IsDeath = true;
        // Cancels the TimeHelper timer stored by SetTaskId, unless it is -1.
        if (this.TaskID != -1)
        {
            TimeHelper.GetInstance.DelTimer(this.TaskID);
        }
        // Ids up to 4 stay for 1 s so the death animation and launch can play before Test destroys
        // them.
        if (this.Monsterid <= 4 && base.gameObject != null)
        {
            base.Invoke("Test", 1f);
        }
        this.isdeath = true;
        // Ids 3 and 4 fire bullets, so their attacks are switched off.
        if (this.Monsterid == 3 || this.Monsterid == 4)
        {
            this.monsterAI.DestoryAttackEffect();
            this.monsterAI.CanATKState(false);
        }
        if (this.Monsterid == 8)
        {
            CenterFPU.Getinstance.voiddel = null;
        }
        // Ordinary monsters add to the kill count and use the monster drop table. Bosses update a
        // boss count in UnlimitedModel, or a boss-killed flag otherwise, and use the boss table.
        if (this.monstertype == MonsterLife.MonsterType.Monster)
        {
            CenterFPU.Getinstance.monsterkillUpdate(1, this.Monsterid);
            CenterFPU.Getinstance.enemyReduce(base.gameObject);
            this.dropitem_monster();
        }
        else
        {
            if (Player.GetInstance().GameModel == "UnlimitedModel")
            {
                CenterFPU.Getinstance.BossKillNumUpdate(1);
            }
            else
            {
                CenterFPU.Getinstance.BosskillUpdate(true);
            }
            CenterFPU.Getinstance.enemyReduce(base.gameObject);
            this.dropitem_boss();
        }
        if (this.hud != null)
        {
            UnityEngine.Object.Destroy(this.hud);
        }
        if (this.DeathEffect != null)
        {
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.DeathEffect);
            // The effect takes the monster's x and z but keeps the prefab's own height.
            effect.transform.position = new Vector3(base.transform.position.x, this.DeathEffect.transform.position.y, base.transform.position.z);
            effect.SetActive(true);
        }
        Player.GetInstance().shengjiaudioplay("guaishousiwang");
        this.Hud.SetActive(false);
        this.anim.SetBool("Death", true);
        if (this.Monsterid <= 4)
        {
            // Stopping AI and movement first keeps their FixedUpdate from overwriting the velocity
            // given by the launch force of (0, 1100, 5000).
            base.GetComponent<MonsterAI>().GameStopState(true);
            base.GetComponent<MonsterControl>().GameStopState(true);
            base.GetComponent<MonsterControl>().DestoryPlayerPoint();
            base.GetComponent<Rigidbody>().AddForce(new Vector3(0f, 1.1f, 5f) * 1000f);
            if (this.monstertype == MonsterLife.MonsterType.Monster)
            {
                CenterFPU.Getinstance.enemyReduce(base.gameObject);
                return;
            }
            CenterFPU.Getinstance.enemyReduce(base.gameObject);
            return;
        }
        else
        {
            if (this.monstertype == MonsterLife.MonsterType.Monster)
            {
                CenterFPU.Getinstance.enemyReduce(base.gameObject);
            }
            else
            {
                CenterFPU.Getinstance.enemyReduce(base.gameObject);
            }
            // Ids above 4 are removed at once, with no delay.
            UnityEngine.Object.Destroy(base.gameObject);
            return;
        }
    }
    private void Test()
    {
        if (base.gameObject != null)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
    public void Death()
    {
        // Unlike death, this skips the kill count, drop, sound and animation, and destroys the
        // object immediately.
        this.IsDeath = true;
        if (this.hud != null)
        {
            UnityEngine.Object.Destroy(this.hud);
        }
        if (this.DeathEffect != null)
        {
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.DeathEffect);
            effect.transform.position = new Vector3(base.transform.position.x, this.DeathEffect.transform.position.y, base.transform.position.z);
            effect.SetActive(true);
        }
        if (this.Monsterid == 8)
        {
            CenterFPU.Getinstance.voiddel = null;
        }
        if (this.monstertype == MonsterLife.MonsterType.Monster)
        {
            CenterFPU.Getinstance.enemyReduce(base.gameObject);
        }
        if (this.TaskID != -1)
        {
            TimeHelper.GetInstance.DelTimer(this.TaskID);
        }
        if (this.Monsterid == 3 || this.Monsterid == 4)
        {
            base.GetComponent<MonsterAI>().DestoryAttackEffect();
        }
        UnityEngine.Object.Destroy(base.gameObject);
    }
    public void HudHide()
    {
    }
    private void dropitem_monster()
    {
        // roll is 0 to 999. 0 to 500 drops nothing (501 values), 501 to 900 drops 1 to 4 coins,
        // 901 to 940 item3, 941 to 960 zuanshi, and 961 to 999 item4 (39 values).
        int roll = UnityEngine.Random.Range(0, 1000);
        if (roll <= 500)
        {
            return;
        }
        if (500 < roll && roll <= 900)
        {
            int coinCount = UnityEngine.Random.Range(1, 5);
            for (int i = 0; i < coinCount; i++)
            {
                GameObject coin = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.jinbi);
                // Coins are spaced 2 units apart starting 20 ahead, so three coins land at z + 20,
                // 22 and 24.
                coin.transform.position = new Vector3(base.transform.position.x, coin.transform.position.y, base.transform.position.z + 20f + i * 2);
                if (Player.GetInstance().item1xiaogouhave)
                {
                    coin.GetComponent<DropItem>().init("gold", 1);
                }
                else
                {
                    coin.GetComponent<DropItem>().init("gold", 1);
                }
                coin.isStatic = true;
                coin.SetActive(true);
            }
            return;
        }
        if (roll <= 940 && roll > 900)
        {
            GameObject item3 = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.item3);
            item3.transform.position = new Vector3(base.transform.position.x, item3.transform.position.y, base.transform.position.z + 20f);
            item3.GetComponent<DropItem>().init("skill3", 1);
            item3.isStatic = true;
            item3.SetActive(true);
            return;
        }
        if (roll <= 960 && roll > 940)
        {
            GameObject zuanshi = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.zuanshi);
            zuanshi.transform.position = new Vector3(base.transform.position.x, zuanshi.transform.position.y, base.transform.position.z + 20f);
            zuanshi.GetComponent<DropItem>().init("zuanshi", 1);
            zuanshi.isStatic = true;
            zuanshi.SetActive(true);
            return;
        }
        if (roll <= 1000 && roll > 960)
        {
            GameObject item4 = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.item4);
            item4.transform.position = new Vector3(base.transform.position.x, item4.transform.position.y, base.transform.position.z + 20f);
            item4.GetComponent<DropItem>().init("skill4", 1);
            item4.isStatic = true;
            item4.SetActive(true);
        }
    }
    private void dropitem_boss()
    {
        // The boss table over 0 to 999: 0 to 300 nothing, 301 to 600 coins, 601 to 800 item3, 801
        // to 900 zuanshi, 901 to 999 item4. Boss drops are not marked static.
        int roll = UnityEngine.Random.Range(0, 1000);
        if (roll <= 300)
        {
            return;
        }
        if (300 < roll && roll <= 600)
        {
            int coinCount = UnityEngine.Random.Range(1, 5);
            for (int i = 0; i < coinCount; i++)
            {
                GameObject coin = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.jinbi);
                coin.transform.position = new Vector3(base.transform.position.x, coin.transform.position.y, base.transform.position.z + 20f + i * 2);
                if (Player.GetInstance().item1xiaogouhave)
                {
                    coin.GetComponent<DropItem>().init("gold", 1);
                }
                else
                {
                    coin.GetComponent<DropItem>().init("gold", 1);
                }
                coin.SetActive(true);
            }
            return;
        }
        if (roll <= 800 && roll > 600)
        {
            GameObject item3 = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.item3);
            item3.transform.position = new Vector3(base.transform.position.x, item3.transform.position.y, base.transform.position.z + 20f);
            item3.GetComponent<DropItem>().init("skill3", 1);
            item3.SetActive(true);
            return;
        }
        if (roll <= 900 && roll > 800)
        {
            GameObject zuanshi = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.zuanshi);
            zuanshi.transform.position = new Vector3(base.transform.position.x, zuanshi.transform.position.y, base.transform.position.z + 20f);
            zuanshi.GetComponent<DropItem>().init("zuanshi", 1);
            zuanshi.SetActive(true);
            return;
        }
        if (roll <= 1000 && roll > 900)
        {
            GameObject item4 = UnityEngine.Object.Instantiate<GameObject>(CenterFPU.Getinstance.item4);
            item4.transform.position = new Vector3(base.transform.position.x, item4.transform.position.y, base.transform.position.z + 20f);
            item4.GetComponent<DropItem>().init("skill4", 1);
            item4.SetActive(true);
        }
    }
    private void dmagelog()
    {
        // Re-arms the timer gate and starts a new damage total.
        this.startdemage = true;
        this.dmage = 0;
    }
    public void SkillHurt()
    {
        // Plays only the death effect; HP and state are left untouched.
        if (this.DeathEffect != null)
        {
            GameObject effect = UnityEngine.Object.Instantiate<GameObject>(this.DeathEffect);
            effect.transform.position = new Vector3(base.transform.position.x, this.DeathEffect.transform.position.y, base.transform.position.z);
            effect.SetActive(true);
        }
    }
    public void SetTaskId(int id)
    {
        // Stored so death and Death can cancel this timer; -1 means there is none.
        this.TaskID = id;
    }
    public void HPShow(bool state)
    {
        this.Hud.SetActive(state);
    }
}
