/*
 * Prepares the start scene. Awake activates each of five assigned objects only when no active
 * object with its lookup name exists, and caps the frame rate at 60. Start unloads unused assets
 * after half a second.
 */
using UnityEngine;


public class StartUI_Init : MonoBehaviour
{
    public GameObject player;
    public GameObject soundmange;
    public GameObject sdk;
    public GameObject sdk_message;
    public UITexture bgeffect;
    public UITexture ico;
    public GameObject Umeng;
    bool isbgeffect , isicoeffect;
    int curbgpoint, curicopoint;


    void Awake()
    {
        // GameObject.Find sees only active objects, so activation is skipped only when an active
        // object with that name already exists.
        if (!GameObject.Find("player"))
        {
            player.SetActive(true);
        }
        if (!GameObject.Find("sound"))
        {
            soundmange.SetActive(true);
        }
        if (!GameObject.Find("ReturnKey"))
        {
            sdk.SetActive(true);
        }
        if (!GameObject.Find("Info"))
        {
            sdk_message.SetActive(true);
        }
        if (!GameObject.Find("Umeng"))
        {
            Umeng.SetActive(true);
        }
        Application.targetFrameRate = 60;
    }
    void Start()
    {
        curbgpoint = 0;
        curicopoint = 0;
        isbgeffect = true;
        isicoeffect = true;


        Invoke("test", 0.5f);
    }
    void test()
    {
        Resources.UnloadUnusedAssets();
    }
}
