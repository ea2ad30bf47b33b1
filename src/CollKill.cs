using UnityEngine;

public class CollKill : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Any collision at all with this object loads the retry screen.
    /// </summary>
    private void OnCollisionEnter(Collision collision)
    {
        Application.LoadLevel("TryAgainScreen");
    }
    

}
