/*
 * Drives a plane-choice menu with four button handlers. Each handler plays a click sound, shows
 * only its own plane object and saves that plane's index (0 to 3) under the PlayerPrefs key
 * "planeSel". It then loads the "LevelScreen" scene. Pressing Escape or calling backScr returns to
 * "StartScreen".
 */
using UnityEngine;

public class PlaneSelection : MonoBehaviour
{
	public GameObject plane1;
	public GameObject plane2;
	public GameObject plane3;
	public GameObject plane4;
	
	private static int planeSel;
	
	public AudioSource ButtonPress;
    // Use this for initialization
    void Start () {
        
		
    }
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey("escape")) 
		{
			Application.LoadLevel("StartScreen");
			
        }
	}
	
	public void PlaneOne()
	{
		ButtonPress.Play();
		plane1.SetActive(true);
		plane2.SetActive(false);
		plane3.SetActive(false);
		plane4.SetActive(false);
		// PlaneOne saves index 0, and the other handlers save 1, 2 and 3 in order. PlayerPrefs
		// keeps the value after the scene is unloaded.
		PlayerPrefs.SetInt("planeSel",0);
        print("level "+ PlayerPrefs.GetInt("planeSel"));
		// The scene is loaded by name, so it must be listed in the build settings.
		Application.LoadLevel("LevelScreen");
	}
	
	public void PlaneTwo()
	{
		ButtonPress.Play();
		plane1.SetActive(false);
		plane2.SetActive(true);
		plane3.SetActive(false);
		plane4.SetActive(false);
		PlayerPrefs.SetInt("planeSel",1);
		print(PlayerPrefs.GetInt("planeSel"));
        Application.LoadLevel("LevelScreen");
	}
	
	public void PlaneThree()
	{
		ButtonPress.Play();
		plane1.SetActive(false);
		plane2.SetActive(false);
		plane3.SetActive(true);
		plane4.SetActive(false);
		PlayerPrefs.SetInt("planeSel",2);
		print(PlayerPrefs.GetInt("planeSel"));
        Application.LoadLevel("LevelScreen");
	}
	
	public void PlaneFour()
	{
		ButtonPress.Play();
		plane1.SetActive(false);
		plane2.SetActive(false);
		plane3.SetActive(false);
		plane4.SetActive(true);
		PlayerPrefs.SetInt("planeSel",3);
		print(PlayerPrefs.GetInt("planeSel"));
       Application.LoadLevel("LevelScreen");
	}
	
	/// <summary>
	/// Goes back without writing "planeSel", so any earlier choice stays saved.
	/// </summary>
	public void backScr()
	{
		ButtonPress.Play();
		Application.LoadLevel("StartScreen");
	}
}
