using UnityEngine;

public class locks : MonoBehaviour {

	public GameObject locked;
	// Use this for initialization
	void Start () {
	

		Instantiate (locked, new Vector3 (1, 1, 1), Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
