/*
 * Forwards trigger contacts with Player, Track or WuDiHuDun objects to the linked
 * EffectAtk_Monster.Tirrger, passing the tag and the touched object; other tags are ignored.
 */
using UnityEngine;

public class EffectColiider : MonoBehaviour {
    public EffectAtk_Monster effatk1;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            effatk1.Tirrger("Player",other.gameObject);
        }else if (other.tag=="Track")
        {
            effatk1.Tirrger("Track", other.gameObject);
        }else if (other.tag =="WuDiHuDun")
        {
            effatk1.Tirrger("WuDiHuDun",other.gameObject);
        }
    }
}
