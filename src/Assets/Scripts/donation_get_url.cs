/*
 * Opens a fixed external web page in the system browser when called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class donation_get_url : MonoBehaviour
{ 
    public void dotacja_url()
    {
        Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_s-xclick&hosted_button_id=YOUR_BUTTON_ID&source=url");
    }
}
