using UnityEngine;

public class Manifestuj_level_7 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Stores 8 in level_1; GameManager.GameWon raises levelReached to it on a win.
        PlayerPrefs.SetInt("level_1", 8);
    }

}
