using UnityEngine;

public class main_menu_manager : MonoBehaviour
{
    private int firstRun;

    // Start is called before the first frame update
    void Start()
    {
        // 0 means no skin is saved yet, and storing 1 makes GameManager show the first trail.
        firstRun = PlayerPrefs.GetInt("wybrany_skin", 0);
        if (firstRun == 0)
        {
            PlayerPrefs.SetInt("wybrany_skin", 1);
        }
    }
}
