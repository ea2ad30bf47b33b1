/*
 * Runs the flight level in Update: a countdown clock, altitude readout, keyboard steering and
 * brake freezing. Start resets the timer to 120 seconds, overriding the inspector value. When the
 * timer reaches zero, an ad is shown and TryAgainScreen is loaded once. Flying at or above 500 or
 * below 0 also loads that scene. brake, brakeUP and AdjustSpeed set state that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;


public class PlaneMoving : MonoBehaviour
{
    public Text heightfromSurpace;
    public Text timing;
    float height;
    public bool gear;
    public GameObject gearObj;
    public GameObject braking;
    public GameObject stick;
    public GameObject tiled;
    float transAmount = 0;
    float rotateAmount = 0;
    public float planespeed;
    public Slider sld;
    public GameObject arrow;
    public GameObject arrowgear;
    /// <summary>
    /// Forward units per second for the a key; FloatingPlayer also reads it to decide when pitch
    /// control starts.
    /// </summary>
    public float speed = 1.0F;
    public float timer = 60;
    float rotateSpeed = 25f;

    bool brakePressed;
    Rigidbody rb;
    Collider airport, ground;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.GetInt("tiltorButton") == 0)
        {
        }
        else if(PlayerPrefs.GetInt("tiltorButton") == 1)
        {
        }
        rb = GetComponent<Rigidbody>();

        gear = true;
        print("name = " + gameObject.name);

        timer = 120;
    }

    public void brake()
    {
        brakePressed = true;
    }
    public void brakeUP()
    {
        rb.constraints = RigidbodyConstraints.None;
        brakePressed = false;
    }

    public void SwitchGear()
    {
        if (!gear)
        {
            gear = true;
        }
        else
        {
            gear = false;
        }
    }
    int minutes;
    int seconds;
    public void AdjustSpeed(float newSpeed)
    {
        speed = newSpeed;
    }
    bool adShown;
    // Update is called once per frame
    void Update()
    {
        // Keeps the screen awake throughout the flight, set again every frame.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        timer -= Time.deltaTime;

         // For example, a timer of 75.6 gives 1 minute and 15 seconds, shown as 01:15.
         minutes = (int)(timer / 60);
         seconds = (int)(timer % 60);

        timing.text = minutes.ToString("00") + ":" + seconds.ToString("00");

        // adShown keeps the ad and level load to a single time.
        if (timer <= 0 && !adShown)
        {
            AdsManager.Instance.ShowHeyzappadd();
            Application.LoadLevel("TryAgainScreen");
            adShown = true;
        }


        // The hint arrow is hidden once the slider passes 0.8 while time runs at normal scale, and
        // nothing here shows it again.
        if (Time.timeScale == 1 && sld.value > 0.8f)
        {
            arrow.SetActive(false);
        }

        // A height of exactly 2 leaves both objects unchanged.
        if (transform.position.y < 2f)
        {
            braking.SetActive(true);
            gearObj.SetActive(true);
        }
        else if (transform.position.y > 2f)
        {
            braking.SetActive(false);
            gearObj.SetActive(false);
        }

        transAmount = speed * Time.deltaTime;
        rotateAmount = rotateSpeed * Time.deltaTime;

        // Freezing is reapplied each frame until brakeUP clears brakePressed and lifts the
        // constraints.
        if (brakePressed)
        {
            rb.constraints = RigidbodyConstraints.FreezeAll;
            arrowgear.SetActive(true);
        }
        // Only the first held key in this chain acts each frame, so up overrides every other key.
        if (Input.GetKey("up"))
        {
            transform.Rotate(rotateAmount, 0.0f, 0.0f);
        }
        else if (Input.GetKey("down"))
        {
            transform.Rotate(-rotateAmount, 0.0f, 0);
        }
        else if (Input.GetKey("left"))
        {
            transform.Rotate(0, -rotateAmount, 0f);
        }
        else if (Input.GetKey("right"))
        {
            transform.Rotate(0, rotateAmount, 0f);
        }
        else if (Input.GetKey("z"))
        {
            // rotation.z is a quaternion component, not an angle; 0.15 is roughly 17 degrees of
            // pure roll.
            if (transform.rotation.z < 0.15f)
            {
                transform.Rotate(0, 0, rotateAmount);
            }
        }
        else if (Input.GetKey("x"))
        {
            if (transform.rotation.z > -0.15f)
            {
                transform.Rotate(0, 0, -rotateAmount);
            }
        }
        else if (Input.GetKey("a"))
        {
            transform.Translate(0, 0, transAmount);
        }
        else if (Input.GetKey("q"))
        {
            // The q key moves at double the speed of the a key.
            transform.Translate(0, 0, transAmount*2);
        }

        // Mathf.Round sends halves to the even number, so 2.5 shows as 2.
        heightfromSurpace.text = "Altitude " + Mathf.Round(transform.position.y);

        if (transform.position.y >= 500 || transform.position.y < 0)
        {
            print("down");
            Application.LoadLevel("TryAgainScreen");
        }
    }
}
