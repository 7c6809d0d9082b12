/*
 * Moves an object along the world axes from StartMove until StopMove. Each fixed step adds Speed ×
 * step time to every enabled axis. Enabling X and Z together moves it diagonally at Speed per
 * second on each, and a negative Speed moves it backward.
 */
using UnityEngine;

public class EffectMoveForward : MonoBehaviour {

    public float Speed;

    public bool Move_X;
    public bool Move_Y;
    public bool Move_Z;

    private bool startmove;
    public void StartMove()
    {
        startmove = true;
    }

    void FixedUpdate()
    {
        if (startmove)
        {
            if (Move_X)
            {
                transform.position = new Vector3(transform.position.x + Time.deltaTime * Speed, transform.position.y, transform.position.z);
            }
            if (Move_Y)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y + Time.deltaTime * Speed, transform.position.z);
            }
            if (Move_Z)
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + Time.deltaTime * Speed);
            }
        }
        
    }

    public void StopMove()
    {
        startmove = false;
    }


    
}
