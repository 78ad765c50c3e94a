using UnityEngine;

public class script_przednia : MonoBehaviour
{
    public Animator anim2;
    // Start is called before the first frame update
    void Start()
    {
        // This overrides any inspector value, and both state names must exist in this Animator.
        anim2 = GetComponent<Animator>();
    }

    public void Land_button_down()
    {
        anim2.Play("noga_przod_anim_1");
    }

    public void Land_button_up()
    {
        anim2.Play("noga_przod_anim_2");
    }
}
