/*
 * Plays one of two states on this object's Animator: tylnia_animacja1 on button down and
 * tylnia_animacja2 on button up.
 */
using UnityEngine;

public class script_tylnia : MonoBehaviour
{
    public Animator anim;

    void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void Jump_button_down()
    {
        anim.Play("tylnia_animacja1");
    }

    public void Jump_button_up()
    {
        anim.Play("tylnia_animacja2");
    }


}
