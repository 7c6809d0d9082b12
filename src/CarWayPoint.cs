/*
 * Builds each path's node list once in Start and answers route queries. GetPathNode picks a path,
 * either by nearest first node or by an explicit index, and returns that path's node positions at
 * the caller's height.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarWayPoint : MonoBehaviour
{
    public List<Transform> paths = new List<Transform>();
    /// <summary>
    /// Each entry is keyed by the path's index in paths, written as a string. It holds only the
    /// direct children whose names start with "pathnode", in hierarchy order.
    /// </summary>
    Dictionary<string, List<Transform>> pathnodes = new Dictionary<string, List<Transform>>();

    void Start()
    {
        for (int i = 0; i < paths.Count; i++)
        {
            List<Transform> nodes = new List<Transform>();
            foreach (Transform t in paths[i])
            {
                if (t.name.StartsWith("pathnode"))
                    nodes.Add(t);
            }
            pathnodes.Add(i.ToString(), nodes);
        }
    }

    /// <summary>
    /// With no args, the path whose first node is nearest p on the XZ plane wins. For p at (0,5,0),
    /// first nodes at (3,0,4) and (10,0,0) give distances 5 and 10, so path 0 is chosen. Otherwise
    /// args[0] must be a boxed int.
    /// </summary>
    public Vector3[] GetPathNode(Vector3 p, params object[] args)
    {
        float dis;
        float minDis = 10000f;
        int index=-1;
        if (args.Length <= 0)
        {

            for (int i = 0; i < paths.Count; i++)
            {
                dis = Mathf.Abs(Vector2.Distance(new Vector2(pathnodes[i.ToString()][0].position.x, pathnodes[i.ToString()][0].position.z), new Vector2(p.x, p.z)));
                if (dis < minDis)
                {
                    minDis = dis;
                    index = i;
                }
            }
        }
        else
        {
            index = (int)args[0];
        }

        if (paths.Count <= 0)
        {
            return null;
        }
        else
        {
            List<Vector3> points = new List<Vector3>();
            for (int i = 0; i < pathnodes[index.ToString()].Count; i++)
            {
                points.Add(new Vector3(pathnodes[index.ToString()][i].position.x, p.y, pathnodes[index.ToString()][i].position.z));
            }
            return points.ToArray();
        }
    }
}
