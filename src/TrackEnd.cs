/*
 * Track-end trigger: a Player clears TimeHelper, calls jiesuan(true) and triggers EnemyDeath,
 * while Enemies or Bosses lose attack permission.
 */
using UnityEngine;

public class TrackEnd : MonoBehaviour {
    /* 到达赛道终点 */
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            TimeHelper.GetInstance.ClearAll();
            CenterFPU.Getinstance.jiesuan(true);
            CenterFPU.Getinstance.EnemyDeath();
        }
        else if (other.tag == "Enemy")
        {
            other.GetComponent<MonsterAI>().CanATKState(false);
        }
        else if (other.tag == "Boss")
        {
            other.GetComponent<BossAI>().CanATKState(false);
        }
    }
}
