/*
 * Runs two timed warp sequences, one from the planet view to the nebula map and one back, as small
 * state machines stepped once per FixedUpdate. Another component sets warp_to_nebula or
 * warp_to_planet; this script advances through states 0 to 5 and clears the flag in the last
 * state. Both sequences read and write the same state and odpocet fields. Each state does its
 * work, sets a wait in odpocet and moves on only after odpocet has counted down to zero. The work
 * is mostly switching effects, colliders, button scripts and goTo2 states on named scene objects,
 * plus spawning a spiral of world visuals at the start of the nebula warp.
 */
using UnityEngine;

//příkaz warp

public class WARP_MANAGER : MonoBehaviour
{
    /// <summary>
    /// Tick countdown: FixedUpdate lowers it by one before checking states, so a value of N set in
    /// one tick lets the next state run N ticks later.
    /// </summary>
    int odpocet;
    /// <summary>
    /// Static, so other scripts can read it; each tick of a running warp maps it to
    /// LOCATION_BACKGROUND_FX state 0 (true) or 1 (false).
    /// </summary>
    public static bool current_warp_is_player_planet = true;


    /// <summary>
    /// fx_prefab5 emits during nebula warp states 0 to 2; fx_prefab1 and fx_prefab4 emit during
    /// planet warp states 0 to 4.
    /// </summary>
    public GameObject fx_prefab1, fx_prefab4, fx_prefab5;


    public string current_warp = "planet";
    /// <summary>
    /// Current step of whichever warp flag is set; 0 means a warp has not started yet, and the last
    /// step resets it to 0.
    /// </summary>
    public int state;

    public bool warp_from_galaxy = false, warp_to_nebula = false, warp_to_enemy = false, warp_to_planet = false;


    private void Start()
    {
        // Puts the nebula map at its second stored position moved 2000 units along negative x, the
        // same spot the planet warp returns it to at the end.
        GameObject.Find("MAP_NEBULA_MAIN").transform.position = GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().list_of_pos[1] + ALL.newVector3(-2000, 0, 0);
    }

    void FixedUpdate()
    {

        if (odpocet > 0)
        {
            odpocet -= 1;
        }

        if (warp_to_nebula)
        {
            if (state == 0)
            {

                state = 1;
                odpocet = 0;

                // STEP_BACK(false) runs five times before any scene change in this tick.
                for (int i = 0; i < 5; i++)
                {
                    GameEngine.STEP_BACK(false);
                }


                current_warp_is_player_planet = false;
                GameObject.Find("MAP_NEBULA_MAIN").transform.position = GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().list_of_pos[1];
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<pos_restraint>().enabled = true;
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().enabled = true;

                GameObject.Find("nebula_info").transform.position = Vector3.one * 1000;
                GameObject.Find("nebula_info_clear_way").transform.position = Vector3.one * 1000;
                GameObject.Find("button_SPACESHIP").GetComponent<goTo2>().state = 0;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("nebula_info_clear_way").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = true;
                // This fixed position overrides the one set a few lines above, and it also becomes
                // list_of_pos[0] in goTo2.
                GameObject.Find("MAP_NEBULA_MAIN").transform.position = ALL.newVector3(0.03f, 0.65f, -117);
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(0.03f, 0.65f, -117);

                GameObject.Find("button_NEBULA").GetComponent<goTo2>().state = 0;
                GameObject.Find("button_solar_system").GetComponent<goTo2>().state = 1;
                GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;

                //fx
                fx_prefab5.GetComponent<ParticleSystem>().enableEmission = true;

                WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);


                GameObject.Find("FX_planet_bg_lens").GetComponent<ParticleSystem>().enableEmission = false;

                GameObject.Find("NEBULA_BG").GetComponent<BoxCollider>().enabled = true;


                // These are static fields of ALL; the loop below uses pom_float as the running
                // angle in radians and pom_float2 as the running radius.
                ALL.pom_int = 1;

                ALL.pom_int2 = 1;

                //pomocny float
                ALL.pom_float = 0;

                //vzdalenost stredu
                ALL.pom_float2 = 70;


                //create 14
                for (int i = 0; i < 14; i++)
                {
                    //uhel
                    ALL.pom_float += (Random.Range(70 + i * 3, 70 + i * 3)) * Mathf.PI / 180f;

                    //offset
                    float pom_float3 = Random.Range(1.15f, 1.15f);
                    // Both Random.Range bounds are equal, so the radius grows by exactly 1.15
                    // cubed, about 1.52, per object: 70 becomes about 106.5, then about 162,
                    // giving an outward spiral.
                    ALL.pom_float2 *= pom_float3 * pom_float3 * pom_float3;

                    //create
                    ALL.pom_obj = Instantiate(ALL.WORLD_MANAGER_LINK.WORLD_FX_PREFAB,
                        ALL.newVector3(ALL.pom_float2 * (Mathf.Sin(ALL.pom_float)), ALL.pom_float2 * (Mathf.Cos(ALL.pom_float)), 0), new Quaternion()
                        );

                    // Scale grows with distance from the origin: at about 106.5 units the factor
                    // is between about 1.06 and 2.13.
                    ALL.pom_obj.transform.localScale *= (Vector3.Distance(Vector3.zero, ALL.pom_obj.transform.position) * (Random.Range(1f, 2f) / 100));
                    ALL.pom_obj.transform.parent = GameObject.Find("WORLD").transform;
                    // Later objects get slower scaling: i = 0 gives 5 to 20, i = 13 gives about
                    // 0.36 to 1.43.
                    ALL.pom_obj.GetComponent<scale_by_state>().speed = Random.Range(5f, 20f) / (i + 1);

                    // Each spawned object gets a randomly chosen planet look, tinted white.
                    ALL.WORLD_MANAGER_LINK.set_world_visual(ALL.pom_obj,
                        SAVE_MANAGER.get_any_randomized_planet_index(),
                        Color.white, false);
                }

            }
            else if (state == 1 && odpocet == 0)
            {
                // State 0 leaves odpocet at 0, so this runs one tick later; the whole nebula warp
                // ends about 182 ticks after it starts.
                state = 2;
                odpocet = 120;
                // warp_out stays true until the last planet warp state clears it.
                ALL.WORLD_auto_sizer_LINK.warp_out = true;
            }
            else if (state == 2 && odpocet == 0)
            {
                fx_prefab5.GetComponent<ParticleSystem>().enableEmission = false;
                state = 3;
                odpocet = 0;
            }
            else if (state == 3 && odpocet == 0)
            {
                // Fades and scales NEBULA_BG in; the planet warp reverses this by fading to
                // ALL.COLOR_WHITE_EMPTY and setting the scale state back to 0.
                GameObject.Find("NEBULA_BG").GetComponent<colorGoTo_all_sprites_inside>().change_color_to(Color.white);
                GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().set_speed(20);
                GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state = 1;
                GameObject.Find("NEBULA_BG").GetComponent<colorGoTo_all_sprites_inside>().speed = 150;

                state = 4;
                odpocet = 50;
            }
            else if (state == 4 && odpocet == 0)
            {
                state = 5;
                odpocet = 10;
            }
            else if (state == 5 && odpocet == 0) //tady se to má pustit
            {

                // goTo2 was already enabled in state 0; this sets it again right before the map
                // becomes usable.
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().enabled = true;

                ALL.NEBULA_MANAGER_LINK.zapni_odhalene_cesty();

                state = 0;
                warp_to_nebula = false;
                current_warp = "nebula";
                // Unlocks the nebula map buttons that the planet warp turns off in its state 0.
                Button.setAllButtonScriptsActive("NEBULA_MAP", true);
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<Nebula_MANAGER>().enabled = true;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = true;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<Button>().enabled = true;

                GameObject.Find("SELECTED_circle").GetComponent<color_by_state>().state = 1;
            }

            // Runs every tick while the nebula warp flag is set; state 0 has already set the
            // static to false, so this picks state 1.
            if (!current_warp_is_player_planet)
            {
                GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 1;
            }
            else
            {
                GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 0;
            }
        }

        if (warp_to_planet)
        {
            if (state == 0)
            {
                // Turns off the nebula map's manager, movement and position limit first, so the
                // map stays still while it is hidden.
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<Nebula_MANAGER>().enabled = false;
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().enabled = false;
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<pos_restraint>().enabled = false;

                // Moving objects to (1000,1000,1000) hides them from view without disabling them.
                GameObject.Find("SELECTED_circle").transform.position = Vector3.one * 1000;

                state = 1;
                odpocet = 20;


                GameObject.Find("nebula_info").transform.position = Vector3.one * 1000;
                GameObject.Find("nebula_info_clear_way").transform.position = Vector3.one * 1000;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("nebula_info_clear_way").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = false;
                GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<Button>().enabled = false;

                Button.setAllButtonScriptsActive("NEBULA_MAP", false);
                GameObject.Find("MAP_NEBULA_MAIN").GetComponent<Nebula_MANAGER>().vypni_vsetky_cesty();


                GameObject.Find("NEBULA_BG").GetComponent<colorGoTo_all_sprites_inside>().speed = 150;
                GameObject.Find("NEBULA_BG").GetComponent<colorGoTo_all_sprites_inside>().change_color_to(ALL.COLOR_WHITE_EMPTY);

                // Stopping emission alone would leave live particles on screen; Clear removes them
                // at once.
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("nebula_ps"))
                {
                    go.GetComponent<ParticleSystem>().enableEmission = false;
                    go.GetComponent<ParticleSystem>().Clear();
                }

                Button.setAllCollidersActive("NEBULA_MAP", false);

                fx_prefab1.GetComponent<ParticleSystem>().enableEmission = true;
                fx_prefab4.GetComponent<ParticleSystem>().enableEmission = true;
            }
            else if (state == 1 && odpocet == 0)
            {
                // Waits here add up to 20, 20, 60, 40 and 10 ticks, so the planet warp ends about
                // 150 ticks after it starts.
                state = 2;
                odpocet = 20;
            }
            else if (state == 2 && odpocet == 0)
            {
                state = 3;
                odpocet = 60;
            }
            else if (state == 3 && odpocet == 0)
            {
                state = 4;
                odpocet = 40;

                // Clears the nebula flag as well, and current_warp becomes "planet" before the
                // last two waits.
                warp_to_nebula = false;
                current_warp = "planet";

                ALL.GAMEENGINE_LINK.set_background_automatically_by_situation();

                GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().set_speed(20);
                GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state = 0;

            }
            else if (state == 4 && odpocet == 0)
            {
                state = 5;
                odpocet = 10;

                fx_prefab1.GetComponent<ParticleSystem>().enableEmission = false;
                fx_prefab4.GetComponent<ParticleSystem>().enableEmission = false;

                GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
                // Turns off colliders under NEBULA_BG; the nebula warp enables the NEBULA_BG
                // collider again in its state 0.
                Button.setAllCollidersActive("NEBULA_BG", false);
            }
            else if (state == 5 && odpocet == 0) //tady se to má pustit
            {
                state = 0;
                // The flag is cleared just below, so this countdown only runs down with no state
                // waiting on it.
                odpocet = 10;
                WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);

                warp_to_planet = false;
                current_warp_is_player_planet = true;

                GameObject.Find("FX_planet_bg_lens").GetComponent<ParticleSystem>().enableEmission = true;


                GameObject.Find("button_NEBULA").GetComponent<goTo2>().state = 1;
                GameObject.Find("button_SPACESHIP").GetComponent<goTo2>().state = 1;

                ALL.WORLD_auto_sizer_LINK.warp_out = false;

                print("button_solar_system    currw" + WORLD_MANAGER.CURRENT_WORLD);
                // CURRENT_WORLD values of 100 or more set the solar system button to state 1;
                // lower values set it to state 0.
                if (WORLD_MANAGER.CURRENT_WORLD >= 100)
                {
                    GameObject.Find("button_solar_system").GetComponent<goTo2>().state = 1;
                }
                else
                {
                    GameObject.Find("button_solar_system").GetComponent<goTo2>().state = 0;
                }

                // Moves the map back to the position Start gives it, so the next nebula warp
                // begins from the same layout.
                GameObject.Find("MAP_NEBULA_MAIN").transform.position = GameObject.Find("MAP_NEBULA_MAIN").GetComponent<goTo2>().list_of_pos[1] + ALL.newVector3(-2000, 0, 0);

            }

            // The static was set to true a few lines above in the final state, so in that tick
            // this picks state 0.
            if (!current_warp_is_player_planet)
            {
                GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 1;
            }
            else
            {
                GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 0;
            }
        }


    }
}
