/*
 * Paces a queue of tutorial prompts so they do not appear while the player is clicking. Each click
 * release re-arms a shared quiet timer, and FixedUpdate counts it down. The head entry is handled
 * only when the timer is zero, the queue is not empty and ALL.timer is a multiple of ALL.fps. A
 * tutorial entry spawns its prefab and leaves the queue only when the main camera's goTo2 state
 * matches the value its case expects. Otherwise it stays at the head and is tried again on a later
 * pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MANAZER_KLUDU : MonoBehaviour {

    public static int cas_od_kliku_hraca_behom_ktoreho_nespamovat_sec = 4;
    public static int cas_od_akcie_vyzadovanej_klik_hraca_behom_ktoreho_nespamovat_sec = 10;
    
    /// <summary>
    /// Counted in physics steps. With an ALL.fps of 50, a click release sets it to 4 * 50 = 200, so
    /// prompts wait 200 FixedUpdate calls.
    /// </summary>
    static int timer_kludu;

    /// <summary>
    /// The cases below use indices 0 to 4, so at least five prefabs must be assigned.
    /// </summary>
    public GameObject[] tutorial_prefaby;

    List<string> zoznam = new List<string>();


	// Use this for initialization
	void Awake () {
		
	}

    void FixedUpdate()
    {
        if (SystemZaznamenaniaKliknutia2.klik_up)
        {
            timer_kludu = MANAZER_KLUDU.cas_od_kliku_hraca_behom_ktoreho_nespamovat_sec * ALL.fps;
        }
        if (timer_kludu > 0)
        {
            timer_kludu--;
        }

        if (ALL.timer % ALL.fps == 0 && timer_kludu == 0 && zoznam.Count > 0)
        {
            // The timer is re-armed before the switch, so an entry that is not consumed still
            // waits a full quiet period before its next attempt.
            timer_kludu = MANAZER_KLUDU.cas_od_kliku_hraca_behom_ktoreho_nespamovat_sec * ALL.fps;


            switch (zoznam[0])
            {
                case "rate game":
                    break;

                case "tutorial prave tlacitko":
                    if (Camera.main.GetComponent<goTo2>().state == 0)
                    {
                        Instantiate(tutorial_prefaby[0]);
                        zoznam.RemoveAt(0);
                    }
                    break;
                case "tutorial stredne tlacitko":
                    if (Camera.main.GetComponent<goTo2>().state == 0)
                    {
                        Instantiate(tutorial_prefaby[1]);
                        zoznam.RemoveAt(0);
                    }
                    break;
                
                case "tutorial lave tlacitko":
                    if (Camera.main.GetComponent<goTo2>().state == 0)
                    {
                        Instantiate(tutorial_prefaby[2]);
                        zoznam.RemoveAt(0);
                    }
                    break;

                case "tutorial otvorentie purchase":
                    if (Camera.main.GetComponent<goTo2>().state == 0)
                    {
                        Instantiate(tutorial_prefaby[3]);
                        zoznam.RemoveAt(0);
                        // After the purchase tutorial the pause is cut to one second of steps, so
                        // the next queued prompt can follow sooner.
                        timer_kludu = 1 * ALL.fps;
                    }
                    break;
                case "tutorial kupa spinov za dia":
                    // Unlike the other tutorials, this one waits for camera state 4 rather than 0.
                    if (Camera.main.GetComponent<goTo2>().state == 4)
                    {
                        Instantiate(tutorial_prefaby[4]);
                        zoznam.RemoveAt(0);
                    }
                    break;

                case "tutorial attack":
                    break;

                case "tutorial defend":
                    break;

                case "tutorial steal":
                    break;

                case "tutorial build spaceship":
                    break;

                case "tutorial colonize":
                    break;

                case "tutorial space map":
                    break;

            }
        }
    }
}
