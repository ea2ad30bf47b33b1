using UnityEngine;
using UnityEngine.UI;

public class tiled : MonoBehaviour {
    public Slider sld; 
    // Use this for initialization
	void Start () 
    {
        
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (sld.value > 5)
        {
            transform.rotation *= Quaternion.Euler(Input.acceleration.y, Input.acceleration.x, -Input.acceleration.x);
        }
	}
}
