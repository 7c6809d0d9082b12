/*
 * Limits an object's lifetime: after destorytime seconds, objects tagged obstacleATK go through
 * Obstaclelife.Death, and objects without either obstacle tag are destroyed. Any object whose name
 * lacks "Effect" is also destroyed once no camera renders it.
 */
using UnityEngine;

public class AutoDestory : MonoBehaviour
{
    public float destorytime = 8.0f;  //多久销毁 

    void Start()
    { 
        Invoke("destory", destorytime);
        if (this.gameObject.tag != "obstacle" && this.gameObject.tag != "obstacleATK")
        {
            Destroy(gameObject, destorytime);
        }
    }

    void destory()
    {
        if (gameObject.tag == "obstacleATK")
        {
            gameObject.GetComponent<Obstaclelife>().Death();
        }
    }

    void OnBecameInvisible()
    {
        if (!gameObject.name.Contains("Effect"))
        {
            Destroy(gameObject);
        }
    }
}
