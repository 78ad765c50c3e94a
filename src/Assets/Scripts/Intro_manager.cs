/*
 * After a three-second delay in normal time, loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Intro_manager : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 1;
        Invoke("Wczytaj_Menu", 3f);
    }

    void Wczytaj_Menu()
    {
        SceneManager.LoadScene("Menu");
    }
}
