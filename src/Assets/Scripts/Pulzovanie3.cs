/*
 * Eases localScale toward list_of_scales[state] times the starting scale and can step state on a
 * timer. Each step moves 1 / (speed_used + 1) of the remaining distance. speed_used drifts back
 * toward speed as (5 × speed_used + speed) / 6.
 */
using UnityEngine;

public class Pulzovanie3 : MonoBehaviour {
    public int speed = 25;

    public int state = 0;

    public float[] list_of_scales;

    float speed_used;
    int old_state;

    Vector3 default_scale;

    public bool auto_increase;
    public bool auto_increase_random_start;
    public int auto_increase_timer_max = 100;
    public int auto_increase_timer = 1;


    int counter;
    public int every_secound_count_reduce_timer_x_times = 1;

	// Use this for initialization
	void Start () {
        speed_used = speed;
        default_scale = transform.localScale;
        if (auto_increase && auto_increase_random_start)
        {
            auto_increase_timer = UnityEngine.Random.Range(1, auto_increase_timer_max);
        }

    }




    void FixedUpdate()
    {

        if (auto_increase && auto_increase_timer > 0)
        {
            auto_increase_timer--;
            if (auto_increase_timer <= 0)
            {
                auto_increase_timer = auto_increase_timer_max;
                state++;
                // After a step speed_used becomes 4 × speed, so the new target is approached
                // slowly at first. Speed 25 gives 100, which is eased to 87.5 before use.
                speed_used = 4 * speed;
                counter++;
                if (counter % 2 == 1)
                {
                    // Odd counts shorten the wait by integer division, so this divisor must be
                    // non-zero. With a maximum of 100 and a divisor of 2, waits alternate between
                    // 50 and 100.
                    auto_increase_timer = auto_increase_timer_max / every_secound_count_reduce_timer_x_times;
                }
                else
                {
                    auto_increase_timer = auto_increase_timer_max;
                }
                if (state == list_of_scales.Length)
                {
                    state = 0;
                }
            }
        }

        speed_used = (speed_used * 5 + speed) / 6f;

        transform.localScale = (
        transform.localScale * speed_used +
        list_of_scales[state] * default_scale)   /  (speed_used + 1);

    }
}
