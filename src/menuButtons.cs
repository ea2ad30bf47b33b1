/*
 * Controls the in-game menus. Escape mutes the plane sound and shows a confirm prompt, MnScren
 * shows an ad, freezes time and swaps the play canvas for the menu canvas, and Resume or No undo
 * that. Restart clears postDest and reloads the current scene, while MainMenu and the Yes buttons
 * go to the loading or start screen or quit.
 */
using UnityEngine;

public class menuButtons : MonoBehaviour {
	public AudioSource ButtonPress;
	public AudioSource planeAudio;
	public GameObject image,text,yesbtn,nobtn;
	public Canvas MenuCanva;
	public Canvas StartCanvas;

	// Use this for initialization
	void Start () 
	{
		MenuCanva.enabled = false;
		image.SetActive (false);
		text.SetActive (false);
		yesbtn.SetActive (false);
		nobtn.SetActive (false);
	}
	
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) 
		{
			planeAudio.enabled = false;
			image.SetActive (true);
			text.SetActive (true);
			yesbtn.SetActive (true);
			nobtn.SetActive (true);

		}
	}

	public void MnScren ()
	{
		AdsManager.Instance.ShowUnityAdd();
		ButtonPress.Play ();
		// A time scale of 0 pauses physics and scaled time until Resume, No, Restart or MainMenu
		// sets it back to 1.
		Time.timeScale = 0;
		planeAudio.enabled = false;
		MenuCanva.enabled = true;
		StartCanvas.enabled = false;
	}	
	public void parking()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.classic.ultimate.car.parking.free.apps");
	}
    public void RestartBtn()
	{
		ButtonPress.Play ();
		planeAudio.enabled = true;
		PlayerPrefs.SetInt ("postDest", 0);
		Application.LoadLevel (Application.loadedLevel);
		Time.timeScale=1;
		MenuCanva.enabled = false;
		StartCanvas.enabled = true;
	}


	public void ResumeBtn()
	{
		ButtonPress.Play ();
		Time.timeScale = 1;
		planeAudio.enabled = true;
		MenuCanva.enabled = false;
		StartCanvas.enabled = true;
	}

	public void MainMenu()
	{
		ButtonPress.Play ();
		// Time.timeScale is global and outlives scene loads, so it is reset before leaving;
		// otherwise the next scene would stay frozen.
		Time.timeScale = 1;
		Application.LoadLevel ("Loading");
	}
    public void YesBtn()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("StartScreen");
	}
    public void StartYesBtn()
	{
		ButtonPress.Play ();
		Application.Quit ();
	}
	public void NoBtn()
	{
		ButtonPress.Play ();
		Time.timeScale = 1;
		planeAudio.enabled = true;
		image.SetActive (false);
		text.SetActive (false);
		yesbtn.SetActive (false);
		nobtn.SetActive (false);
		MenuCanva.enabled = false;
		StartCanvas.enabled = true;
	}

}
