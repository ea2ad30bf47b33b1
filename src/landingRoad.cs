/*
 * Ends a level when the plane lands on this road. Any contact turns on the plane's gravity, and
 * once postDest is 4 the plane is pinned and WinScr runs 10 seconds later. WinScr saves the next
 * level number and loads the win screen, or after level 6 shows a final text and returns to the
 * start screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class landingRoad : MonoBehaviour 
{
	public GameObject postMissing;
	public Text winTxt;

	/// <summary>
	/// The field is static, so one landing latches it for every road. Start clears it because
	/// static values survive a scene reload.
	/// </summary>
	public static bool noInput = false;

	void Start()
	{
		noInput = false;
		PlayerPrefs.SetInt ("postDest", 0);
	}
	void OnCollisionEnter (Collision collision)
	{
		GameObject.FindGameObjectWithTag ("aeroplane").GetComponent<Rigidbody> ().useGravity = true;
		if (PlayerPrefs.GetInt ("postDest") == 4 && !noInput) 
		{
			noInput = true;
			GameObject.FindGameObjectWithTag ("aeroplane").GetComponent<Rigidbody> ().constraints = 	RigidbodyConstraints.FreezePositionY;
			GameObject.FindGameObjectWithTag ("aeroplane").GetComponent<Rigidbody> ().constraints |= 	RigidbodyConstraints.FreezeRotation;
			Invoke ("WinScr",10);
		}
		else if (PlayerPrefs.GetInt ("postDest") < 4) 
		{
			if (gameObject.tag != PlayerPrefs.GetInt ("LevelNumb").ToString ()) 
			{
				textShow ();
				Invoke ("textHide", 0.5f);
			}
		}

	}

	void textShow()
	{
		postMissing.SetActive (true);
	}
	void textHide()
	{
		postMissing.SetActive (false);
	}
	void WinScr() 
	{
		if (PlayerPrefs.GetInt ("LevelNumb") < 6) 
		{
			PlayerPrefs.SetInt ("LevelNumb", PlayerPrefs.GetInt ("LevelNumb") + 1);
			AdsManager.Instance.ShowUnityAdd();
			Application.LoadLevel ("WinScreen");
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb") == 6) 
		{
			winTxt.enabled = true;
			Invoke ("StartScr",2);
		}
	}
	void StartScr()
	{
		AdsManager.Instance.ShowUnityAdd();
		Application.LoadLevel ("StartScreen");
	}


} 
