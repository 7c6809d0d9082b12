/*
 * Damaging trigger on a child effect, set up by EffectAtk_Monster through its public fields. A
 * Player contact hurts the player only when EnemyTage is Player and CenterFPU reports no
 * invincibility; it then hides this object and pins the hit effects onto the player. A WuDiHuDun
 * contact destroys it whatever EnemyTage holds.
 */
using UnityEngine;

public class EffectCollider_Atk : MonoBehaviour {
    public int Dmage;
    public string EnemyTage;
    public GameObject Hiteffect_player;
    public GameObject HitEffect;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag=="Player" && EnemyTage=="Player")
        {
            if (!CenterFPU.Getinstance.Isinvincible())
            {
                CenterFPU.Getinstance.BeATK(Dmage);
                gameObject.SetActive(false);
                if (Hiteffect_player != null)
                {
                    Hiteffect_player.transform.parent = other.transform;
                    Hiteffect_player.transform.localPosition = Vector3.zero;
                    Hiteffect_player.transform.localScale = Vector3.one;
                    Hiteffect_player.SetActive(true);
                }
                if (HitEffect != null)
                {
                    HitEffect.transform.parent = other.transform;
                    HitEffect.transform.localPosition = new Vector3(0, 1f, 0);
                    HitEffect.transform.localScale = Vector3.one;
                    HitEffect.SetActive(true);
                }
            }          
        }else if (other.tag=="WuDiHuDun")
        {
            Destroy(this.gameObject);
        }
    }
}
