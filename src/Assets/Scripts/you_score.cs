using UnityEngine;
using UnityEngine.UI;

public class you_score : MonoBehaviour

{
    public Text scoreText;
    public Transform player;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Shows x rounded to a whole number, refreshed every frame.
        scoreText.text= "YOUR SCORE: " + player.position.x.ToString("0");
    }
}
