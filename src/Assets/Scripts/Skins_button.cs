/*
 * Button handler that loads the Skins scene in place of the current one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Skins_button : MonoBehaviour
{
    public void Skins_button_hold()
    {
        SceneManager.LoadScene("Skins");
    }
}
