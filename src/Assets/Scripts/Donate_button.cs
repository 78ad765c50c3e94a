/*
 * Button handler that replaces the current scene with the Donate scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Donate_button : MonoBehaviour
{
    public void Donate_button_hold()
    {
        SceneManager.LoadScene("Donate");
    }
}
