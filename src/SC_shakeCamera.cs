using UnityEngine;

/// <summary>
/// Camera shake: each call moves the main camera by a small random offset, taking back the offset
/// of the call before.
/// </summary>
public class SC_shakeCamera : MonoBehaviour {
    public static float shakerange = 0.1f;
    private static Vector3 lastoffset = Vector3.zero;
    private static Camera lastcamera;

    public static void shakeCamera()
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return;
        }
        if (lastcamera == cam)
        {
            cam.transform.localPosition -= lastoffset;
        }
        lastoffset = new Vector3(Random.Range(-shakerange, shakerange), Random.Range(-shakerange, shakerange), 0);
        cam.transform.localPosition += lastoffset;
        lastcamera = cam;
    }
}
