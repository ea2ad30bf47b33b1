/*
 * Any collision destroys the other object and loads the TryAgainScreen scene.
 */
using UnityEngine;

public class LandGround : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
		Destroy(collision.gameObject);
		
		Application.LoadLevel("TryAgainScreen");
    }
    
}
