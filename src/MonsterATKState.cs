/*
 * Trigger volume that passes its inspector-set CanATK flag to any entering Enemy's MonsterAI or
 * Boss's BossAI.
 */
using UnityEngine;

public class MonsterATKState : MonoBehaviour {
    [SerializeField]
    private bool CanATK;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Enemy")
        {
            other.GetComponent<MonsterAI>().CanATKState(CanATK);
        }
        else if (other.tag == "Boss")
        {
            other.GetComponent<BossAI>().CanATKState(CanATK);
        } 
    }
}
