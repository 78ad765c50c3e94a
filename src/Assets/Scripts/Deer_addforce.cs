/*
 * Handles the deer's charged jump and its failure checks. A coroutine counts half-second ticks,
 * and the press and release handlers turn the ticks between them into a jump impulse. Each frame,
 * contact between the tail or head point and the ground layer ends the game through GameManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Deer_addforce : MonoBehaviour
{
    public Rigidbody2D rb;

    public AudioSource jump_2_sound;

    public Transform groundCheckPoint;
    public float groundCheckRadius;
    public LayerMask groundLayer;
    bool isTouchingGround;

    public int playtime;
    private int halfSeconds;

    float Wcisniecie_czas;
    float Puszczenie_czas;
    float Roznica;
    float MinRoznica = 0;
    float MaxRoznica = 4;

    bool isTouchingGround_ogonek;
    public Transform groundCheckPoint_ogonek;
    public float groundCheckRadius_ogonek;

    bool isTouchingGround_glowa;
    public Transform groundCheckPoint_glowa;
    public float groundCheckRadius_glowa;

    void Start()
    {
        // Resets timeScale, which a won level leaves at 0, because the tick coroutine waits in
        // scaled time.
        Time.timeScale = 1;
        rb = GetComponent<Rigidbody2D>();
        StartCoroutine("Playtimer");
    }

    IEnumerator Playtimer()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            playtime = playtime + 1;
            halfSeconds = playtime;
        }
    }

    void Update()
    {
        isTouchingGround = Physics2D.OverlapCircle(groundCheckPoint.position, groundCheckRadius, groundLayer);

        isTouchingGround_ogonek = Physics2D.OverlapCircle(groundCheckPoint_ogonek.position, groundCheckRadius_ogonek, groundLayer);

        isTouchingGround_glowa = Physics2D.OverlapCircle(groundCheckPoint_glowa.position, groundCheckRadius_glowa, groundLayer);

        if (isTouchingGround_ogonek)
        {
            FindObjectOfType<GameManager>().EndGame();
            // Removes only this component, which stops further checks and jumps.
            Destroy(this);
        }

        if (isTouchingGround_glowa)
        {
            FindObjectOfType<GameManager>().EndGame();
            Destroy(this);
        }

    }

    public void Jump_button_down2()
    {
        Wcisniecie_czas = halfSeconds;
    }

    public void Jump_button_up2()
    {
        // A release off the ground is ignored and keeps the stored press tick.
        if (isTouchingGround == true)
        {
            Puszczenie_czas = halfSeconds;

            Roznica = Puszczenie_czas - Wcisniecie_czas;

            // Example: a press at tick 10 and a release at tick 13 give 3 and an impulse of (6.3,
            // 7.5), and the cap of 4 gives (8.4, 10).
            Roznica = Mathf.Clamp(Roznica, MinRoznica, MaxRoznica);

            rb.AddForce(new Vector2(2.1f * Roznica, 2.5f * Roznica), ForceMode2D.Impulse);

            if (Roznica > 0)
            {
                jump_2_sound.Play();
            }
        }
    }
}
