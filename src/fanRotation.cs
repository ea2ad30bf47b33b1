using UnityEngine;

public class fanRotation : MonoBehaviour
{


	void FixedUpdate()
	{
		this.transform.Rotate(Time.time * Vector3.forward);
	}
}
