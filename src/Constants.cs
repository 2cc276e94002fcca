/*
 * Static helpers keep the music and sound switches in PlayerPrefs, with 0 for on and 1 for off.
 * SetMusic and SetSound flip the stored value.
 */
using UnityEngine;

public class Constants : MonoBehaviour {

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }



    public static bool IsMusicOn()
    {
        // A missing key reads as 0, so music counts as on until it is first toggled.
        if (PlayerPrefs.GetInt("music") == 0)
        {
            return true;
        }
        return false;
    }

    public static bool IsSoundOn()
    {
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            return true;
        }
        return false;
    }

    public static void SetMusic()
    {
        if (PlayerPrefs.GetInt("music") == 0)
        {
            PlayerPrefs.SetInt("music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("music", 0);
        }
    }

    public static void SetSound()
    {
        // 0 becomes 1, and any other stored value becomes 0.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            PlayerPrefs.SetInt("sound", 0);
        }
    }

}
