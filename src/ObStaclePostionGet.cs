/*
 * Spawns coins and obstacles at marker transforms. Start groups the children of each coin parent
 * into jinbipostions and fills a pool of group indices. CreateJinBi draws groups from that pool
 * without repeats and places a coin at every marker in each drawn group. CreateObstacle moves this
 * object ahead of the player, then drops a randomly chosen obstacle prefab at each obstacle marker
 * and registers it with CenterFPU.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObStaclePostionGet : MonoBehaviour {

	public Transform[] obstaclepostions;
    public Transform[] jinbipartents;

    List<int> jinbipointtemp = new List<int>();
    Dictionary<int, Transform[]> jinbipostions = new Dictionary<int, Transform[]>();

    Transform player;
    public GameObject jinbi;
    public GameObject[] obstacles;
	void Start () 
    { 
        for (int i = 0; i < jinbipartents.Length; i++)
        {
            Transform[] temp = new Transform[jinbipartents[i].childCount];
            int j=0;
            foreach (Transform t in jinbipartents[i])
            {
               temp[j]=t;
               j++;
            }
            jinbipostions.Add(i, temp);
        }

        player = GameObject.FindGameObjectWithTag("Player").transform;
        init();
    }
	void init()
	{
	    jinbipointtemp.Clear();
        for (int i = 0; i < jinbipartents.Length; i++)
        {
            jinbipointtemp.Add(i);
        }

	}
    public void CreateJinBi()
    {
        init();
       // The int overload of Random.Range excludes its maximum, so this is always 3, and at least
       // three coin parents are needed for the draws.
       int jinbinum=Random.Range(3,4);
       for (int i = 0; i < jinbinum; i++)
       {
            int thispoint = Getjinbipoint();
            for (int j = 0; j < jinbipostions[thispoint].Length; j++)
            {
                GameObject temp = GameObject.Instantiate(jinbi);
                // Each coin takes its marker's x and z but keeps the prefab's own height.
                temp.transform.position = new Vector3(jinbipostions[thispoint][j].position.x, temp.transform.position.y, jinbipostions[thispoint][j].position.z);
                temp.isStatic = true;
                temp.SetActive(true);
                temp.GetComponent<DropItem>().init("gold", 1);
            }
        }
    }
    int Getjinbipoint()
    {
        // Picks a random pooled group and removes it by value, so each group is used at most once
        // per CreateJinBi.
        int temp = Random.Range(0, jinbipointtemp.Count);
        temp = jinbipointtemp[temp];
        jinbipointtemp.Remove(temp);
        return temp;
    }

    //创建障碍
    public void CreateObstacle()
    {
        // The move comes first, so obstacle markers parented under this object are read at their
        // new place, 70 units ahead of the player on z.
        transform.position = new Vector3(0, 0, player.position.z + 70);
        if (obstacles==null)
        {
            Debug.LogError("Obstacles is Null");
            return;
        }
        for (int i = 0; i < obstaclepostions.Length; i++)
        { 
            GameObject temp = GameObject.Instantiate(obstacles[Random.Range(0, obstacles.Length)]);
            temp.transform.position = new Vector3(obstaclepostions[i].position.x, temp.transform.position.y, obstaclepostions[i].position.z);
            CenterFPU.Getinstance.ObstacleAdd(temp);
            temp.isStatic = true;
            temp.SetActive(true);
        }
    } 
}
