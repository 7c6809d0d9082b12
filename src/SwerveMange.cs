/*
 * Trigger marking a swerve zone's entry or exit, forwarding IsEnter to whichever controller enters
 * it.
 */
using UnityEngine;

public class SwerveMange : MonoBehaviour {
    public enum Type_Swerve { Monster,Player}
    public bool IsEnter;
    public Type_Swerve type;
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // On entry only Player-type zones affect the player, while exit zones always forward
            // false to both CarControl and CenterFPU.
            if (IsEnter) 
            {
                //判断类型
                if (type == Type_Swerve.Player)
                {
                    other.GetComponent<CarControl>().SwerveStateUpdate(IsEnter);
                    CenterFPU.Getinstance.SwerveStateUpdate(IsEnter);
                }
            } 
            else 
            {
                other.GetComponent<CarControl>().SwerveStateUpdate(IsEnter);
                CenterFPU.Getinstance.SwerveStateUpdate(IsEnter);
            }
        }
        else if (other.tag == "Enemy")
        {
            // Enemies get IsEnter whatever the zone type is.
            other.GetComponent<MonsterControl>().SwerveState(IsEnter);
        }
        else if(other.tag=="Boss")
        {
            // Bosses react only to exit zones, where their swerve is stopped.
            if (!IsEnter)
            {
                other.GetComponent<BossControl>().StopSwerve();
            }
        }
    }
}
