/*
 * Moves the object up by up_speed each physics step and, once to_fade_out_counter counts down from
 * above zero to zero, fades all its sprites out.
 */
using UnityEngine;

public class Intro_Texts : MonoBehaviour
{
    public float up_speed = 0;
    public int to_fade_out_counter;
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (to_fade_out_counter > 0)
        {
            to_fade_out_counter--;
            if (to_fade_out_counter == 0)
            {
                GetComponent<colorGoTo_all_sprites_inside>().change_color_to(ALL.COLOR_WHITE_EMPTY);
            }
        }

        transform.position += ALL.newVector3(0, up_speed, 0);
    }
}
