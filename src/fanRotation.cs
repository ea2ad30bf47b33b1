/*
 * Spins the object a full turn each second about its local z axis.
 */
using UnityEngine;

public class fanRotation : MonoBehaviour
{


	void FixedUpdate()
	{
		// Inside FixedUpdate, deltaTime returns the fixed step, e.g. 0.02 s gives 7.2 degrees per
		// call.
		this.transform.Rotate(360 * Time.deltaTime * Vector3.forward);
	}
}
