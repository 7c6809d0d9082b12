/*
 * Runs one forward dash attack for a monster. StartAttack shows the effects, sets the rigidbody
 * moving at 15 units per second along +z, arms the EffectAtk_New trigger with the damage from
 * SetDmage and starts the mover. Invoke then hides the effects after 1 s and shows JiaShuEffect
 * for 0.8 s more. Finally it clears MonsterAI.IsATKState and sets the MonsterLife task id to -1.
 */
using System;
using UnityEngine;
public class Monster01Skill2 : MonoBehaviour
{
    private int dmage;
    public GameObject SelfEffect;
    public GameObject AttAckEffect;
    public GameObject HitEffect;
    public GameObject EffectAll;
    public Rigidbody rigidbody;
    public EffectAtk_New effectatknew;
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
    public void SetDmage(int dmage)
    {
        this.dmage = dmage;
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
        // The hit effect clone is made only when the trigger lands, and at most once per armed
        // attack, because the trigger clears del after calling it.
        this.effectatknew.del = new EffectAtk_New.Voiddelgate(this.InstantiateHiteffect);
        this.effectatknew.Setdmage(this.dmage);
    }
    private void AttackEnd()
    {
        this.EffectAll.SetActive(false);
        this.SelfEffect.SetActive(false);
        this.JiaShuEffect.SetActive(true);
        base.Invoke("end", 0.8f);
        this.moveforward.StopMove();
    }
    private void end()
    {
        this.JiaShuEffect.SetActive(false);
        this.MonsterAI.IsATKState = false;
        this.monsterlife.SetTaskId(-1);
    }
    private void InstantiateHiteffect()
    {
        GameObject hitEffect = UnityEngine.Object.Instantiate<GameObject>(this.HitEffect);
        this.effectatknew.SetHitEffect(hitEffect);
    }
}
