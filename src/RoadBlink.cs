/*
 * Makes this object's mesh blink once the saved postDest value reaches 4.
 */
using UnityEngine;

public class RoadBlink : MonoBehaviour {

	bool blinking;

	// Update is called once per frame
	void Update () {
		// The flag stops the repeating calls from being scheduled again every frame.
		if (PlayerPrefs.GetInt ("postDest") == 4 && !blinking) 
		{
			blinking = true;
			InvokeRepeating ("show", 0, 0.4f);
			InvokeRepeating ("hide", 1, 0.8f);
		}

	}

	void show()
	{
		gameObject.GetComponent<MeshRenderer> ().enabled = true;
	}

	void hide()
	{
		gameObject.GetComponent<MeshRenderer> ().enabled = false;
	}
}
