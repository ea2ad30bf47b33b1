/*
 * Turns this object's Image on every 0.4 s and, from 1 s on, off every 0.8 s, so it blinks
 * unevenly.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowSign : MonoBehaviour
{
    float time = 0.0f;
     void Start()
    {
        InvokeRepeating("show", 0.0f, 0.4f);
        InvokeRepeating("hide", 1f, 0.8f);
    }

    void show()
    {
        gameObject.GetComponent<Image>().enabled = true;
    }
    void hide()
    {
        gameObject.GetComponent<Image>().enabled = false;
    }

}
