/*
 * Loops a pulse as i climbs 2 per physics step. For 13 steps the object grows and rotates smer
 * degrees about z, then for 13 steps it shrinks and rotates back, and then i resets.
 */
using UnityEngine;

public class Pulzovanie2 : MonoBehaviour {

    float i;

    Vector3 rot = ALL.newVector3(0,0,1);

    int smer = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	void FixedUpdate () {

        i += 2f ;

            if (i >= 50 && i <= 75)
            {
                transform.localScale += Vector3.one * 0.002f;
            transform.eulerAngles += (rot * smer);
        }
            else if (i > 75 && i <= 100)
            {
                transform.localScale -= Vector3.one * 0.002f;
            transform.eulerAngles -= (rot * smer);
        }

            if (i > 100)
            {
                i = 0;

            // Each cycle flips the rotation direction with a one-in-two chance.
            if (UnityEngine.Random.Range(0,100) < 50)
            {
                smer *= -1;
            }



            }
        
    }
}
