/*
 * A fragment waits until the player is close enough along z and sideways, then moves toward the
 * player's position at the fragment's own height by up to Speed units on each physics step. Once
 * started, it never stops following.
 */
using UnityEngine;

public class suipianFollow : MonoBehaviour
{
    private bool IsStartFollow;
    [SerializeField]
    private float FollowDis_Z = 30.0f;
    [SerializeField]
    private float Speed = 1.0f;

    private float FollowDis_X;
    private float trackwidth = 3.2f;
    private int X_Index = 3;

    Transform PlayerPostion;

	void Start ()
    {
        PlayerPostion = GameObject.FindGameObjectWithTag("Player").transform;
        // 3.2 × 3 gives a sideways reach of 9.6 units.
        FollowDis_X = trackwidth * X_Index;
	}


    Vector3 TargetPostion;
	void FixedUpdate ()
    { 
        if(IsStartFollow)
        {
            TargetPostion = PlayerPostion.position;
            TargetPostion.y = transform.position.y;
            transform.position = Vector3.MoveTowards(transform.position, TargetPostion,  Speed); 
        }
        else
        {
            // The z test is one-sided: a fragment that is behind the player always passes it.
            if(gameObject.transform.position.z - PlayerPostion.position.z <= FollowDis_Z)
            {
                if(Mathf.Abs(PlayerPostion.position.x - gameObject.transform.position.x)  <= FollowDis_X)
                {  
                    IsStartFollow = true; 
                }
            }
        }
    }
}
