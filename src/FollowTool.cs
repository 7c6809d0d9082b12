/*
 * Every frame, sets the rigidbody's velocity to MoveDriction times the car's current speed,
 * replacing whatever physics gave it.
 */
using UnityEngine;

public class FollowTool :MonoBehaviour {
    public CarControl carcontrol;
    public Vector3 MoveDriction;
    public Rigidbody rigidbody;
    void Update () {
        rigidbody.velocity = MoveDriction * carcontrol._curspeed;
	}
}
