/*
 * Button handler that loads the scene named Level_8 by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class level_8_go : MonoBehaviour
{
    public void Play_level()
    {
        SceneManager.LoadScene("Level_8");
    }
}
