/*
 * Keeps only the skill prefab whose name matches the current player's id and destroys the rest.
 * StartSkill hides the main camera, places that prefab beside the player and returns the prefab's
 * child camera. SkillFinish undoes both switches. A target set through SetSkillPostion supplies
 * the x position once and is then cleared.
 */
using UnityEngine;

public class SkillRelease : MonoBehaviour {
    /// <summary>
    /// Player
    /// </summary>
    public Transform player;
    /// <summary>
    /// Prefab
    /// </summary>
    public GameObject skillprefab;
    public GameObject[] SkillPrefabs;
    public GameObject MainCamera;
    public Vector3 TarGetPoint = Vector3.zero;
	// Use this for initialization
	void Start () {

        // The loop walks backward, so if several prefabs match, the lowest-index match is the one
        // kept. If none match, skillprefab keeps whatever was assigned in the inspector.
        for (int i = SkillPrefabs.Length - 1; i >= 0;i-- ) {
            if (SkillPrefabs[i].name == Player.GetInstance().chaorenid.ToString()) {
                skillprefab = SkillPrefabs[i];
                continue;
            }
            DestroyImmediate(SkillPrefabs[i]);
            SkillPrefabs[i] = null;
        }

        if (player == null) {
           player = GameObject.FindGameObjectWithTag("Player").transform;
        }
        if (MainCamera == null) {
            MainCamera = GameObject.Find("GamMange_Tracks/Main Camera").gameObject;
        }
	}
    /// <summary>
    /// Skill
    /// </summary>
    public Transform StartSkill() {

        MainCamera.SetActive(false);
        // Vector3.zero doubles as "no target set", so a target exactly at the origin is treated as
        // unset.
        if (TarGetPoint == Vector3.zero)
        {

            // For example, a player at (3, 2, 10) puts the skill at (0, 2.1, 10).
            skillprefab.transform.position = new Vector3(0, player.transform.position.y + 0.1f,player.transform.position.z );
        }
        else
        {

            skillprefab.transform.position = new Vector3(TarGetPoint.x, player.transform.position.y + 0.1f, player.transform.position.z);
            TarGetPoint = Vector3.zero;
        }
        skillprefab.SetActive(true);
        // The result is null if the prefab has no child named SkillCam.
        return skillprefab.transform.Find("SkillCam");
    }
    public void SkillFinish()
    {
        MainCamera.SetActive(true);
        skillprefab.SetActive(false);
    }
    public void SetSkillPostion(Vector3 p) {
        TarGetPoint = p;
    }
}
