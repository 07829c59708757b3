/*
 * Each fixed tick, checks whether the falling asteroid has come within 6 units of the WORLD_MAIN
 * position. When it has, it spawns the reward effect and stores an asteroid in the nearest empty
 * inner slot (0-5) of the current world, measured to each slot's placement marker. It then sets
 * the Zemetras timer to 20, refreshes the world visuals, game phase and tutorial, and destroys
 * itself.
 */
using UnityEngine;

public class AsteroidFallCollision : MonoBehaviour
{
    Vector3 center;
    float dist, dist2;
    int index;
    void Start()
    {
        center = ALL.newVector2(GameObject.Find("WORLD_MAIN").transform.position.x, GameObject.Find("WORLD_MAIN").transform.position.y);
    }

    void FixedUpdate()
    {
        if (Vector2.Distance(transform.localPosition, center) < 6f)
        {
            Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, transform.position, transform.rotation);

            // An index of -1 means every slot is taken. The large starting distance lets the first
            // empty slot win.
            index = -1;
            dist = 1000000f;
            for (int i = 0; i < 6; i++)
            {
                dist2 = Vector3.Distance(GameObject.Find("WORLD").transform.Find("bg_" + (i + 1)).transform.Find("bg_" + (i + 1 + 6) + "_placement").transform.position, transform.position);
                if (dist2 < dist && PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (i)) == string.Empty)
                {
                    dist = dist2;
                    index = i;
                }
            }
            GameObject.Find("WORLD").GetComponent<Zemetras>().time = 20;
            if (index != -1)
            {
                BM_MANAGER.set_asteroid_on_index(index);
            }
            GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();
            Camera.main.GetComponent<BM_MANAGER>().refreshni_fazu_hry();
            TUTORIAL_MANAGER.wait_till_next_tutorial = 0;
            FindObjectOfType<TUTORIAL_MANAGER>().check_for_tutorial();
            Destroy(gameObject);
        }
    }
}
