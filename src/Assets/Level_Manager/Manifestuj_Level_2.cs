using UnityEngine;
using UnityEngine.SceneManagement;

public class Manifestuj_Level_2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Stores 3 in level_1; GameManager.GameWon raises levelReached to it on a win.
        PlayerPrefs.SetInt("level_1", 3);
    }
}
