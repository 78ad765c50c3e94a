/*
 * Stores the chosen skin number under wybrany_skin, which GameManager reads to pick the trail.
 * Skins 2 to 6 need a total distance above their threshold.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class skin_selector : MonoBehaviour
{

    int skin2 = 1000;
    int skin3 = 5000;
    int skin4 = 25000;
    int skin5 = 50000;
    int skin6 = 100000;


    public void button1()
    {
        // Skin 1 has no distance requirement.
        PlayerPrefs.SetInt("wybrany_skin", 1);
    }

    public void button2()
    {
        // The test is strict: a total of exactly 1000 leaves skin 2 locked, and a press on a
        // locked skin keeps the previous choice.
        if (PlayerPrefs.GetInt("calydystans") > skin2)
        {
            PlayerPrefs.SetInt("wybrany_skin", 2);
        }
    }

    public void button3()
    {
        if (PlayerPrefs.GetInt("calydystans") > skin3)
        {
            PlayerPrefs.SetInt("wybrany_skin", 3);
        }
    }

    public void button4()
    {
        if (PlayerPrefs.GetInt("calydystans") > skin4)
        {
            PlayerPrefs.SetInt("wybrany_skin", 4);
        }
    }

    public void button5()
    {
        if (PlayerPrefs.GetInt("calydystans") > skin5)
        {
            PlayerPrefs.SetInt("wybrany_skin", 5);
        }
    }

    public void button6()
    {
        if (PlayerPrefs.GetInt("calydystans") > skin6)
        {
            PlayerPrefs.SetInt("wybrany_skin", 6);
        }
    }
}
