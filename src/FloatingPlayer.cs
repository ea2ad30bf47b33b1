/*
 * Steers the plane's attitude from cross-platform input each physics step when the Drag preference
 * is 0, and levels it when the preference is 1. Pitch input only counts once PlaneMoving's speed
 * has passed 40, after which nowFly stays set. Pitch is clamped to ±20 degrees and roll to ±25.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class FloatingPlayer : MonoBehaviour
{   
    private float rota, rotaver;
    public float sens = 0.1f;
    bool nowFly;

    void FixedUpdate()
    {
        if (PlayerPrefs.GetInt("Drag") == 0)
        {
            if (gameObject.GetComponent<PlaneMoving>().speed > 40f)
            {
                // On the step nowFly is first set, the vertical input is added twice, here and
                // again below.
                if (!nowFly)
                {
                    rotaver = rotaver + CrossPlatformInputManager.GetAxis("Vertical") * sens;
                    rotaver = Mathf.Clamp(rotaver, -20f, 20f);
                    nowFly = true;
                }
            }

            if (nowFly)
            {
                rotaver = rotaver + CrossPlatformInputManager.GetAxis("Vertical") * sens;
                rotaver = Mathf.Clamp(rotaver, -20f, 20f);
            }
            rota = rota - CrossPlatformInputManager.GetAxis("Horizontal") * sens;
            rota = Mathf.Clamp(rota, -25, 25);
            transform.localRotation = Quaternion.Euler(rotaver, transform.localEulerAngles.y, rota);

            // Adds yaw of one third of the horizontal axis, about 0.33 degrees per step at full
            // input.
            transform.rotation *= Quaternion.Euler(0, CrossPlatformInputManager.GetAxis("Horizontal") / 3, 0);
        }
        else if (PlayerPrefs.GetInt("Drag") == 1)
        {
            rota = 0;
            rotaver = 0;
            Quaternion myRotation = Quaternion.Euler(0, transform.localEulerAngles.y, 0);
            // Turns at most 20 degrees per second toward level, keeping only the heading.
            gameObject.GetComponent<Transform>().rotation = Quaternion.RotateTowards(transform.rotation, myRotation, Time.deltaTime * 20);
        }
    }
}
