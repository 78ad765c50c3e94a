/*
 * Reports a win to GameManager the first time any collider enters this trigger.
 */
using UnityEngine;

public class Diament_kolizja : MonoBehaviour
{

    public bool alreadyWin;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (!alreadyWin)
        {
            alreadyWin = true;
            FindObjectOfType<GameManager>().GameWon();

        }
    }

}
