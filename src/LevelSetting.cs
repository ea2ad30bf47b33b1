/*
 * Each frame reads the LevelNumb preference and activates the first LevelNumb + 1 Terr entries;
 * for example, level 3 activates indices 0 through 3. Values outside 1 to 6 activate nothing, and
 * nothing here deactivates an entry, so entries stay active once set.
 */
using UnityEngine;

public class LevelSetting : MonoBehaviour
{
    public GameObject [] Terr;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Terr must hold at least LevelNumb + 1 elements, or the loop indexes past its end.
        if (PlayerPrefs.GetInt("LevelNumb") == 1)
        {
                for (int i =0 ; i <= 1; i++)
                {
                    Terr[i].SetActive(true);
                }
        }
        else if (PlayerPrefs.GetInt("LevelNumb") == 2)
        {
                for (int i =0 ; i <= 2; i++)
                {
                    Terr[i].SetActive(true);
                }
        }
        else if (PlayerPrefs.GetInt("LevelNumb") == 3)
        {
                for (int i =0 ; i <= 3; i++)
                {
                    Terr[i].SetActive(true);
                }
        }
        else if (PlayerPrefs.GetInt("LevelNumb") == 4)
        { 
                for (int i =0 ; i <= 4; i++)
                {
                    Terr[i].SetActive(true);
                }
        }
        else if (PlayerPrefs.GetInt("LevelNumb") == 5)
        { 
                for (int i =0 ; i <= 5; i++)
                {
                    Terr[i].SetActive(true);
                }
        }
        else if (PlayerPrefs.GetInt("LevelNumb") == 6)
        {
                for (int i =0 ; i <= 6; i++)
                {
                    Terr[i].SetActive(true);
                }
            }
    }
}
