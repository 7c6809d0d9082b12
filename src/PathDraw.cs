/*
 * Draws a yellow editor gizmo line through paths, in array order.
 */
using UnityEngine;

public class PathDraw : MonoBehaviour {
    public Transform[] paths;
    void OnDrawGizmos()
    {
        iTween.DrawLine(paths,Color.yellow);
    }
}
