/*
 * Sets the rigidbody's velocity to MoveDriction times Speed once, at Start. After that only
 * physics changes it.
 */
using UnityEngine;

public class MoveTool_Rigidbody : MonoBehaviour {
    public float Speed;
    public Vector3 MoveDriction;
    public Rigidbody rigidbody; 
    void Start () {

        rigidbody.velocity = MoveDriction * Speed;
	}

}
