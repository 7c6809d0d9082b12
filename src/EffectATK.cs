/*
 * Drives a fired projectile whose damage depends on the tag of what it touches. Init sets the
 * target tag, velocity, damage and an optional lifetime. OnTriggerEnter then shows the hit child,
 * hides the Bullet child and applies damage through MonsterLife, GreenHand_Monster or CenterFPU.
 * It schedules destoryByhandle one second later so the effect can play, and both removal paths
 * report the object to CenterFPU.ZidanReduce.
 */
using UnityEngine;

public class EffectATK : MonoBehaviour {
    /// <summary>
    /// Set only by Init; until Init runs it is null, so no branch of OnTriggerEnter acts on a
    /// contact.
    /// </summary>
    private string EnemyTag;
    [SerializeField]
    private float destorytime;
    [SerializeField]
    private GameObject hiteffect;
    [SerializeField]
    private GameObject Bullet;
    public int dmage = 10;
	void Start () {
        if (destorytime != 0)
        {
            Destroy(gameObject, destorytime);
            Invoke("AutoDestory", destorytime);
        }
        if (hiteffect == null)
        {
            // transform.Find returns null when no child of that name exists, and reading
            // gameObject then throws, so the prefab needs hit and Bullet children whenever these
            // fields are left unassigned.
            hiteffect = transform.Find("hit").gameObject;
        }
        if (Bullet == null)
        {
            Bullet = transform.Find("Bullet").gameObject;
        }
	}
    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Enemy" || other.tag == "Boss")
        {
            if (EnemyTag == "Enemy")
            {
                this.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                // The body is stopped and stepped 2 units back along z, so z 30 becomes 28, before
                // the effect is shown.
                this.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 2f);
                if (hiteffect != null)
                {
                    // Reparenting makes the hit effect follow the struck target while this object
                    // waits out its delay.
                    hiteffect.transform.parent = other.transform;
                    hiteffect.SetActive(true);
                }
                if (Bullet != null){
                    Bullet.SetActive(false);
                }
                if (other.tag == "Enemy")
                {
                    other.GetComponent<MonsterLife>().BeATK(dmage);
                }else
                {
                    other.GetComponent<MonsterLife>().BeATK(dmage);
                }
               
                // The one-second delay keeps the hit effect visible before the object is removed.
                Invoke("destoryByhandle", 1f);
            }
        }else if(other.tag == "Player" && EnemyTag=="Player")
        {
            if (hiteffect != null)
            {
                hiteffect.SetActive(true);
            }
            if (Bullet != null)
            {
                Bullet.SetActive(false);
            }
            CenterFPU.Getinstance.BeATK(dmage);
            Invoke("destoryByhandle", 1f);
        }else if(other.tag == "Track" || other.tag == "obstacle" || other.tag == "obstacleATK")
        {
            if(EnemyTag =="Enemy"){
                this.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                this.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 1f);
                if (hiteffect != null)
                {
                    hiteffect.SetActive(true);
                }
                if (Bullet != null){
                    Bullet.SetActive(false);
                }

                Invoke("destoryByhandle", 1f);
            }
        }else if (other.tag == "WuDiHuDun" && EnemyTag == "Player")
        {
            Destroy(this.gameObject);
        }else if(other.tag == "MonsterGreenhand" && EnemyTag=="Enemy")
        {
            if (hiteffect != null)
            {
                hiteffect.SetActive(true);
            }
            if (Bullet != null)
            {
                Bullet.SetActive(false);
            }
            other.GetComponent<GreenHand_Monster>().BeAtk(dmage);
            Invoke("destoryByhandle", 1f);
        }

    }
    /// <summary>
    /// args holds the target tag, a Vector3 direction, a float speed, an int damage and an optional
    /// float lifetime. The casts unbox, so an int or double passed in a float slot throws
    /// InvalidCastException.
    /// </summary>
    public void Init(params object[] args)
    {
        EnemyTag = args[0].ToString();
        GetComponent<Rigidbody>().velocity = (Vector3)args[1] * (float)args[2];
        dmage = (int)args[3];
        if (args.Length>=5)
        {
            destorytime = (float)args[4];
            Destroy(this.gameObject, destorytime);
            Invoke("AutoDestory", destorytime);
        }
    }
    private void AutoDestory()
    {

        CenterFPU.Getinstance.ZidanReduce(gameObject);
    }
    private void destoryByhandle()
    {
        CenterFPU.Getinstance.ZidanReduce(gameObject);
        Destroy(this.gameObject);
    }
}
