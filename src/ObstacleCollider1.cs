/*
 * Obstacle that, when hit by the player or a WuDiHuDun collider, is launched forward and spun
 * until destory removes it two seconds later. A player hit hurts for a tenth of the player's
 * MaxHP, shakes the camera, cuts the player's speed to 5 and stops auto-lock. These penalties are
 * skipped while the player is moving to an enemy, is invincible or has attack invincibility. Both
 * paths play the crash sound and place the obstacle destroy effect taken from CenterFPU.
 */
using UnityEngine;

using Object = UnityEngine.Object;

public class ObstacleCollider1 : MonoBehaviour
{
    private Rigidbody rigidbody;
    private bool ISRoation;

    private CenterFPU centerfpu;

    int dmage = 10;
    public bool DeatheffectHave = true;


    // Use this for initialization
    void Start()
    {       
        // Integer division: a MaxHP of 250 gives 25, and any MaxHP below 10 gives 0.
        dmage = Player.GetInstance().MaxHP / 10; 
        rigidbody = GetComponent<Rigidbody>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            centerfpu = CenterFPU.Getinstance;

            if(!centerfpu.playercontrol.IsMoveToEnemy &&
                !centerfpu.Isinvincible() &&
                !centerfpu.IsAttackWudi())
            {
                centerfpu.BeATK(dmage);
                centerfpu.CameraStartShake(0.3f);

                centerfpu.playercontrol._curspeed = 5.0f;
                centerfpu.StopAutoLock();
            }
             
            gameObject.isStatic = false;
            // The launch velocity is (0, 18, 180): mostly forward along z with a slight rise.
            rigidbody.velocity = new Vector3(0, 0.1f, 1) * 180.0f;
            ISRoation = true;
            // destory runs 2 seconds later; until then FixedUpdate keeps spinning the object.
            Invoke("destory", 2.0f);
            Player.GetInstance().playeraudioplay("zhuangche_new");

            GameObject destoryeffect = centerfpu.GetObstacleDestoryEffect();
            destoryeffect.transform.position = new Vector3(transform.position.x, destoryeffect.transform.position.y, transform.position.z + 2);
            destoryeffect.SetActive(true);
        }
        else if (other.tag == "WuDiHuDun")
        {
            // centerfpu is fetched here as well, because this path can run before any player hit
            // has set it.
            centerfpu = CenterFPU.Getinstance;
            rigidbody.velocity = new Vector3(0, 0.1f, 1) * 180.0f;
            ISRoation = true;
            Invoke("destory", 2.0f);
            Player.GetInstance().playeraudioplay("zhuangche_new");

            GameObject destoryeffect = centerfpu.GetObstacleDestoryEffect();
            destoryeffect.transform.position = new Vector3(transform.position.x, destoryeffect.transform.position.y, transform.position.z + 2);
            destoryeffect.SetActive(true);
        }
    }

    public void destory()
    {
        // Objects that carry AutoDestory are destroyed; the others are only deactivated.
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
            eff.transform.position = new Vector3(transform.position.x, eff.transform.position.y, transform.position.z + 2);
            eff.SetActive(true);
        }
    }
     
    void FixedUpdate()
    {
        if (ISRoation)
        {
            // Adds 20 degrees about each axis on every physics step while ISRoation is set.
            transform.Rotate(new Vector3(1, 1, 1) * 20);
        }

    }



}
