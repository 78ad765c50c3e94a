using UnityEngine;

public class Manifestuj_Level_4 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Stores 5 in level_1; GameManager.GameWon raises levelReached to it on a win.
        PlayerPrefs.SetInt("level_1", 5);
    }

}
