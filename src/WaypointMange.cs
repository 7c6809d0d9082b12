/*
 * Looks up waypoints by name. Start builds one dictionary per entry of pathparents, mapping the
 * name of each direct child to its Transform. GetNextPoint and its Left and Right variants all do
 * the same lookup, returning a waypoint's position from a 1-based path index and a child name.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaypointMange : MonoBehaviour
{
    public Transform[] pathparents;  

    List<Dictionary<string, Transform>> paths = new List<Dictionary<string, Transform>>();

    void Start()
    {
        for (int index = 0; index < pathparents.Length; index++)
        {
            var pathdic = new Dictionary<string, Transform>();
            foreach (Transform child in pathparents[index])
            {
                // Dictionary.Add throws on a repeated key, so child names must be unique within
                // each parent.
                pathdic.Add(child.name, child);
            }
            paths.Add(pathdic);
        }

    }

    public Vector3 GetNextPoint(int curparentindex, string Nextname)
    { 
        // curparentindex is 1-based: 1 reads paths[0]. Zero, negative values, values above
        // pathparents.Length and unknown names all return Vector3.zero.
        if ((curparentindex <= pathparents.Length) && (curparentindex > 0) && paths[curparentindex - 1].ContainsKey(Nextname))
        {
            return paths[curparentindex - 1][Nextname].position;
        }
        return Vector3.zero;
    }

    public Vector3 GetNextPoint_Left(int curparentindex, string Nextname)
    {
        if ((curparentindex <= pathparents.Length) && (curparentindex > 0) && paths[curparentindex - 1].ContainsKey(Nextname))
        {
            return paths[curparentindex - 1][Nextname].position;
        }
        return Vector3.zero;
    }

    public Vector3 GetNextPoint_Right(int curparentindex, string Nextname)
    {

        if ((curparentindex <= pathparents.Length) && (curparentindex > 0) && paths[curparentindex - 1].ContainsKey(Nextname))
        {
            return paths[curparentindex - 1][Nextname].position;
        }
        return Vector3.zero;
    }
}
