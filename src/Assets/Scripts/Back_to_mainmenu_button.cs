/*
 * Button handler that loads the scene named Menu by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Back_to_mainmenu_button : MonoBehaviour
{
    public void Menu_button_hold_back()
    {
        SceneManager.LoadScene("Menu");
    }

}
