/*
 * Button handler that replaces the current scene with the Credits scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Credits : MonoBehaviour
{

    public void Credits_button_hold()
    {
        SceneManager.LoadScene("Credits");
    }

}
