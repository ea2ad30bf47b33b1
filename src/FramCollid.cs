using UnityEngine;
using UnityEngine.UI;

public class FramCollid : MonoBehaviour
{
    
    bool passed;
    public Text Poster;
    static int postDest;
    // Use this for initialization
    void Start()
    {
        // Every scene start resets the saved poster count to zero.
        PlayerPrefs.SetInt("postDest", 0);
        print("...............Poster Number  ......" + PlayerPrefs.GetInt("postDest"));
    }

    // Update is called once per frame
    void Update()
    {
        Poster.text = "Poster " + PlayerPrefs.GetInt("postDest") + " /4";
    }

    void OnTriggerEnter(Collider other)
    {
        if (passed) return;
        passed = true;
        // Still shows the old count; Update shows the new one next frame.
        Poster.text = "Poster " + PlayerPrefs.GetInt("postDest") + " /4";
        PlayerPrefs.SetInt("postDest", PlayerPrefs.GetInt("postDest") + 1);
        // Removed after 0.3 s; it counts once.
        Destroy(gameObject, 0.3f);
    }
}
