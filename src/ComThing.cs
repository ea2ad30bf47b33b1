/*
 * Shows the braking object below height 4 and hides it above; from brake() until brakeUP(), each
 * frame freezes the rigidbody found by the aeroplane tag.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class ComThing : MonoBehaviour
{
    public GameObject braking;
    bool brakePressed;
    Rigidbody rb;
    public void brake()
    {
        brakePressed = true;
    }
    public void brakeUP()
    {
        rb.constraints = RigidbodyConstraints.None;
        brakePressed = false;
    }
    void Start()
    {
        rb = GameObject.FindGameObjectWithTag("aeroplane").GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // At exactly 4 neither branch runs, so braking keeps its last state.
        if (transform.position.y < 4f)
        {
            braking.SetActive(true);
        }
        else if (transform.position.y > 4f)
        {
            braking.SetActive(false);
        }

        if (brakePressed)
        {
            rb.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
}
