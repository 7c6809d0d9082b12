/*
 * Collectible fragment. On player contact it adds one to CenterFPU's fragment count, plays a
 * sound, attaches the optional effect to the player one unit up and one forward, and destroys
 * itself.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class SuipianColiider : MonoBehaviour
{
    public GameObject effect;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            CenterFPU.Getinstance.fragmentnumupdate(1);

            Player.GetInstance().AudioPlay("chiwupin");
            if (effect != null)
            {
                effect.SetActive(true);
                effect.transform.parent = other.transform;
                effect.transform.localScale = Vector3.one;
                effect.transform.localPosition = new Vector3(0, 1, 1);
            }
            Destroy(gameObject);
        }
    }
}
