/*
 * Starts boss 6's second skill: it sets the ATK2 animation flag, and one second later copies the
 * AttackPartent template beside itself. The copy's Boss06Skill_2_1 then runs the rest of the
 * attack, including clearing that flag.
 */
using UnityEngine;

public class Boss06Skill_2 : MonoBehaviour {
	
	public GameObject AttackPartent;
    public Animator anim;
    private Boss06Skill_2_1 skill2_1;
	private MonsterLife monsterlife;
	
	void Start () {
        monsterlife=GetComponent<MonsterLife>();

		Invoke ("Music1", 0.6f);
		Invoke("Music2",3.9f);
	}
	public void StartAttack()
	{
		LogWrite.LogError("StartAttack  " + System.DateTime.Now);
        anim.SetBool("ATK2",true);
        Invoke("StartAttack1",1.0f);
	}
	
	void StartAttack1()
	{
		LogWrite.LogError("StartAttack1  " + System.DateTime.Now);
        // Each cast works on a fresh copy, because Boss06Skill_2_1 rewrites its tweens' endpoints
        // and unparents itself.
        GameObject clone=GameObject.Instantiate(AttackPartent);
        clone.transform.parent=AttackPartent.transform.parent;
        clone.transform.localPosition=AttackPartent.transform.localPosition;
        clone.transform.localScale=AttackPartent.transform.localScale;
        
        skill2_1=clone.GetComponent<Boss06Skill_2_1>();
        skill2_1.SetAnimator(anim);
        skill2_1.StartAttack();
        skill2_1=null;
    }
	
	void Music1(){
		Player.GetInstance().shengjiaudioplay ("zlzhuan");
	}
	void Music2(){
		Player.GetInstance().shengjiaudioplay ("zlcai");
	}
}
