/*
 * Watches a falling object until it comes within 6 units of the WORLD_MAIN centre, then turns one
 * world slot into nature. On impact it plays an effect and sound and picks the nearest of six
 * slots whose saved string contains "Asteroid". It overwrites that slot's saved entry, adds a
 * slot-12 entry when exactly three slots hold nature, and refreshes the world, game phase and
 * tutorial. It then destroys itself, so the impact runs once.
 */
using UnityEngine;

public class TravaFallCollision : MonoBehaviour
{
    Vector3 center;
    float dist, dist2;
    int index;
    void Start()
    {
        // Stores only x and y, so z is zero.
        center = ALL.newVector2(GameObject.Find("WORLD_MAIN").transform.position.x, GameObject.Find("WORLD_MAIN").transform.position.y);
    }

    void FixedUpdate()
    {
        if (Vector2.Distance(transform.localPosition, center) < 6f)
        {
            Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, transform.position, transform.rotation);
            ALL.SOUND_MANAGER_LINK.zvuk_uspesneho_utoku = true;

            // index stays -1 and dist stays at the sentinel when no slot contains "Asteroid".
            index = -1;
            dist = 1000000f;
            for (int i = 0; i < 6; i++)
            {
                dist2 = Vector3.Distance(GameObject.Find("WORLD").transform.Find("bg_" + (i + 1)).transform.Find("bg_" + (i + 1 + 6) + "_placement").transform.position, transform.position);
                if (dist2 < dist && PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (i)).Contains("Asteroid"))
                {
                    dist = dist2;
                    index = i;
                }
            }
            // Setting time to 20 on Zemetras starts its effect for this impact.
            GameObject.Find("WORLD").GetComponent<Zemetras>().time = 20;
            PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index, "Nature,N,in,ccN,0,1000");
            int nature_parts = 0;
            for (int i = 0; i < 6; i++)
            {
                if (PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (i)).Contains("Nature"))
                {
                    nature_parts++;
                }

            }
            // Uses == so the slot-12 entry is written only on the impact that brings the count to
            // exactly three.
            if (nature_parts == 3)
            {
                PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (12), "Planet Clouds,FTS,mid,,8,1200");
            }
            GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();
            Camera.main.GetComponent<BM_MANAGER>().refreshni_fazu_hry();
            ALL.GAMEENGINE_LINK.explo_bg_particles_affect(transform.position);
            TUTORIAL_MANAGER.wait_till_next_tutorial = 0;
            FindObjectOfType<TUTORIAL_MANAGER>().check_for_tutorial();
            Destroy(gameObject);
        }
    }
}
