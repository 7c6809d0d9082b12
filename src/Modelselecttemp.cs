/*
 * Shows the player's equipped character, car and weapon models. init moves the camera to p2, hides
 * every model, then activates the first one in each array whose GameObject name equals the
 * matching Player id. hidepanel moves the camera back to p1 and hides everything.
 */
using UnityEngine;

public class Modelselecttemp : MonoBehaviour {

	public GameObject[] players;

	public GameObject[] car;

	public GameObject[] weapon;

	public GameObject camera;

	public Vector3 p1;

	public Vector3 p2;

	GameObject curobject;
	
	public void init()
	{
		camera.transform.localPosition = p2;
		hide ();
		Player playe = Player.GetInstance ();
		
		for(int i=0;i<players.Length;i++)
		{
			if(players[i].name == playe.chaorenid.ToString())
			{
				curobject = players[i];
				// Character names must parse as integers. Characters 1 to 5 start at zero scale,
				// and wait grows them to 1.3 after the delay set below.
				if(int.Parse(curobject.name)<=5)
				{
					curobject.transform.localScale = Vector3.zero;
				}
				players[i].SetActive(true);

				break;
			}
		}

		for(int i=0;i<car.Length;i++)
		{
			if(car[i].name == playe.carid.ToString())
			{
				car[i].SetActive(true);
				break;
			}
		}
		for(int i=0;i<weapon.Length;i++)
		{
			if(weapon[i].name == playe.weaponid.ToString())
			{
				weapon[i].SetActive(true);
				break;
			}
		}
		// Assumes a character matched here or on an earlier call; character "1" waits 0.2 s and
		// all others 0.1 s.
		if(curobject.name == "1")
		{
			Invoke("wait",0.2f);
		}
		else
		{
			Invoke("wait",0.1f);
		}
		
	}
	
	void hide()
	{
		
		for(int i=0;i<players.Length;i++)
		{
			players[i].SetActive(false);
		}
		for(int i=0;i<car.Length;i++)
		{
			car[i].SetActive(false);
		}
		for(int i=0;i<weapon.Length;i++)
		{
			weapon[i].SetActive(false);
		}
	}
	public void hidepanel()
	{
		camera.transform.localPosition = p1;

		hide ();

	}


	void wait()
	{

		if(int.Parse(curobject.name)<=5)
		{
			curobject.transform.localScale = Vector3.one * 1.3f;
		}
		
	}
	void AudioPlay()
	{
	}
}
