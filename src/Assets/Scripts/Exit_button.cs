/*
 * Button handler that logs a message and asks the application to quit.
 */
using UnityEngine;

public class Exit_button : MonoBehaviour
{

    public void Quit()
    {
        Debug.Log("has quit");
        Application.Quit();
    }
}
