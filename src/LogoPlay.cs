using UnityEngine;


/// <summary>
/// Holds a reference to the logo object. Awake does nothing.
/// </summary>
public class LogoPlay : MonoBehaviour { 
    public GameObject  logo; 

	// Use this for initialization
	void Awake () { 
	}
     
}
