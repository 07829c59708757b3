/*
 * Runs a pulse on every rendered frame, so its speed depends on frame rate. For 26 frames from i =
 * 50 it shrinks and turns 0.2 degrees about z, then for 26 frames it reverses, and i resets once
 * it passes 100.
 */
using UnityEngine;

public class Pulzovanie_hand_help : MonoBehaviour {

    float i;

    Vector3 rot = ALL.newVector3(0, 0, 0.2f);

    int smer = -1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        i ++;

            if (i >= 50 && i <= 75)
            {
                transform.localScale -= Vector3.one * 0.00015f;
            transform.eulerAngles -= (rot * smer);
        }
            else if (i > 75)
            {
                transform.localScale += Vector3.one * 0.00015f;
            transform.eulerAngles += (rot * smer);
        }

            if (i > 100)
            {
                i = 0;
            }
        
    }
}
