/*
 * Opens a fixed external web page in the system browser.
 */
using UnityEngine;

public class policy_url : MonoBehaviour
{ 
    public void policy_b_url()
    {
        Application.OpenURL("https://valletia.wixsite.com/rundeerrun");
    }
}
