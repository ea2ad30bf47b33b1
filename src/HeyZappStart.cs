using UnityEngine;

public class HeyZappStart : MonoBehaviour {
   void Start()
{
	// Shows an ad as soon as this object's scene starts.
	AdsManager.Instance.ShowHeyzappadd();
}

	// Update is called once per frame
	void Update () {
		
	}
}
