/*
 * Caps the frame rate at 60 in Awake, and half a second after Start has the loading panel load
 * StartUI.
 */
using UnityEngine;

public class StartUILoad : MonoBehaviour {
    public LoadingPanel loadpanel;
	void Awake () {
        Application.targetFrameRate=60;
	}
	void Start () {
        
        Invoke("init", 0.5f);
	}
    void init()
    {
        loadpanel.Startloading("StartUI");
    }
}
