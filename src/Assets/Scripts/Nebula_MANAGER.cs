/*
 * Handles touch navigation of the nebula map and which of its paths are shown. Update reads
 * pointer state from SystemZaznamenaniaKliknutia2 and turns it into three gestures on the
 * NEBULA_BG collider: a press stores a reference point, a held drag pans through click_at3, and a
 * fast tap recenters through click_at. Every pan or recenter writes the camera target into
 * list_of_pos[0] of the goTo2 on this object and sets NEBULA_BG's scale_by_state to 2. The static
 * fields are shared by every instance and carry drag state between frames. zapni_odhalene_cesty
 * calls vypni_vsetky_cesty first, so path colours are rebuilt from a reset state.
 */
using UnityEngine;

public class Nebula_MANAGER : MonoBehaviour {
    /// <summary>
    /// Set by a press on NEBULA_BG and cleared on release. Drags are handled only while it is true.
    /// </summary>
    public static bool out_clicked = false;

    /// <summary>
    /// Pointer position from the previous held frame. It lets drag work be skipped when the finger
    /// has not moved.
    /// </summary>
    static public Vector2 pos_old;

    /// <summary>
    /// Vector2.zero means there is no reference, and click_at3 pans only while this holds a
    /// non-zero point.
    /// </summary>
    public static Vector2 referencny_bod = Vector2.zero;

    /// <summary>
    /// The object that the delayed click_at2 calls follow. It is static, so the latest click_at
    /// call given a transform replaces it for every instance.
    /// </summary>
    public static Transform _t;

    void Update () {
		// A drag starts only on the first frame of a press, and only while the nebula warp is
		// current and its state is 0.
		if(SystemZaznamenaniaKliknutia2.klik_first && ALL.WARP_MANAGER_LINK.current_warp == "nebula" && ALL.WARP_MANAGER_LINK.state == 0)
        {
            ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Physics.Raycast(ALL.pom_ray, out ALL.pom_hit);

            // A missed raycast leaves no collider, so only a press that lands on NEBULA_BG starts
            // a drag.
            if (ALL.pom_hit.collider != null && ALL.pom_hit.collider.gameObject == GameObject.Find("NEBULA_BG").gameObject)
            {
                // Moving the info panels to (1000, 1000, 1000) puts them out of view without
                // disabling them.
                GameObject.Find("nebula_info").transform.position = Vector3.one * 1000;
                GameObject.Find("nebula_info_clear_way").transform.position = Vector3.one * 1000;


                GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;

                out_clicked = true;

                // The 3D hit point is narrowed to a Vector2, which drops z.
                referencny_bod = ALL.pom_hit.point;
            }
        }



        // A myPosition of Vector2.zero is treated as no pointer data and ignored.
        if (out_clicked == true && SystemZaznamenaniaKliknutia2.klik_down == true && SystemZaznamenaniaKliknutia2.myPosition != Vector2.zero)
        {
            if (SystemZaznamenaniaKliknutia2.myPosition != pos_old)
            {
                GameObject.Find("nebula_info").transform.position = Vector3.one * 1000;
                GameObject.Find("nebula_info_clear_way").transform.position = Vector3.one * 1000;

                ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ALL.pom_ray, out ALL.pom_hit))
                    click_at3(ALL.pom_hit.point.x, ALL.pom_hit.point.y);
            }
            // Updated on every held frame, so the next frame compares against the latest position.
            pos_old = SystemZaznamenaniaKliknutia2.myPosition;

        }

        // A fast tap on NEBULA_BG recenters the map and does not need out_clicked.
        if(SystemZaznamenaniaKliknutia2.click_down_and_up_fast != Vector2.zero)
        {
            ALL.pom_ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            Physics.Raycast(ALL.pom_ray, out ALL.pom_hit);

            if (ALL.pom_hit.collider != null && ALL.pom_hit.collider.gameObject == GameObject.Find("NEBULA_BG").gameObject)
            {

                click_at(ALL.pom_hit.point.x * 1f, ALL.pom_hit.point.y * 1f);
            }
        }

        if (SystemZaznamenaniaKliknutia2.klik_up == true)
        {
            // Releasing ends the drag, but referencny_bod keeps its value until the next press or
            // recenter.
            out_clicked = false;
        }




        

    }

    /// <summary>
    /// With t given, follows t by calling click_at2 34 times over 1.5 seconds, most densely in the
    /// first 0.2 seconds. Without t, recenters on a point: (x, y) maps to (-x / 0.75, -y / 2.5,
    /// -117) plus the x and y of MAP_NEBULA_MAIN. For example, x = 1.5 and y = 5 with the map at
    /// the origin give (-2, -2, -117). Pending click_at2 calls are cancelled first, so only the
    /// newest follow sequence runs. Particle systems tagged nebula_ps are re-enabled and cleared
    /// only when NEBULA_BG is not already in state 2.
    /// </summary>
    public void click_at(float x, float y, Transform t = null)
    {
        if (GameEngine.OPTIONS_OPENED) return;
        CancelInvoke("click_at2");
        if (GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state != 2)
        {
            foreach (GameObject ps in GameObject.FindGameObjectsWithTag("nebula_ps"))
            {
                ps.GetComponent<ParticleSystem>().enableEmission = true;
                ps.GetComponent<ParticleSystem>().Clear();
            }
        }


        if (t != null)
        {
            _t = t;
            Invoke("click_at2", 0.01f);
            Invoke("click_at2", 0.02f);
            Invoke("click_at2", 0.03f);
            Invoke("click_at2", 0.04f);
            Invoke("click_at2", 0.05f);
            Invoke("click_at2", 0.06f);
            Invoke("click_at2", 0.07f);
            Invoke("click_at2", 0.08f);
            Invoke("click_at2", 0.09f);
            Invoke("click_at2", 0.1f);
            Invoke("click_at2", 0.11f);
            Invoke("click_at2", 0.12f);
            Invoke("click_at2", 0.13f);
            Invoke("click_at2", 0.14f);
            Invoke("click_at2", 0.15f);
            Invoke("click_at2", 0.16f);
            Invoke("click_at2", 0.17f);
            Invoke("click_at2", 0.18f);
            Invoke("click_at2", 0.19f);
            Invoke("click_at2", 0.20f);
            Invoke("click_at2", 0.25f);
            Invoke("click_at2", 0.33f);
            Invoke("click_at2", 0.4f);
            Invoke("click_at2", 0.5f);
            Invoke("click_at2", 0.6f);
            Invoke("click_at2", 0.7f);
            Invoke("click_at2", 0.8f);
            Invoke("click_at2", 0.9f);
            Invoke("click_at2", 1.0f);
            Invoke("click_at2", 1.1f);
            Invoke("click_at2", 1.2f);
            Invoke("click_at2", 1.3f);
            Invoke("click_at2", 1.4f);
            Invoke("click_at2", 1.5f);

        }
        else
        {
            // Clearing the reference stops click_at3 from panning until a new press on NEBULA_BG
            // sets one.
            referencny_bod = Vector2.zero;
            GameObject.Find("SELECTED_circle").transform.position = Vector3.one * 1000;
            GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(-(0f + x) / 0.75f, -(0f + y) / 2.5f, -117) + ALL.newVector3(GameObject.Find("MAP_NEBULA_MAIN").transform.position.x, GameObject.Find("MAP_NEBULA_MAIN").transform.position.y, 0);
            GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state = 2;
        }
    }


    /// <summary>
    /// Uses the same mapping as click_at but with the current position of _t, so each delayed call
    /// tracks wherever the transform has moved. _t must be set before this runs.
    /// </summary>
    public void click_at2()
    {
        if (GameEngine.OPTIONS_OPENED) return;
        GetComponent<goTo2>().list_of_pos[0] = ALL.newVector3(-(0f + _t.position.x) / 0.75f, -(0f + _t.position.y) / 2.5f, -117) + ALL.newVector3(GameObject.Find("MAP_NEBULA_MAIN").transform.position.x, GameObject.Find("MAP_NEBULA_MAIN").transform.position.y, 0);
        GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state = 2;

    }



    /// <summary>
    /// Pans by easing the reference point a tenth of the way toward the hit, then shifting the
    /// target by half the remaining gap. With the reference at (10, 0) and a hit at (0, 0), the
    /// reference becomes (9, 0) and list_of_pos[0] moves by (4.5, 0, 0).
    /// </summary>
    public void click_at3(float x, float y)
    {
        // This runs before the options check, so a drag stops any follow sequence even while
        // options are open.
        CancelInvoke("click_at2");
        if (GameEngine.OPTIONS_OPENED) return;
        GameObject.Find("SELECTED_circle").transform.position = Vector3.one * 1000;
        if (referencny_bod != Vector2.zero)
        {
            referencny_bod = (referencny_bod * 9f + ALL.newVector2(x,y)) / 10f;
            GetComponent<goTo2>().list_of_pos[0] += (ALL.newVector3(referencny_bod.x, referencny_bod.y, 0) - ALL.newVector3(x, y, 0))*0.5f;
            GameObject.Find("NEBULA_BG").GetComponent<scale_by_state>().state = 2;

            
        }


    }













    /// <summary>
    /// Dims every active sprite under NEBULA_MAP whose name contains way, along with its path and
    /// sipka children when present. It also disables the sprite's collider so it cannot be tapped.
    /// Each such object must carry a color_by_state and a SphereCollider.
    /// </summary>
    public void vypni_vsetky_cesty()
    {
        foreach (SpriteRenderer k in GameObject.Find("NEBULA_MAP").GetComponentsInChildren<SpriteRenderer>())
        {
            if (k.name.Contains("way") == true)
            {
                k.GetComponent<color_by_state>().state = 0;
                k.GetComponent<color_by_state>().speed = 5;
                k.GetComponent<SphereCollider>().enabled = false;
                if (k.transform.Find("path") != null)
                {
                    k.transform.Find("path").GetComponent<color_by_state>().state = 0;
                    k.transform.Find("path").GetComponent<color_by_state>().speed = 5;
                }
                if (k.transform.Find("sipka") != null)
                {
                    k.transform.Find("sipka").GetComponent<color_by_state>().state = 0;
                    k.transform.Find("sipka").GetComponent<color_by_state>().speed = 5;
                }
            }
        }
        GameObject.Find("home_flare_bg").GetComponent<color_by_state>().state = 0;
    }

    /// <summary>
    /// Rebuilds the path display from PlayerPrefs after resetting everything. Each way object's
    /// name is split on underscores and must have at least three parts; for a name like way_3_7,
    /// part one is 3 and part two is 7.
    /// </summary>
    public void zapni_odhalene_cesty()
    {
        vypni_vsetky_cesty();
        GameObject.Find("home_flare_bg").GetComponent<color_by_state>().state = 1;
        foreach (SpriteRenderer k in GameObject.Find("NEBULA_MAP").GetComponentsInChildren<SpriteRenderer>())
        {
            if (k.name.Contains("way") == true)
            {
                k.GetComponent<SphereCollider>().enabled = false;


                ALL.pom_string = k.name.Split('_')[1];
                ALL.pom_string2 = k.name.Split('_')[2];

                // GetString returns an empty string for a missing key, so this branch covers ways
                // whose part-one key was never stored. Only these get a tappable collider and fade
                // in; ways with a stored key stay dimmed from the reset.
                if (UnityEngine.PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string) == string.Empty)
                {
                    k.GetComponent<SphereCollider>().enabled = true;
                    k.GetComponent<color_by_state>().state = 1;
                    k.GetComponent<color_by_state>().speed = 25;
                    // The target colour is one part white to five parts ALL.COLOR_WHITE_EMPTY.
                    k.GetComponent<color_by_state>().color_to_go[1] = (Color.white + ALL.COLOR_WHITE_EMPTY * 5f) / 6f;
                    k.GetComponent<color_by_state>().color_change_pending = true;
                    if (k.transform.Find("path") != null)
                    {
                        k.transform.Find("path").GetComponent<color_by_state>().color_to_go[1] = (Color.white + ALL.COLOR_WHITE_EMPTY * 5f) / 6f;
                        k.transform.Find("path").GetComponent<color_by_state>().state = 1;
                        k.transform.Find("path").GetComponent<color_by_state>().speed = 25;
                    }

                    // The arrow is lit only when the key for part two is already stored.
                    if (k.transform.Find("sipka") != null && UnityEngine.PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string2) != string.Empty)
                    {
                        k.transform.Find("sipka").GetComponent<color_by_state>().state = 1;
                        k.transform.Find("sipka").GetComponent<color_by_state>().speed = 25;
                    }
                    else
                    {
                        if (k.transform.Find("path") != null)
                        {
                            // Otherwise the way and its path get a stronger three-to-one blend
                            // toward white.
                            k.transform.Find("path").GetComponent<color_by_state>().color_to_go[1] = (Color.white * 3f + ALL.COLOR_WHITE_EMPTY) / 4f;
                            k.transform.Find("path").GetComponent<color_by_state>().color_change_pending = true;
                            k.transform.Find("path").GetComponent<color_by_state>().speed = 25;
                        }

                        k.GetComponent<color_by_state>().color_to_go[1] = (Color.white * 3f + ALL.COLOR_WHITE_EMPTY) / 4f;
                        k.GetComponent<color_by_state>().color_change_pending = true;
                    }


                }
            }
        }
    }
}
