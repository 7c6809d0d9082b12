/*
 * Performs the same dash attack as Monster01Skill2, except that the damage comes from the public
 * dmage field, which MonsterAI writes directly before calling StartAttack. The effects stay active
 * for 1 s and JiaShuEffect for 0.8 s more. Then test1 hands control back by clearing IsATKState
 * and setting the MonsterLife task id to -1.
 */
using System;
using UnityEngine;
public class Monster02Skill : MonoBehaviour
{
    public GameObject SelfEffect;
    public GameObject AttAckEffect;
    public GameObject HitEffect;
    public GameObject EffectAll;
    public Rigidbody rigidbody;
    public EffectAtk_New effectatknew;
    [HideInInspector]
    public int dmage;
    public GameObject JiaShuEffect;
    private MonsterAI MonsterAI;
    private MonsterLife monsterlife;
    private int TaskID;
    public EffectMoveForward moveforward;
    private void Start()
    {
        this.MonsterAI = base.GetComponent<MonsterAI>();
        this.monsterlife = base.GetComponent<MonsterLife>();
    }
    public void StartAttack()
    {
        this.StartAttack1();
        this.moveforward.StartMove();
    }
    private void StartAttack1()
    {
        this.EffectAll.SetActive(true);
        this.SelfEffect.SetActive(true);
        base.Invoke("AttackEnd", 1f);
        this.rigidbody.velocity = new Vector3(0f, 0f, 1f) * 15f;
        this.effectatknew.del = new EffectAtk_New.Voiddelgate(this.InstantiateHiteffect);
        // Arming copies dmage now, so changing the field after StartAttack does not affect this
        // attack.
        this.effectatknew.Setdmage(this.dmage);
    }
    private void AttackEnd()
    {
        this.EffectAll.SetActive(false);
        this.SelfEffect.SetActive(false);
        this.JiaShuEffect.SetActive(true);
        base.Invoke("test1", 0.8f);
        this.moveforward.StopMove();
    }
    private void test1()
    {
        this.JiaShuEffect.SetActive(false);
        this.MonsterAI.IsATKState = false;
        this.monsterlife.SetTaskId(-1);
    }
    private void InstantiateHiteffect()
    {
        // The clone is handed to the trigger, which parents it to the player it hit and shows it.
        GameObject hitEffect = UnityEngine.Object.Instantiate<GameObject>(this.HitEffect);
        this.effectatknew.SetHitEffect(hitEffect);
    }
}
