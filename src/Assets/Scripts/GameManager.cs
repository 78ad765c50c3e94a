/*
 * Runs the level's HUD and its two endings. Each frame it shows the player's x position as the
 * score and the seconds since level load as the time. EndGame plays the death effects and, after
 * delays, hides the deer and shows the game-over panel. GameWon records progress, slows time, then
 * shows the win panel and freezes the game. Both endings add the rounded final x to the stored
 * total distance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Guards EndGame so that repeated death reports run the sequence only once.
    /// </summary>
    bool gameHasEnded = false;
    public float restartDelay = 1.5f;

    public AudioSource death;

    public Button restart_game;

    public GameObject gameover_panel;
    public GameObject gamewin_panel;

    public GameObject death_particle;

    public GameObject korpus;
    public GameObject glowa;
    public GameObject noga_tyl;
    public GameObject noga_przod;

    public Text score;

    public Text endgamescore;
    public Text endgamescore2;

    public Transform player;

    public Text alltimescore;
    public Text alltimescore2;
    public Text czas;
    public Text endgameCzas;

    public GameObject trail_skin_1;
    public GameObject trail_skin_2;
    public GameObject trail_skin_3;
    public GameObject trail_skin_4;
    public GameObject trail_skin_5;
    public GameObject trail_skin_6;


    void Start()
    {
        // Each loop runs only when the stored skin number exceeds its start value, and the last
        // loop to run decides which trail is active. Example: a stored 3 runs the first three
        // loops and leaves only trail_skin_3 active. A stored 0 runs none and leaves the trails as
        // the scene has them, and values above 6 select trail 6.
        for (int i = 0; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(true);
            trail_skin_2.SetActive(false);
            trail_skin_3.SetActive(false);
            trail_skin_4.SetActive(false);
            trail_skin_5.SetActive(false);
            trail_skin_6.SetActive(false);
        }

        for (int i = 1; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(false);
            trail_skin_2.SetActive(true);
            trail_skin_3.SetActive(false);
            trail_skin_4.SetActive(false);
            trail_skin_5.SetActive(false);
            trail_skin_6.SetActive(false);
        }

        for (int i = 2; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(false);
            trail_skin_2.SetActive(false);
            trail_skin_3.SetActive(true);
            trail_skin_4.SetActive(false);
            trail_skin_5.SetActive(false);
            trail_skin_6.SetActive(false);
        }

        for (int i = 3; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(false);
            trail_skin_2.SetActive(false);
            trail_skin_3.SetActive(false);
            trail_skin_4.SetActive(true);
            trail_skin_5.SetActive(false);
            trail_skin_6.SetActive(false);
        }

        for (int i = 4; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(false);
            trail_skin_2.SetActive(false);
            trail_skin_3.SetActive(false);
            trail_skin_4.SetActive(false);
            trail_skin_5.SetActive(true);
            trail_skin_6.SetActive(false);
        }

        for (int i = 5; i < PlayerPrefs.GetInt("wybrany_skin"); ++i)
        {
            trail_skin_1.SetActive(false);
            trail_skin_2.SetActive(false);
            trail_skin_3.SetActive(false);
            trail_skin_4.SetActive(false);
            trail_skin_5.SetActive(false);
            trail_skin_6.SetActive(true);
        }
    }

    void Update()
    {
        score.text = player.position.x.ToString("0");

        czas.text = Time.timeSinceLevelLoad.ToString("0");
    }


    public void EndGame()
    {
        if (gameHasEnded == false)
        {
            gameHasEnded = true;

            death.Play();

            death_particle.SetActive(true);

            // The parts hide after 1 s and the panel appears after restartDelay, 1.5 s by default,
            // both measured in scaled time.
            Invoke("ZnikanieJelonka", 1f);

            Invoke("Restart", restartDelay);
        }
    }

    void ZnikanieJelonka()
    {
        korpus.SetActive(false);
        glowa.SetActive(false);
        noga_tyl.SetActive(false);
        noga_przod.SetActive(false);
    }


    void Restart()
    {
        gameover_panel.SetActive(true);

        endgamescore.text = score.text;

        // The rounded x is added to the running total kept in PlayerPrefs under calydystans, which
        // skin_selector reads to unlock skins.
        int calydystans = (int)Mathf.Round(player.position.x);

        PlayerPrefs.SetInt("calydystans", PlayerPrefs.GetInt("calydystans") + calydystans);

        alltimescore.text = PlayerPrefs.GetInt("calydystans").ToString("0");

    }

    public void GameWon()
    {
        // level_1 holds the number that the current level's scene script stores on start, so
        // reaching it unlocks that many buttons in LevelSelector, and this check never lowers the
        // stored value.
        if (PlayerPrefs.GetInt("levelReached") < PlayerPrefs.GetInt("level_1"))
        {
            PlayerPrefs.SetInt("levelReached", PlayerPrefs.GetInt("level_1"));
        }

        Time.timeScale = 0.3f;
        // Invoke runs on scaled time, so at a timeScale of 0.3 the 0.5 s delay lasts about 1.7
        // real seconds.
        Invoke("ZatrzymanieCzasu", 0.5f);       
    }

    void ZatrzymanieCzasu()
    {
        gamewin_panel.SetActive(true);

        endgamescore2.text = score.text;

        endgameCzas.text = czas.text;

        int calydystans = (int)Mathf.Round(player.position.x);

        PlayerPrefs.SetInt("calydystans", PlayerPrefs.GetInt("calydystans") + calydystans);

        alltimescore2.text = PlayerPrefs.GetInt("calydystans").ToString("0");

        // Freezes physics and scaled timers until another scene sets timeScale back to 1.
        Time.timeScale = 0;
    }
}
