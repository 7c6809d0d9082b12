/*
 * Deals one hit to the object tagged Player each time Setdmage arms the trigger. The first player
 * contact disarms it. Unless CenterFPU reports the player invincible, that contact applies the
 * damage, runs and clears the one-shot del callback, attaches the hit effect to the player and,
 * when IsDestory is set, destroys this object.
 */
using System;
using UnityEngine;
public class EffectAtk_New : MonoBehaviour
{
    public delegate void Voiddelgate();
    [HideInInspector]
    public bool IsDestory;
    private int Dmage;
    private GameObject HitEffect;
    public EffectAtk_New.Voiddelgate del;
    private bool IsFrist;
    public void SetHitEffect(GameObject hitEffect)
    {
        this.HitEffect = hitEffect;
    }
    public void Setdmage(int Dmage)
    {
        this.Dmage = Dmage;
        this.IsFrist = true;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player") && this.IsFrist)
        {
            if (!CenterFPU.Getinstance.Isinvincible())
            {
                CenterFPU.Getinstance.BeATK(this.Dmage);
                // del runs before the HitEffect check, so a callback that calls SetHitEffect, as
                // the monster skills do, supplies the effect used just below.
                if (this.del != null)
                {
                    this.del();
                    this.del = null;
                }
                if (this.HitEffect != null)
                {
                    this.HitEffect.transform.parent = other.transform;
                    this.HitEffect.transform.localPosition = Vector3.zero;
                    this.HitEffect.transform.localScale = Vector3.one;
                    this.HitEffect.SetActive(true);
                    LogWrite.LogError("OnTriggerEnter  EffectAtkNew  ");
                }
                if (this.IsDestory)
                {
                    UnityEngine.Object.Destroy(base.gameObject);
                }
            }
            // Disarming happens even when the player was invincible, so that contact still uses up
            // the hit.
            this.IsFrist = false;
        }
    }
}
