/*
 * Sets up a level when its scene starts. It shows the plane picked earlier and, from the saved
 * level number, moves the main plane to that level's start pose and turns on four level objects.
 * Both choices are read from PlayerPrefs values written by other screens, so those values must be
 * stored before this scene loads.
 */
using UnityEngine;

public class Posting : MonoBehaviour {

	public GameObject[] prefab;
	public GameObject[] plane;
	public GameObject MainPlane;

	// Use this for initialization
	void Start () 
	{
		// planeSel is used directly as an index into plane, and a missing key reads as 0, which
		// picks the first entry.
		plane [PlayerPrefs.GetInt ("planeSel")].SetActive (true);
		print (PlayerPrefs.GetInt ("planeSel") + "..................plane");
		print (PlayerPrefs.GetInt ("LevelNumb") + ".................lvl");

		// Level n enables prefab entries 4(n-1) through 4(n-1)+3, so level 3 turns on entries 8 to
		// 11. Any number outside 1 to 6 leaves the plane where it is and enables no entries.
		if (PlayerPrefs.GetInt ("LevelNumb")==1) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (-295,2,2700);
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 180f, 0f);
			prefab [0].SetActive (true);
			prefab [1].SetActive (true);
			prefab [2].SetActive (true);
			prefab [3].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb")==2) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (425,2,1200);
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 180f, 0f);
			prefab [4].SetActive (true);
			prefab [5].SetActive (true);
			prefab [6].SetActive (true);
			prefab [7].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb")==3) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (1270,2,-270);
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 180f, 0f);
			prefab [8].SetActive (true);
			prefab [9].SetActive (true);
			prefab [10].SetActive (true);
			prefab [11].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb")==4) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (190,2,-1760);
			// Levels 1 to 3 all face the plane at 180 degrees, while levels 4 to 6 each use their
			// own yaw.
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 210f, 0f);
			prefab [12].SetActive (true);
			prefab [13].SetActive (true);
			prefab [14].SetActive (true);
			prefab [15].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb")==5) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (-1308,2,-1308);
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 330f, 0f);
			prefab [16].SetActive (true);
			prefab [17].SetActive (true);
			prefab [18].SetActive (true);
			prefab [19].SetActive (true);
		} 
		else if (PlayerPrefs.GetInt ("LevelNumb")==6) 
		{
			MainPlane.GetComponent<Transform>().position = new Vector3 (-1990,2,365);
			MainPlane.GetComponent<Transform>().rotation = Quaternion.Euler (0f, 336f, 0f);
			prefab [20].SetActive (true);
			prefab [21].SetActive (true);
			prefab [22].SetActive (true);
			prefab [23].SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

}
