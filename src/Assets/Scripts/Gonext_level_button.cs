/*
 * Advances to the scene after the current one in build order, first showing a video ad if one is
 * ready.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Gonext_level_button : MonoBehaviour
{

    public void Gonext_button_hold()
    {
        if (Advertisement.IsReady("video"))
        {
            // When an ad is shown, the scene loads from the callback once the ad ends, so no load
            // happens here.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("video", options);
        }
        else
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        // Finished, skipped and failed ads all lead to the same next-scene load, and only the log
        // message differs.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
                break;
        }
    }

}
