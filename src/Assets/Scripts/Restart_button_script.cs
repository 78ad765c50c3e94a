/*
 * Reloads the active scene by name, which restarts the level from its initial state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Restart_button_script : MonoBehaviour
{
    public void Restart_button_hold()
    {
       SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
