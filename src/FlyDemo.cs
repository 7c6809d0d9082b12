using UnityEngine;

public class FlyDemo : MonoBehaviour {

    Transform t;
    public float Speed = 1f;
    public float Height = 1f;
    float time;
	// Use this for initialization
	void Start () {
        t = transform;
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
        // Speed divides time, so larger values are slower. The period is 2π·Speed, e.g. about 6.28
        // s at Speed 1.
        float co = Mathf.Cos(time/Speed);
        t.localPosition = new Vector3(0,0,co * Height);
	}
}
