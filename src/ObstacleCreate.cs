/*
 * Scatters gold pickups over lanes of obstacle points, where each parent transform is one lane and
 * its children are the candidate spots. Awake caches every parent's children and, unless Isfirst
 * is set, runs one spawn pass. CreateObstacle first hides all cached children, then walks lanes
 * from curindex in steps of lanspace, placing num gold items per lane from the shared index pool
 * plus one extra on an inactive child. Getrandompoint deals pool indices without repeats until the
 * pool empties. CrateSuipian and CreateEnd place single given objects, reusing the same cached
 * children or the end marker.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ObstacleCreate : MonoBehaviour
{
    [SerializeField]
    private Transform[] obstaclseparents;
    [SerializeField]
    private int Maxnum;
    /// <summary>
    /// Index matches obstaclseparents: obstacles[i] holds the children of parent i, in hierarchy
    /// order.
    /// </summary>
    private List<GameObject[]> obstacles;
    /// <summary>
    /// Shared pool consumed by Getrandompoint; refilled with 0..Maxnum-1 only when empty.
    /// </summary>
    ArrayList points = new ArrayList();
    [SerializeField]
    private int lanspace;
    /// <summary>
    /// Starting lane for the next CreateObstacle pass; advances by one per pass.
    /// </summary>
    private int curindex;
    [SerializeField]
    private bool Isfirst;
    /// <summary>
    /// 赛道终点位置
    /// </summary>
   [SerializeField]
    private Transform Endpoint; 
    /// <summary>
    /// Fills the shared pool with indices 0..Maxnum-1 and caches each parent's children, one
    /// array slot per child.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < Maxnum; i++)
        {
            points.Add(i);
        }
        obstacles = new List<GameObject[]>();
        for (int i=0;i< obstaclseparents.Length;i++)
        {
            GameObject[] g = new GameObject[obstaclseparents[i].childCount];
            int index=0;
            foreach (Transform t in obstaclseparents[i])
            {
                g[index] = t.gameObject;
                index++;
            }
            obstacles.Add(g); 
        }
        // Isfirst skips the initial spawn and only hides every child.
        if (!Isfirst)
        {
            CreateObstacle(1, lanspace);
        }
        else
        {
            Hide();
        }
    }
    public void CreateObstacle(int num, int _space)
    {
        Hide();
        // num is clamped to 1..Maxnum, so 0 or negative still spawns one item per lane.
        if (num <= 0)
        {
            num = 1;
        }
        else if (num > Maxnum)
        {
            num = Maxnum;
        }
        int index;
        if (_space > 0)
        {
            lanspace = _space;
        }
        else
        {
            lanspace = 1;
        }
        // Lanes curindex, curindex+lanspace, … are visited; e.g. six lanes, curindex 0, lanspace 2
        // visits lanes 0, 2 and 4.
        for (int j = curindex; j < obstaclseparents.Length; )
        {
            for (int i = 0; i < num; i++)
            {
                // A parent with fewer than Maxnum children wraps the pool index onto its own.
                index = Getrandompoint() % obstacles[j].Length;
                // x and z come from the chosen child while y keeps the prefab's own height.
                GameObject go = Instantiate(CenterFPU.Getinstance.jinbi);
                go.transform.position = new Vector3(obstacles[j][index].transform.position.x, go.transform.position.y,
                    obstacles[j][index].transform.position.z);
                go.SetActive(true);
                go.GetComponent<DropItem>().init("gold", 1);
            }
            // Every visited lane gets one more gold item on top of the num drawn above.
            Createjinbi(j);
            j += lanspace;       
        }
        curindex++;
        // With six lanes, Length/2 is 3, so curindex cycles 0, 1, 2, 3, then back to 0.
        if (curindex > obstaclseparents.Length / 2)
        {
            curindex = 0;
        }
    }
    public void CrateSuipian(GameObject g)
    {
        GameObject clone = Instantiate(g);
        int index = UnityEngine.Random.Range(0, obstaclseparents.Length);
        int num;
        // Local list shadowing the shared pool, holding this lane's child indices only.
        ArrayList points = new ArrayList();
        for (int i = 0; i < obstacles[index].Length; i++)
        {
            points.Add(i);
        }
        while (true)
        {
            // num is a child index drawn from the shrinking list, so a tried child is not drawn
            // again.
            num = (int)points[Random.Range(0, points.Count)];
            // Stops at the first inactive child found.
            if (!obstacles[index][num].activeInHierarchy)
            {                
                break;
            }
            else
            {
                points.Remove(num);
                // When every child is active the loop ends on the last one tried, and the clone
                // goes there anyway.
                if (points.Count==0)
                {
                    break;
                }
            }
        }
        clone.transform.position = obstacles[index][num].transform.position;
        // The clone also takes the chosen child's parent and local scale, not just its position.
        clone.transform.parent = obstacles[index][num].transform.parent;
        clone.transform.localScale = obstacles[index][num].transform.localScale;
        clone.SetActive(true);
    }
    /// <summary>
    /// 创建终点
    /// </summary>
    public void CreateEnd(Transform end)
    {
        end.position = Endpoint.position;
        end.gameObject.SetActive(true);
    }
    /// <summary>
    /// 获取一个随机点 不重复方法
    /// </summary>
    /// <returns></returns>
    int Getrandompoint()
    {
        // Draws without replacement: with Maxnum 3, three calls return 0, 1, 2 in some order
        // before a refill.
        if (points.Count <= 0)
        {
            for (int i = 0; i < Maxnum; i++)
            {
                points.Add(i);
            }
        }
        int num = Random.Range(0, points.Count);
        int index = (int)points[num];
        points.RemoveAt(num);
        return index;
    }
    void Hide()
    {
        for (int i = 0; i < obstaclseparents.Length; i++)
        {
            for (int j = 0; j < obstacles[i].Length; j++)
            {
                obstacles[i][j].SetActive(false);
            }
        }
    }
    void Createjinbi(int index)
    {
        List<Vector3> points = new List<Vector3>();
        for (int i = 0; i < obstacles[index].Length; i++)
        {
            // After Hide all children are inactive, so every child of this lane is a candidate.
            if (!obstacles[index][i].activeInHierarchy)
            {
                points.Add(obstacles[index][i].transform.position);
            }
        }
        GameObject go = Instantiate(CenterFPU.Getinstance.jinbi);
        Vector3 v3 = points[UnityEngine.Random.Range(0, points.Count)];
        go.transform.position = new Vector3(v3.x, go.transform.position.y,v3.z);
        go.SetActive(true);
        go.GetComponent<DropItem>().init("gold", 1);
    }
}
