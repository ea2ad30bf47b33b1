/*
 * Drives the start screen. Start hides a four-part quit prompt, holding Escape shows it, YesBtn
 * quits the application and NoBtn hides it again. The other buttons play the click sound and
 * either load the plane selection scene or open store pages in the browser.
 */
using UnityEngine;

public class PlayScrn : MonoBehaviour
{
	public GameObject image,text,yesbtn,nobtn;
	public AudioSource ButtonPress;

	void Start ()
	{
		image.SetActive (false);
		text.SetActive (false);
		yesbtn.SetActive (false);
		nobtn.SetActive (false);
	}

	public void loadImage()
	{
		
	}

	void Update ()
	{
		// GetKey is true on every frame the key is held, so the prompt is shown again each frame
		// until the key is released.
		if (Input.GetKey (KeyCode.Escape)) {
			image.SetActive (true);
			text.SetActive (true);
			yesbtn.SetActive (true);
			nobtn.SetActive (true);

		}
	}

	public void playScrn()
	{
		ButtonPress.Play ();
		Application.LoadLevel ("PlaneSelection");
	}
	public void MoreGam()
	{
		ButtonPress.Play ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.fly.airplane.sim.free.apps");
	}
	public void YesBtn()
	{
		ButtonPress.Play ();
		Application.Quit ();
	}
	public void NoBtn()
	{
		ButtonPress.Play ();
		image.SetActive (false);
		text.SetActive (false);
		yesbtn.SetActive (false);
		nobtn.SetActive (false);
	}

	public void parking()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.classic.ultimate.car.parking.free.apps");
	}
	public void Bus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.bus.city.sim.free.apps");
	}
}
