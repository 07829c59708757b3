/*
 * Plays queued scale pulses one after another, each returning exactly to the starting scale.
 */
using UnityEngine;

public class Pulzovanie : MonoBehaviour {
    

    public int pulz_todo = 0;
    bool pulz_in_progress;

    public float multiplier = 1f;

    float i;

    Vector3 scale_default;


	// Use this for initialization
	void Start () {
        scale_default = transform.localScale;
            }


    /// <summary>
    /// Setting i to 49 starts the pulse after two steps. Pulses still queued after it restart from
    /// 0 and wait 100 steps first.
    /// </summary>
    public void start_pulz_todo()
    {
        i = 49;
        pulz_todo++;
    }


    /// <summary>
    /// i rises 0.5 per step. Scale grows for 51 steps up to i = 75, shrinks for 51 more, then is
    /// reset to scale_default.
    /// </summary>
    void FixedUpdate()
    {

        
        if (pulz_todo > 0)
        {
            i += 0.5f;

            if (i <= 0 && pulz_in_progress == false)
            {
                pulz_in_progress = true;
            }


            if (i >= 50 && i <= 75)
            {
                transform.localScale += Vector3.one * 0.003f * multiplier;
            }
            else if (i > 75)
            {
                transform.localScale -= Vector3.one * 0.003f * multiplier;
                
            }
            if (i > 100)
            {
                i = 0;
                pulz_in_progress = false;
                pulz_todo--;
                transform.localScale = scale_default;


            }
        }
    }
}
