// Stand-in for iTween, written from what the game's scripts call: only DrawLine, an editor gizmo that
// draws nothing here.
using UnityEngine;

public class iTween : MonoBehaviour
{
    public static void DrawLine(Transform[] line, Color color) { }
}
