/*
 * Hit points for an attackable obstacle. BeAtk subtracts the damage and reports to
 * CenterFPU.hurtoutUpdate the damage the obstacle actually absorbed. At zero or below it calls
 * Death, which notifies CenterFPU and deactivates the object.
 */
using UnityEngine;

public class Obstaclelife : MonoBehaviour
{
    public int maxhp;
    public int curhp;
    GameObject  player;

    int temp;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        curhp = maxhp;
    }

    public void BeAtk(int dmage)
    {
        int rest = curhp - dmage;
        temp = dmage;
        // Overkill is capped in the report: with curhp 5 and dmage 8, 5 is reported, though curhp
        // drops to -3.
        if (rest < 0)
        {
            temp = curhp;
        }
        curhp -= dmage;

        CenterFPU.Getinstance.hurtoutUpdate(temp);

        if (curhp <= 0)
        {
            Death();
        }
    }

    public void Death()
    {
        CenterFPU.Getinstance.enemyReduce(this.gameObject);
        this.gameObject.SetActive(false);
    } 
}
