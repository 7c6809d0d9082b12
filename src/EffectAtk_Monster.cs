/*
 * Runs an enemy projectile whose visible parts are child objects. Init sets the target tag,
 * velocity, damage, lifetime and a spawn offset, then SetmoveType maps a pattern id to a MoveType
 * and schedules timed steps through Invoke. While IsStartMove is true, FixedUpdate applies the
 * chosen pattern, and BulletShow reveals the bullets after shoottime. EffectColiider on a child
 * forwards contacts to Tirrger, but some patterns pass the damage to EffectCollider_Atk components
 * instead.
 */
using UnityEngine;

public class EffectAtk_Monster : MonoBehaviour {
    private string EnemyTag;
    public int dmage = 10;
    [SerializeField]
    private float destorytime;
    public GameObject HitEffect;
    public GameObject HitEffect_Player;
    public GameObject bullet;
    public GameObject bullet1;
    public GameObject bullet2;
    public GameObject shooting;
    public float shoottime;//让特效等待而开启的时间
    private bool BulletCanmove = false;
    private int MoveType;
    private bool IsStartMove = false;
    private Transform player;
    private float xfactor;
    private float yfactor;
    private Vector3 moveforward;
    private float speed;
    private Rigidbody rigidbody;
    public float FallMovetime;
    private bool Boss7EffectCanMove = false;
    private bool LineMoveWait=false;//把这设为true后，子弹会逐渐减速

    private float xfactor1;//8角色射击会用到的变量
    private float xfactor2;//8角色射击会用到的变量
    private float xfactor3;
    private bool SlashMove_XYMove;//等于true的时候会XY变动再直线出去，设为false时候正常直线
    private float Ymax_ParabolaMove;
    private float Ymin_ParabolaMove;
    private float ParabolaMoveTimetemp;

	void Start () {
        if (destorytime != 0)
        {
            Destroy(this.gameObject, destorytime);
            Invoke("AutoDestory", destorytime);
        }
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
	}
    public void Tirrger(string tag,GameObject other)
    {
        // Any forwarded contact, even a Track hit, hides the bullet and halts the FixedUpdate
        // pattern, while the rigidbody keeps its current velocity.
        bullet.SetActive(false);
        IsStartMove = false;
        if (tag=="WuDiHuDun" && EnemyTag=="Player")
        {
            destoryByhandle();
        }else if(tag =="Player" && EnemyTag=="Player")
        {
            if (!CenterFPU.Getinstance.Isinvincible())
            {
                CenterFPU.Getinstance.BeATK(dmage);
                if (HitEffect_Player != null)
                {
                    HitEffect_Player.transform.parent = other.transform;
                    HitEffect_Player.transform.localPosition = Vector3.zero;
                    HitEffect_Player.transform.localScale = Vector3.one;
                    HitEffect_Player.SetActive(true);
                }
                if (HitEffect != null)
                {
                    HitEffect.transform.parent = other.transform;
                    HitEffect.transform.localPosition = new Vector3(0, 1f, 0);
                    HitEffect.transform.localScale = Vector3.one;
                    HitEffect.SetActive(true);
                }
            }
        }else if (tag=="Track")
        {
            if (HitEffect != null)
            {
                HitEffect.SetActive(true);
            }
        }
        // On the first contact after BulletShow, the projectile continues 20 slower: speed 30
        // leaves the velocity at moveforward times 10. Clearing the flag means later contacts skip
        // this.
        if (Boss7EffectCanMove)
        {
            Boss7EffectCanMove = false;
            rigidbody.velocity = moveforward * (speed-20f);
        }
    }
    //0：攻击目标的标签 1：移动方向 2：子弹速度 3：子弹攻击力 4：销毁时间----------------
    //5：子弹的移动类型 6：XY偏移-----------------------
    public void Init(params object[] args)
    {
        // args[5] and args[6] are read without a length check, so callers must pass at least seven
        // values. Each slot must hold the exact boxed type: float for 2 and 4, int for 3 and 5,
        // Vector2 for 6.
        EnemyTag = args[0].ToString();
        moveforward = (Vector3)args[1];
        speed = (float)args[2];
        //发射的方向
        rigidbody = GetComponent<Rigidbody>();
        rigidbody.velocity = moveforward * speed;
        dmage = (int)args[3];
        if (args.Length >= 5)
        {
            destorytime = (float)args[4];
            Destroy(this.gameObject, destorytime);
            Invoke("AutoDestory", destorytime);
        }
        if (player == null)
        {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }
        xfactor = ((Vector2)args[6]).x;
        // The y target is relative to the player's height at launch, so offset 2 with player y 1
        // gives yfactor 3. The x value is used as an absolute world x.
        yfactor = ((Vector2)args[6]).y + player.transform.position.y;
        SetmoveType((int)args[5]);      
        Invoke("BulletShow", shoottime);
    }
    private void AutoDestory()
    {
        CenterFPU.Getinstance.ZidanReduce(gameObject);
    }
    private void destoryByhandle()
    {
        CenterFPU.Getinstance.ZidanReduce(gameObject);
        Destroy(this.gameObject);
    }

    private void BulletShow()
    {
        BulletCanmove = true;
        bullet.SetActive(true);
        Boss7EffectCanMove = true;
        if (bullet1!=null)
        {
            bullet1.SetActive(true);
        }
        if (bullet2 != null)
        {
            bullet2.SetActive(true);
        }
    }
    void FixedUpdate()
    {
        if (IsStartMove)
        {
            // MoveType is the internal pattern number from SetmoveType, not the id passed in
            // args[5]; id 8, for example, runs case 6.
            switch (MoveType)
            {
                case 1://直线移动
                    LineMove();
                    break;
                case 2://顺向移动
                    SlashMove_Y();
                    break;
                case 3://抛物线移动
                    ParabolaMove();
                    break;
                case 4:
                    FallMove();
                    break;
                case 5:
                    SlashMove_X();
                    break;
                case 6:
                    SlashMove_XY();//带y偏移移动
                    break;
                case 7:
                    Boss7EffectMove();
                    break;
                default:
                    break;
            }
        }
    }
    private void Boss7EffectMove()
    {
        if (Boss7EffectCanMove)
        {
            // Moves the bullet child up to 1 unit per physics step toward y 0 and z one unit past
            // the player, keeping its x.
            bullet.transform.position = Vector3.MoveTowards(bullet.transform.position, new Vector3(bullet.transform.position.x,0f,player.transform.position.z + 1f), 1f);       
        }
    }
    private void LineMoveWaitStart()
    {
        LineMoveWait = true;
    }
    private void LineMove()
    {
        if (LineMoveWait)
        {
            // In FixedUpdate Time.deltaTime is the fixed step, so speed drops 30 per second; from
            // 45 it reaches the floor of 10 in about 1.17 s.
            speed -= Time.deltaTime * 30f;
        }
        if (speed < 10f)
        {
            speed = 10f;
        }
        rigidbody.velocity = moveforward * speed;
    }
    private void SlashMove_Y()
    {
        rigidbody.velocity = moveforward * speed;
        transform.position = new Vector3(transform.position.x, Mathf.Lerp(transform.position.y, yfactor, Time.deltaTime), transform.position.z);
    }
    private void SlashMove_X()
    {
        rigidbody.velocity = moveforward * speed;
        if (bullet1!=null)
        {
            // Only the side bullets drift sideways, easing a quarter as fast per second as plain
            // deltaTime, while the root keeps a straight course.
            bullet1.transform.position = new Vector3(Mathf.Lerp(bullet1.transform.position.x, xfactor2, Time.deltaTime * 0.25f), bullet1.transform.position.y, bullet1.transform.position.z);
        }
        if (bullet2!=null)
        {
            bullet2.transform.position = new Vector3(Mathf.Lerp(bullet2.transform.position.x, xfactor3, Time.deltaTime * 0.25f), bullet2.transform.position.y, bullet2.transform.position.z);
        }
    }
    private void SlashMove_XY()
    {
        if (SlashMove_XYMove)
        {
            rigidbody.velocity = moveforward * speed;
            // z is blended from the bullet child's position toward one unit below the player's z
            // (player z 10 targets 9), while x and y ease toward the launch offset.
            transform.position = new Vector3(Mathf.Lerp(transform.position.x, xfactor, Time.deltaTime * 3f), Mathf.Lerp(transform.position.y, yfactor, Time.deltaTime * 2.5f), Mathf.Lerp(bullet.transform.position.z, player.position.z - 1f, Time.deltaTime * 3f));
            // Once the root is more than half a unit below the player's z (below 9.5 in that
            // example), the drift ends and the shot goes straight at speed minus 5.
            if(transform.position.z - player.position.z < -0.5f)
            {
                SlashMove_XYMove = false;
            }
        }else
        {
            rigidbody.velocity = moveforward * (speed-5f);
        }
    }
    private void ParabolaMove()
    {
        rigidbody.velocity = moveforward * speed;
        // The countdown starts at 2.5 for id 6. The first 0.5 s lifts the bullet toward Ymax, the
        // next 2 s lower it toward Ymin, and below zero the pattern stops.
        ParabolaMoveTimetemp -= Time.deltaTime;
        if (ParabolaMoveTimetemp>=2f)
        {
            bullet.transform.position = new Vector3(bullet.transform.position.x,Mathf.Lerp(bullet.transform.position.y, Ymax_ParabolaMove,Time.deltaTime * 2f),bullet.transform.position.z);
        }else if (ParabolaMoveTimetemp>=0f)
        {
            bullet.transform.position = new Vector3(bullet.transform.position.x, Mathf.Lerp(bullet.transform.position.y, Ymin_ParabolaMove, Time.deltaTime * 2f), bullet.transform.position.z);
        }else
        {
            IsStartMove = false;
        }
    }
    private void HitEffectActive()
    {
        // For id 6 this is invoked at 1.45 s, during the descent. It ends the pattern and swaps
        // the bullet for the hit effect at the bullet's position, slowing the root by 4.
        IsStartMove = false;
        HitEffect.transform.position = bullet.transform.position;
        rigidbody.velocity = moveforward * (speed - 4f);
        HitEffect.SetActive(true);
        bullet.SetActive(false);
    }
    private void Boss7ATK()
    {
        HitEffect.gameObject.SetActive(true);
        bullet.SetActive(false);
    }
    //从天上掉落
    private void FallMove()
    {

    }//暂时为简单直线移动

    private void HiteffectStart_Fall()//专门给fall函数特效开启函数，Invoke用。
    {
        // In the fall pattern the hit effect is the damaging part. After FallMovetime it is shown,
        // the root moves at 20 units per second along moveforward, and the effect's
        // EffectCollider_Atk gets the target tag, damage and player hit effect.
        HitEffect.SetActive(true);
        rigidbody.velocity = moveforward * 20f;
        HitEffect.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
        HitEffect.GetComponent<EffectCollider_Atk>().Dmage = dmage;
        HitEffect.GetComponent<EffectCollider_Atk>().Hiteffect_player = HitEffect_Player;
    }
    private void SetmoveType(int id)
    {
        // Ids 1 and 4 both give the fall pattern, and ids 2 and 3 both give LineMove. Id 3
        // replaces the speed from Init with 45 and starts slowing after 0.5 s.
        switch (id)
        {
            case 1://用来给illustrious_noshield boss 射击从天上掉下来的效果     
                MoveType = 4;
                Invoke("HiteffectStart_Fall", FallMovetime);
                break;
            case 2://用来给boss发射子弹，同时必须再指定speed，monster1射击的I-16
                MoveType = 1;
                break;
            case 3://用来给monster1射击的another-tree-pickup3
                MoveType = 1;
                speed = 45f;
                LineMoveWait = false;
                Invoke("LineMoveWaitStart", 0.5f);
                break;
            case 4://草地boss7射击的子弹
                MoveType = 4;
                Invoke("HiteffectStart_Fall", FallMovetime);
                break;
            case 5://草地monster3射击的子弹
                MoveType = 5;
                // The side targets sit 6.4 units, two lanes of 3.2, either side of the player's
                // lane. Track index 2 gives x 6.4 with targets 12.8 and 0.
                xfactor1 = CenterFPU.Getinstance.CurTrackIndex_player * 3.2f;
                xfactor2 = xfactor1 + 6.4f;
                xfactor3 = xfactor1 - 6.4f;
                bullet.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
                bullet.GetComponent<EffectCollider_Atk>().Dmage = dmage;
                bullet1.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
                bullet1.GetComponent<EffectCollider_Atk>().Dmage = dmage;
                bullet2.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
                bullet2.GetComponent<EffectCollider_Atk>().Dmage = dmage;
                break;
            case 6://给草地boss2用的子弹抛物线
                MoveType = 3;
                ParabolaMoveTimetemp = 2.5f;
                Ymax_ParabolaMove = 8f;
                Ymin_ParabolaMove = 0f;
                HitEffect.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
                HitEffect.GetComponent<EffectCollider_Atk>().Dmage = dmage;
                Invoke("HitEffectActive", 1.45f);
                break;
            case 7://给草地boss7用的子弹
                MoveType = 7;
                HitEffect.GetComponent<EffectCollider_Atk>().EnemyTage = "Player";
                HitEffect.GetComponent<EffectCollider_Atk>().Dmage = dmage;
                break;
            case 8://给草地monster7(打中人后XY位移再出发)用的子弹
                MoveType = 6;
                SlashMove_XYMove = true;
                break;
            default:
                break;
        }
        // Every id, including ones with no case, sets IsStartMove. An unmatched id keeps the
        // previous MoveType, 0 on a fresh object, which FixedUpdate ignores.
        IsStartMove = true;
    }
}
