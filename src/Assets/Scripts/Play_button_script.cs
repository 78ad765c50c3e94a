/*
 * Button handler that loads the level selection scene named Select_levels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play_button_script : MonoBehaviour
{
    public void Play_button_hold()
    {
        SceneManager.LoadScene("Select_levels");
    }
}
