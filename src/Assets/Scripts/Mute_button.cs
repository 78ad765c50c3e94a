/*
 * Keeps a sound on/off setting in PlayerPrefs under Muted, where the default 0 means sound on, and
 * applies it to the global listener volume and the two icons.
 */
using UnityEngine;

public class Mute_button : MonoBehaviour
{
    public GameObject AudioOnIcon;
    public GameObject AudioOffIcon;

    private void Start()
    {
        // Applies the saved setting each time the scene loads.
        SetSoundState();
    }

    public void Togglesound()
    {
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            PlayerPrefs.SetInt("Muted", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Muted", 0);
        }
        SetSoundState();
    }

    private void SetSoundState()
    {
        if (PlayerPrefs.GetInt("Muted", 0) == 0)
        {
            AudioListener.volume = 1;
            AudioOnIcon.SetActive(true);
            AudioOffIcon.SetActive(false);
        }
        else
        {
            AudioListener.volume = 0;
            AudioOnIcon.SetActive(false);
            AudioOffIcon.SetActive(true);
        }
    }
}
