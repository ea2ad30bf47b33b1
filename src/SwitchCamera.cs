/*
 * Switches between two views of the selected plane. Each call hides or shows that plane's mesh and
 * sets this camera's field of view to 20 or 60.
 */
using UnityEngine;

public class SwitchCamera : MonoBehaviour
{
    public GameObject[] Aero;
    public AudioSource ButtonPress;
	int zoom=20;
	int normal=60;

	void Start () 
	{
		
	}
	
	public void SwitchCameras () 
	{
		ButtonPress.Play ();
		if (Aero [PlayerPrefs.GetInt ("planeSel")].GetComponent<MeshRenderer> ().enabled == true) 
		{

			Aero [PlayerPrefs.GetInt ("planeSel")].GetComponent<MeshRenderer> ().enabled = false;
			// Lerp with t equal to 1 returns the target, so the field of view jumps straight to 20
			// rather than easing toward it.
			GetComponent<Camera> ().fieldOfView = Mathf.Lerp (GetComponent<Camera> ().fieldOfView, zoom, 1);
		} 
		else if (Aero [PlayerPrefs.GetInt ("planeSel")].GetComponent<MeshRenderer> ().enabled == false) 
		{
			Aero [PlayerPrefs.GetInt ("planeSel")].GetComponent<MeshRenderer> ().enabled = true;
			GetComponent<Camera> ().fieldOfView = Mathf.Lerp (GetComponent<Camera> ().fieldOfView,normal , 1);
		}
	}

}
