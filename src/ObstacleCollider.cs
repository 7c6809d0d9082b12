/*
 * Obstacle trigger. When the player touches it, the player takes dmage through CenterFPU and the
 * camera shakes. Contact with either the player or a WuDiHuDun collider removes it through
 * destory, which can also spawn a death effect.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class ObstacleCollider : MonoBehaviour
{
    public int dmage = 10;
    public bool DeatheffectHave = true;

    void OnTriggerEnter(Collider other)
    {
         

        if (other.tag == "Player")
        {
            
            CenterFPU.Getinstance.BeATK(dmage); 
            CenterFPU.Getinstance.CameraShake_Obscale();
            destory(); 
        }
        else if (other.tag == "WuDiHuDun")
        {
            destory(); 
        }
    }

    public void destory()
    {
        // Objects that carry AutoDestory are destroyed outright; the others are only deactivated.
        if (GetComponent<AutoDestory>() != null)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }

        if (DeatheffectHave) 
        { 
            GameObject eff = Instantiate(CenterFPU.Getinstance.NormaleDeatheffect);
            // The effect keeps its own prefab height and is placed 2 units further along z than
            // the obstacle.
            eff.transform.position = new Vector3(transform.position.x, eff.transform.position.y, transform.position.z + 2);
            eff.SetActive(true);
        } 
    }
}
