/*
 * Returns to the Menu scene, showing a video ad first when one is ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Main_menu_button : MonoBehaviour
{

    public void Menu_button_hold()
    {
        if (Advertisement.IsReady("video"))
        {
            // When an ad is shown, the Menu load waits for the callback.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("video", options);
        }
        else
        {
            {
                SceneManager.LoadScene("Menu");
            }
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Every ad result, whether finished, skipped or failed, loads the Menu scene.
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("Menu");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("Menu");
                break;
            case ShowResult.Failed:
                SceneManager.LoadScene("Menu");
                break;
        }
    }
}
