/*
 * Handles the buttons on the result screens. They load the level list, the game scene or the
 * loading scene, or open store pages, and holding Escape returns to the loading scene.
 */
using UnityEngine;

public class TryAgain : MonoBehaviour {
	int i;
	public AudioSource ButtonPress;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel ("Loading");
		}
	}
	public void bkToScene()
	{
		// postDest is set back to 0 before GameScreen reloads, so the level starts from 0.
		PlayerPrefs.SetInt ("postDest", 0);
		Application.LoadLevel ("GameScreen");
	}
	public void levelSrn()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("LevelScreen");
	}

	public void Nextlevel()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("LevelScreen");
	}
	public void MainMenu()
	{
		Application.LoadLevel ("Loading");
	}
	public void Cartaxi()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.yellow.taxi.driving.modern.free.apps");
	}
	public void Truckhill()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.truck.driver.mountain.sim.free.apps");
	}
	public void Army()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.traffic.racing.free.apps");
	}

}
