/*
 * Runs the level list. Start unlocks buttons from the saved progress. Each level button stores its
 * number in LevelNumb, shows a loading panel and loads GameScreen, where that number picks the
 * level setup. Escape or the back button returns to the start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelScr : MonoBehaviour {

	static int LevelNumb;
	static int lockNumb;
	public GameObject[] btn;
	public GameObject[] loc;
	public AudioSource ButtonPress;
	public GameObject loading;

	// Use this for initialization
	void Start () {

	

		// lockNumb only ever grows: it is raised to the current level number when that is higher.
		if (PlayerPrefs.GetInt("lockNumb") < PlayerPrefs.GetInt("LevelNumb")) {
			PlayerPrefs.SetInt("lockNumb", PlayerPrefs.GetInt("LevelNumb"));
		}

		// Unlocks the first lockNumb-1 buttons and hides their lock icons, so with lockNumb 3
		// entries 0 and 1 open. With 0 or 1 the loop does not run.
		for (int i = 0; i < PlayerPrefs.GetInt("lockNumb")-1; i++) {
			btn[i].GetComponent<Button> ().interactable = true;
			loc [i].SetActive (false);
		}

	}

	void Update () 
	{
		if (Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("StartScreen");
		}
	}

	public void level1 () 
	{
		ButtonPress.Play ();
		PlayerPrefs.SetInt ("LevelNumb", 1);
		loading.SetActive (true);
		Application.LoadLevel ("GameScreen");
	}

	public void level2 () 
	{
		ButtonPress.Play ();
		PlayerPrefs.SetInt ("LevelNumb", 2);
		loading.SetActive (true);
		Application.LoadLevel ("GameScreen");
	}

	public void level3 () 
	{
		ButtonPress.Play ();
		PlayerPrefs.SetInt ("LevelNumb", 3);
		loading.SetActive (true);
		Application.LoadLevel ("GameScreen");
	}

	public void level4 () 
	{
		ButtonPress.Play ();
		Application.LoadLevel ("GameScreen");
		loading.SetActive (true);
		PlayerPrefs.SetInt ("LevelNumb", 4);	
	}

	public void level5 () 
	{
		ButtonPress.Play ();
		Application.LoadLevel ("GameScreen");
		loading.SetActive (true);
		PlayerPrefs.SetInt ("LevelNumb", 5);

	}

	public void level6 () 
	{
		ButtonPress.Play ();
		Application.LoadLevel ("GameScreen");
		loading.SetActive (true);
		PlayerPrefs.SetInt ("LevelNumb", 6);

	}

	public void planeSelct()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("PlaneSelection");
	}
	public void backBtn()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("StartScreen");
	}
}
