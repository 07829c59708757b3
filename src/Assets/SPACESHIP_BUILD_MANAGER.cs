/*
 * Handles pointer input on the spaceship build window and draws the ship's part states. Update is
 * gated by disable_timer: a first press on ALL_SPACESHIP_WINDOW starts a drag that steers through
 * click_at3, and a quick tap moves directly through click_at. Both write list_of_pos[0] of the
 * goTo2 on this object and call zoom_out. Static fields carry the drag state between frames.
 * visualize_ship reads each part's PlayerPrefs entries to pick materials, tints and live craft
 * buttons, and stores whether nebula travel is unlocked. zoom_in and zoom_out switch the
 * scale_by_state of the window, the ship and the buttons.
 */
using UnityEngine;

public class SPACESHIP_BUILD_MANAGER : MonoBehaviour
{
    /// <summary>
    /// Counts down once per FixedUpdate. While it is above zero, Update ignores all input.
    /// </summary>
    public int disable_timer;
    /// <summary>
    /// True from a first press on the window until klik_up. Dragging steers only while this is set.
    /// </summary>
    public static bool out_clicked = false;
    /// <summary>
    /// These are the child object names of the ship and also the PlayerPrefs keys. visualize_ship
    /// walks the parts in this order, and indexes 0 and 1 get special handling there.
    /// </summary>
    public static string[] nazvy_ship_parts = new string[] { "spaceship_Energy Reactor", "spaceship_Hull Framework", "spaceship_Navigation Deck", "spaceship_Core Systems", "spaceship_Dock Hangar", "spaceship_Life Support", "spaceship_Warp Engine" };
    public static Vector2 pos_old;
    /// <summary>
    /// This is the drag anchor. click_at3 treats Vector2.zero as no anchor, so an anchor exactly at
    /// the origin is treated the same way.
    /// </summary>
    public static Vector2 referencny_bod = Vector2.zero;
    public static Transform _t;
    public Material material_A;
    public Material material_B;


    private void Update()
    {

        if (disable_timer == 0)
        {
            // Acts only while the main camera's goTo2 is in state 5.
            if (SystemZaznamenaniaKliknutia2.klik_first && Camera.main.GetComponent<goTo2>().state == 5)
            {

                ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                // The hit is kept in ALL.pom_hit and read straight away. On a miss its collider is
                // null.
                Physics.Raycast(ALL.pom_ray, out ALL.pom_hit);
                if (ALL.pom_hit.collider != null)
                {
                    print(ALL.pom_hit.collider.gameObject);
                }

                if ((ALL.pom_hit.collider != null) && (ALL.pom_hit.collider.gameObject == GameObject.Find("ALL_SPACESHIP_WINDOW").gameObject))
                {
                    // Both info panels are parked far away at (1000, 1000, 1000) rather than being
                    // disabled.
                    GameObject.Find("spaceship_info").transform.position = Vector3.one * 1000;
                    GameObject.Find("spaceship_info_craft").transform.position = Vector3.one * 1000;
                    // Stores the raw world hit point as the anchor that click_at3 blends toward.
                    referencny_bod = ALL.pom_hit.point;
                    out_clicked = true;
                }
            }

            // A zero myPosition is treated as having no pointer sample.
            if (out_clicked && SystemZaznamenaniaKliknutia2.klik_down && SystemZaznamenaniaKliknutia2.myPosition != Vector2.zero)
            {

                // Re-steers only when the pointer has moved since the last frame, which is checked
                // through pos_old.
                if (SystemZaznamenaniaKliknutia2.myPosition != pos_old)
                {
                    ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                    if (Physics.Raycast(ALL.pom_ray, out ALL.pom_hit))
                        click_at3(ALL.pom_hit.point.x, ALL.pom_hit.point.y);
                }

                pos_old = SystemZaznamenaniaKliknutia2.myPosition;

            }

            // A non-zero click_down_and_up_fast marks a quick tap. The tap must land on the window
            // to move the view.
            if (SystemZaznamenaniaKliknutia2.click_down_and_up_fast != Vector2.zero)
            {
                ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Physics.Raycast(ALL.pom_ray, out ALL.pom_hit);

                if ((ALL.pom_hit.collider != null) && (ALL.pom_hit.collider.gameObject == GameObject.Find("ALL_SPACESHIP_WINDOW").gameObject))
                {
                    click_at(ALL.pom_hit.point.x, ALL.pom_hit.point.y);
                }
            }

            // Releasing ends the drag. referencny_bod stays set until click_at or click_at2 resets
            // it.
            if (SystemZaznamenaniaKliknutia2.klik_up)
            {
                out_clicked = false;
            }
        }
    }


    public void FixedUpdate()
    {

        if (disable_timer > 0)
        {
            disable_timer--;
        }

    }

    public void disable_timer_start()
    {

        // Input is ignored for the next 30 FixedUpdate steps.
        disable_timer = 30;

    }

    public void click_at(float x, float y, Transform t = null)
    {
        // Maps a world hit point into goTo2 target space as x' = -(x - 20.07) and y' = -(y -
        // 0.446) / 7. For example, (22.07, 7.446) becomes (-2, -1).
        x = -(x - 2 - 18.07f);
        y = -(y - 0.446f) / 7;


        // Clears any follow sequence still queued from an earlier call before a new target is set.
        CancelInvoke("click_at2");
        // When a transform is given, the mapped x and y are unused, and the view follows t for one
        // second instead.
        if (t != null)
        {
            _t = t;

            // Queues sixteen re-targets that start close together and spread out. Each one
            // re-reads _t's position, so the target tracks t if it moves during that second.
            Invoke("click_at2", 0.01f);
            Invoke("click_at2", 0.03f);
            Invoke("click_at2", 0.06f);
            Invoke("click_at2", 0.09f);
            Invoke("click_at2", 0.12f);
            Invoke("click_at2", 0.16f);
            Invoke("click_at2", 0.2f);
            Invoke("click_at2", 0.25f);
            Invoke("click_at2", 0.33f);
            Invoke("click_at2", 0.4f);
            Invoke("click_at2", 0.5f);
            Invoke("click_at2", 0.6f);
            Invoke("click_at2", 0.7f);
            Invoke("click_at2", 0.8f);
            Invoke("click_at2", 0.9f);
            Invoke("click_at2", 1.0f);

        }
        else
        {
            // A plain tap puts CRAFTED_ELEMENTS' goTo2 back to state 0 and drops the drag anchor
            // before moving the target.
            GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;
            referencny_bod = Vector2.zero;
            GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(x, y, 0);
            zoom_out();
        }
    }

    public void click_at2()
    {
        // While options are open, this call writes nothing, but the later queued calls still run.
        if (GameEngine.OPTIONS_OPENED)
        {

            return;
        }
        referencny_bod = Vector2.zero;
        // Uses the same mapping as click_at, except that x is also scaled by 4.
        GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(-(_t.position.x - 2 - 18.07f) * 4, -(_t.position.y - 0.446f) / 7, 0);
    }


    public void click_at3(float x, float y)
    {
        x = -(x - 2 - 18.07f);
        y = -(y - 0.446f) / 7;

        // The mapping runs before this check, but nothing is written while options are open.
        if (GameEngine.OPTIONS_OPENED)
        {

            return;
        }

        if (referencny_bod != Vector2.zero)
        {

            // Moves the anchor 10% toward the new point on each call. For example, anchor (10, 0)
            // and point (0, 0) give (9, 0), and the target becomes (9, 0) + (0, 0) * 0.5 = (9, 0).
            referencny_bod = (referencny_bod * 9 + ALL.newVector2(x, y)) / 10;

            GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(referencny_bod.x, referencny_bod.y, 0) + ALL.newVector3(x, y, 0) * 0.5f;

            zoom_out();
        }
    }



    /// <summary>
    /// Restyles every part under o from PlayerPrefs. ALL.pom_bool starts true and is cleared only
    /// at index 1, when ALL.je_v_stringu_nejaky_element accepts that part's string. After that,
    /// every later part is marked chosen with its button hidden. Before that, index 0 is always
    /// unchosen with its button hidden. Any other part is chosen when the check accepts its string
    /// and unchosen otherwise, and in both cases its button is shown.
    /// </summary>
    public static void visualize_ship(GameObject o)
    {


        int count_zvolene = 0;
        bool my_bool_zvolene;
        bool my_bool_vyrobene = false;
        ALL.pom_bool = true;
        for (int i = 0; i < nazvy_ship_parts.Length; i++)
        {
            ALL.pom_string = PlayerPrefs.GetString(nazvy_ship_parts[i]);
            if (ALL.pom_bool)
            {
                if (i == 0 || (ALL.je_v_stringu_nejaky_element(ALL.pom_string) == false))
                {
                    print("XY ");
                    my_bool_zvolene = false;
                    my_bool_vyrobene = true;
                    if (i == 0)
                    {
                        my_bool_vyrobene = false;
                    }
                }
                else
                {
                    my_bool_zvolene = true;
                    if (ALL.pom_bool == false)
                    {
                        my_bool_vyrobene = false;
                    }
                    else
                    {
                        my_bool_vyrobene = true;
                    }


                    //ak prvy nie je vzrobeny
                    if (i == 1 && ALL.je_v_stringu_nejaky_element(ALL.pom_string))
                    {

                        ALL.pom_bool = false;
                        my_bool_vyrobene = true;
                    }
                }


            }
            else
            {
                my_bool_zvolene = true;
                if (ALL.pom_bool == false)
                {
                    my_bool_vyrobene = false;
                }
                else
                {
                    my_bool_vyrobene = true;
                }



            }

            if (my_bool_zvolene == false)
            {
                // Unchosen parts get material_A, a plain white colour, and a button tinted
                // ALL.COLOR_WHITE_EMPTY.
                o.transform.Find(nazvy_ship_parts[i]).GetComponent<SpriteRenderer>().material = ALL.SPACESHIP_BUILD_MANAGER_LINK.material_A;
                o.transform.Find(nazvy_ship_parts[i]).GetComponent<SpriteRenderer>().color = Color.white;
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SpriteRenderer>().color = ALL.COLOR_WHITE_EMPTY;
            }
            else
            {
                // Chosen parts are counted and drawn with material_B, tinted halfway between
                // COLOR_WHITE_EMPTY and cyan.
                count_zvolene++;
                o.transform.Find(nazvy_ship_parts[i]).GetComponent<SpriteRenderer>().material = ALL.SPACESHIP_BUILD_MANAGER_LINK.material_B;
                o.transform.Find(nazvy_ship_parts[i]).GetComponent<SpriteRenderer>().color = (ALL.COLOR_WHITE_EMPTY + Color.cyan) / 2;



                print("TU BUDE KONTROLA KED BUDU NA HRACOVU LOD UTOCIT PIRATI,NEZABUDNUT");




                // A non-zero DAMAGED_ key for the part turns its button red; otherwise the button
                // is white.
                if (PlayerPrefs.GetInt("DAMAGED_" + nazvy_ship_parts[i]) != 0)
                {
                    o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SpriteRenderer>().color = Color.red;
                }
                else
                {
                    o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SpriteRenderer>().color = Color.white;
                }



            }

            // The button component, collider and sprite are switched together, so a hidden button
            // also cannot be hit by raycasts.
            if (my_bool_vyrobene)
            {
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<Button>().enabled = true;
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SphereCollider>().enabled = true;
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SpriteRenderer>().enabled = true;
            }
            else
            {
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<Button>().enabled = false;
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SphereCollider>().enabled = false;
                o.transform.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<SpriteRenderer>().enabled = false;
            }




        }


        // Nebula travel is stored as unlocked only when no part counted as chosen. Otherwise the
        // flag is written as 0 on every call.
        if (count_zvolene == 0)
        {
            PlayerPrefs.SetInt("button_nebula_travel_unlocked", 1);
        }
        else
        {
            PlayerPrefs.SetInt("button_nebula_travel_unlocked", 0);
        }
    }

    public static void zoom_in()
    {

        // State 1 is the zoomed-in scale, and zoom_out sets the same objects back to 0.
        // GameObject.Find sees only active objects, so each named object must be active or this
        // throws.
        GameObject.Find("ALL_SPACESHIP_WINDOW").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("spaceship").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("spaceship_pod").GetComponent<scale_by_state>().state = 1;

        for (int i = 0; i < nazvy_ship_parts.Length; i++)
        {

            GameObject.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<scale_by_state>().state = 1;

        }
    }


    public static void zoom_out()
    {

        // Also parks the craft info panel far away and moves it back under spaceship_main.
        GameObject.Find("spaceship_info_craft").transform.position = Vector3.one * 1000;
        GameObject.Find("spaceship_info_craft").transform.parent = GameObject.Find("spaceship_main").transform;

        GameObject.Find("ALL_SPACESHIP_WINDOW").GetComponent<scale_by_state>().state = 0;
        GameObject.Find("spaceship").GetComponent<scale_by_state>().state = 0;
        GameObject.Find("spaceship_pod").GetComponent<scale_by_state>().state = 0;

        for (int i = 0; i < nazvy_ship_parts.Length; i++)
        {

            GameObject.Find(nazvy_ship_parts[i]).transform.Find("ship_craft_button").GetComponent<scale_by_state>().state = 0;

        }
    }
}
