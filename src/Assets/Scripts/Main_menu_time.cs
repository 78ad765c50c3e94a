using UnityEngine;

public class Main_menu_time : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Undoes the timeScale of 0 that a won level leaves behind.
        Time.timeScale = 1;
    }
}
