/*
 * Button handler that loads the scene named Level_5 by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class level_5_go : MonoBehaviour
{
    public void Play_level()
    {
        SceneManager.LoadScene("Level_5");
    }
}
