/*
 * Opens a fixed external social-media page in the system browser.
 */
using UnityEngine;

public class facebook_url : MonoBehaviour
{
    public void facebook_b_url()
    {
        Application.OpenURL("https://www.facebook.com/valletia");
    }
}
