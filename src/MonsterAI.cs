/*
 * Times a monster's attacks and moves it between lanes. Once StartATKState(true) is called, as
 * MonsterControl does in range, FixedUpdate counts timetemp down. Around the halfway mark it picks
 * a new lane, which Move slides to when IsCanMoveAuto is set. At zero it rolls a chance to play
 * the ATK animation and start the id-specific attack. Ids 1 and 2 drive Monster01Skill2 or
 * Monster02Skill and pause MonsterControl for 1 s. Ids 3 and 4 spawn a bullet at ATKPoint.
 */
using System;
using System.Collections;
using UnityEngine;
public class MonsterAI : MonoBehaviour
{
    /// <summary>
    /// An attack fires when Random.Range(0, 10000) returns more than AttackPer * 10000. With 0.5
    /// that is 4999 of 10000 values, so a higher AttackPer means fewer attacks.
    /// </summary>
    private float AttackPer = 0.5f;
    public float ATKTime;
    private float timetemp;
    public bool StartAtk;
    public Animator manim;
    public Transform ATKPoint;
    private Vector3 moveforward;
    private int Atkvalue;
    public GameObject zidantest;
    [SerializeField]
    private bool CanATK;
    [SerializeField]
    private bool GameStop;
    private int monsterid;
    private int trackindextemp;
    public bool IsATKState;
    private MonsterLife monsterlife;
    private GameObject EffectClone;
    private ArrayList Trackindexs = new ArrayList();
    private bool IsCanMoveAuto;
    private bool StartMove;
    private bool FirstMove;
    private MonsterControl monstercontrol;
    private float Distance_X;
    private float distance;
    private void Awake()
    {
        this.moveforward = new Vector3(0f, 0f, 1f);
        this.monsterid = base.GetComponent<MonsterLife>().GetId();
        this.monstercontrol = base.GetComponent<MonsterControl>();
        for (int i = -2; i <= 2; i++)
        {
            this.Trackindexs.Add(i);
        }
        // Removing the current lane makes the first pick a lane other than the one the monster is
        // on.
        if (this.Trackindexs.Contains(this.monstercontrol.curTrackIndex))
        {
            this.Trackindexs.Remove(this.monstercontrol.curTrackIndex);
        }
        // Awake runs before MonsterControl.Start randomizes distcane, so this keeps the inspector
        // value.
        this.distance = this.monstercontrol.distcane;
        this.monsterlife = base.GetComponent<MonsterLife>();
    }
    public void init(float curAtkper)
    {
        // Damage is the per-id base from Player scaled by curAtkper and truncated: 25 * 0.3 = 7.5
        // gives 7. CanATK stays false until this runs, so init must be called before any attack
        // can fire.
        this.Atkvalue = Player.GetInstance().GetMonsterHurtById(base.GetComponent<MonsterLife>().GetId());
        this.Atkvalue = (int)(this.Atkvalue * curAtkper);
        this.CanATK = true;
    }
    private void FixedUpdate()
    {
        if (this.GameStop)
        {
            return;
        }
        if (this.StartAtk && !this.StartMove)
        {
            // timetemp starts at 0, so the first step after StartAtk picks a lane at once and the
            // next step rolls for an attack. After that, each cycle counts ATKTime down and picks
            // a lane at the halfway mark only if the previous roll attacked and reset FirstMove.
            // While StartMove is true the countdown pauses and Move runs instead.
            this.timetemp -= Time.deltaTime;
            if (this.timetemp <= this.ATKTime / 2f && !this.FirstMove)
            {
                if (this.IsCanMoveAuto)
                {
                    this.StartMove = true;
                }
                this.FirstMove = true;
                this.trackindextemp = this.GetRangeTrackIndex();
                // Lanes are 3.2 units apart, so indices -2 to 2 map to x from -6.4 to 6.4.
                this.Distance_X = this.trackindextemp * 3.2f;
            }
            else if (this.timetemp <= 0f && this.CanATK)
            {
                this.timetemp = this.ATKTime;
                if (UnityEngine.Random.Range(0, 10000) > this.AttackPer * 10000f)
                {
                    this.manim.SetBool("ATK", true);
                    this.StartAttack();
                    this.FirstMove = false;
                    this.IsATKState = true;
                }
            }
        }
        else if (this.IsCanMoveAuto && this.StartMove)
        {
            this.Move();
        }
    }
    private void StartAttack()
    {
        switch (this.monsterid)
        {
            case 1:
                // For ids 1 and 2 the skill starts now and the ATK animation flag clears after 0.3
                // s. Ids 3 and 4 also wait 0.3 s before firing. Other ids do nothing.
                base.StartCoroutine(this.Wait(0.3f, "run"));
                this.StartAtkEffect();
                break;
            case 2:
                base.StartCoroutine(this.Wait(0.3f, "run"));
                this.StartAtkEffect();
                break;
            case 3:
                base.StartCoroutine(this.Wait(0.3f, "run"));
                base.StartCoroutine(this.Wait(0.3f, "atk"));
                break;
            case 4:
                base.StartCoroutine(this.Wait(0.3f, "run"));
                base.StartCoroutine(this.Wait(0.3f, "atk"));
                break;
        }
    }
    private IEnumerator Wait(float time, string type)
    {
        yield return new WaitForSeconds(time);
        if (type == "atk")
        {
            this.StartAtkEffect();
        }
        else if (type == "run")
        {
            this.manim.SetBool("ATK", false);
        }
        yield break;
    }
    public void CanATKState(bool flag)
    {
        this.CanATK = flag;
    }
    public void StartATKState(bool state)
    {
        this.StartAtk = state;
    }
    public void GameStopState(bool state)
    {
        this.GameStop = state;
    }
    private void test1()
    {
        this.monstercontrol.GameStopState(false);
    }
    private void StartAtkEffect()
    {
        switch (this.monsterid)
        {
            case 1:
                base.GetComponent<Monster01Skill2>().SetDmage(this.Atkvalue);
                base.GetComponent<Monster01Skill2>().StartAttack();
                // Freezing MonsterControl keeps its speed logic out for the 1 s until test1
                // releases it.
                this.monstercontrol.GameStopState(true);
                base.Invoke("test1", 1f);
                break;
            case 2:
                base.GetComponent<Monster02Skill>().dmage = this.Atkvalue;
                base.GetComponent<Monster02Skill>().StartAttack();
                this.monstercontrol.GameStopState(true);
                base.Invoke("test1", 1f);
                break;
            case 3:
                // The alive check is needed because this runs 0.3 s after the roll, and the
                // monster may have died in between.
                if (!this.monsterlife.IsDeath)
                {
                    GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.zidantest);
                    this.EffectClone = bullet;
                    bullet.transform.position = this.ATKPoint.position;
                    // Init takes a positional array, so the order of these entries must match what
                    // EffectAtk_Monster.Init reads.
                    bullet.GetComponent<EffectAtk_Monster>().Init(new object[]
                    {
                        "Player",
                        this.moveforward,
                        base.GetComponent<MonsterControl>().curspeed,
                        this.Atkvalue,
                        45f,
                        this.monsterid,
                        new Vector2(0f, 0f)
                    });
                    bullet.SetActive(true);
                    CenterFPU.Getinstance.ZidanAdd(bullet);
                }
                break;
            case 4:
                if (!this.monsterlife.IsDeath)
                {
                    GameObject bullet = UnityEngine.Object.Instantiate<GameObject>(this.zidantest);
                    this.EffectClone = bullet;
                    bullet.transform.position = this.ATKPoint.position;
                    bullet.GetComponent<EffectAtk_Monster>().Init(new object[]
                    {
                        "Player",
                        this.moveforward,
                        base.GetComponent<MonsterControl>().curspeed,
                        this.Atkvalue,
                        10f,
                        this.monsterid,
                        new Vector2(0f, 0f)
                    });
                    bullet.SetActive(true);
                    CenterFPU.Getinstance.ZidanAdd(bullet);
                }
                break;
        }
    }
    private void Move()
    {
        // Lerp with t = Time.deltaTime closes that fraction of the remaining gap per step. For
        // example, 0.02 of a 6.4 gap moves 0.128. The approach keeps slowing, so the 0.4 tolerance
        // is what ends it.
        base.transform.position = new Vector3(Mathf.Lerp(base.transform.position.x, this.Distance_X, Time.deltaTime), base.transform.position.y, base.transform.position.z);
        if (Mathf.Abs(base.transform.position.x - this.Distance_X) <= 0.4f)
        {
            this.StartMove = false;
        }
    }
    private int GetRangeTrackIndex()
    {
        // Once every lane has been drawn, the pool refills with all five, so the current lane can
        // come up again.
        if (this.Trackindexs.Count <= 0)
        {
            for (int i = -2; i <= 2; i++)
            {
                this.Trackindexs.Add(i);
            }
        }
        int trackIndex = (int)this.Trackindexs[UnityEngine.Random.Range(0, this.Trackindexs.Count)];
        this.Trackindexs.Remove(trackIndex);
        return trackIndex;
    }
    public void DestoryAttackEffect()
    {
    }
}
