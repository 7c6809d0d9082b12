/*
 * Each frame after updates, projects topLeft and bottomRight through sourceCamera into screen
 * pixels. It turns them into a normalized viewport rect for this camera, scales orthographicSize
 * by the rect height, and disables the camera while topLeft is inactive.
 */
using UnityEngine;

/// <summary>
/// Camera viewport. Use it to display the contents of one camera inside a rectangle of the screen.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		// With either corner unset the camera keeps its last rect and enabled state.
		if (topLeft != null && bottomRight != null)
		{
			if(topLeft.gameObject.activeInHierarchy)
            {
		        Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
		        Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
				// Viewport y counts from the bottom, so br.y is the lower edge: on 1000x500 with
				// tl (100,400) and br (600,150) the rect is (0.1, 0.3, 0.5, 0.5).
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				float size = fullSize * rect.height;
		
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
                mCam.enabled = true;
            }
            else
            {
				mCam.enabled = false;
            }
		}
	}
}
