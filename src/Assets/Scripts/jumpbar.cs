/*
 * jumpbar_down plays jump_bar_anim and jumpbar_up returns to idle on this object's Animator.
 */
using UnityEngine;

public class jumpbar : MonoBehaviour
{
    public Animator jumpbar_1;

    private void Start()
    {
        jumpbar_1 = GetComponent<Animator>();
    }

    public void jumpbar_down()
    {
        jumpbar_1.Play("jump_bar_anim");
    }

    public void jumpbar_up()
    {
        jumpbar_1.Play("idle");
    }
}
