/*
 * Disables every level button past the stored levelReached, which defaults to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelector : MonoBehaviour
{

    public Button[] levelButtons;

    void Start()
    {
        int levelReached = PlayerPrefs.GetInt("levelReached", 1);

        for (int i = 0; i < levelButtons.Length; i++)
        
            {
                // Example: with levelReached at 3, indexes 3 and up are disabled.
                if (i + 1 > levelReached)
                    levelButtons[i].interactable = false;
            }
    
    }
}
