/*
 * Handles clicks on nebula circles, spaceship build circles and the player's world parts, and
 * turns progress strings stored in PlayerPrefs into on-screen info panels. Nebula and spaceship
 * progress use the same encoding: each letter is one element requirement, lowercase while still
 * missing and uppercase once supplied. Counting each letter case-sensitively and then after
 * upper-casing gives a "have/need" pair per element. When every pair matches, the stored string is
 * cleared and the finished view replaces the crafting view. The static last_clicked_* fields carry
 * the clicked object between handlers, and panels are hidden by moving them to (1000,1000,1000)
 * rather than disabling them.
 */
using UnityEngine;

public partial class Button : MonoBehaviour
{
	/// <summary>
	/// Set at the start of click_on_nebula_circle. zakladny_nebula_travel reads its name and
	/// transform, so this must be set before that method is called.
	/// </summary>
	public static GameObject last_clicked_nebula;
	/// <summary>
	/// Distinct upper-cased element letters of the last clicked nebula's requirement string, one
	/// per info slot; slot i shows the counts for letter i.
	/// </summary>
	public static string last_clicked_nebula_element_types;
	/// <summary>
	/// Set at the start of click_on_spaceship_circle. Its parent's name is the PlayerPrefs key of
	/// the ship part's requirement string.
	/// </summary>
	public static GameObject last_clicked_spaceship;
	/// <summary>
	/// Distinct upper-cased element letters of the last clicked spaceship part, one per craft-panel
	/// slot.
	/// </summary>
	public static string last_clicked_spaceship_element_types;
	/// <summary>
	/// When true, worldpart_klik skips the craft refresh it would otherwise run for a visible
	/// money_collect icon that shows none of the recognised sprites.
	/// </summary>
	public static bool znovuotvor;
	public static int last_clicked_place;

	/// <summary>
	/// Nebula circle names are split on underscores. Segment 2 keys the route's requirement string
	/// and segment 3 is the display name, so a name needs at least four segments.
	/// </summary>
	public void click_on_nebula_circle(GameObject o)
	{
        last_clicked_nebula = o;

        ALL.pom_string = o.name.Split('_')[2];
        
        // A non-empty requirement string means the route still shows its element list. An empty or
        // missing one goes straight to the plain travel panel.
        if (PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string) != string.Empty)
        {
            // The travel panel is parked off-screen so only the requirement panel shows. The
            // requirement panel is re-parented to the circle so its localPosition set below is
            // relative to that circle.
            GameObject.Find("nebula_info").transform.position = Vector3.one * 1000f;
            GameObject.Find("nebula_info_clear_way").transform.Find("name").GetComponent<TextMesh>().text = "Travel Cost";
            GameObject.Find("nebula_info_clear_way").transform.parent = o.transform;
            
            // All three slots are blanked and hidden first so counts left over from a previous
            // nebula do not linger. The completion check below skips empty slots.
            for (int i = 0; i < 3; i++)
            {
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text = string.Empty;
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).GetComponent<SpriteRenderer>().enabled = false;
            }

            // The panel has slots element_0 to element_2, so the requirement string is expected to
            // hold at most three distinct letters.
            last_clicked_nebula_element_types = ALL.remove_duplicate_chars_in_string(PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string).ToUpper());
            for (int i = 0; i < last_clicked_nebula_element_types.Length; i++)
            {
                // A string with n copies of a character splits into n+1 parts. The left number
                // counts only uppercase (supplied) letters and the right counts all of them. For
                // "Aab" and 'A': "Aab".Split('A') has 2 parts, giving 1; "AAB".Split('A') has 3
                // parts, giving 2. The slot shows "1/2".
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text = 
                    PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string).Split(last_clicked_nebula_element_types.ToUpper()[i]).Length - 1
                    + "/" +
                    (PlayerPrefs.GetString("nebula_way_unlocked_" + ALL.pom_string).ToUpper().Split(last_clicked_nebula_element_types.ToUpper()[i]).Length - 1);
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().color = ALL.element_text_colors[GameEngine.premen_element_na_index(last_clicked_nebula_element_types.ToUpper()[i])];
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).GetComponent<SpriteRenderer>().enabled = true;

                // The sprite index is the element index plus 6 while the element is incomplete, or
                // plus 0 once both counts match. For example, element index 2 uses sprite 8 until
                // its "have" count equals its "need" count, then sprite 2.
                int scitadlo = 6;
                if(GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[0] 
                    ==
                    GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[1])
                {
                    scitadlo = 0;
                }
                GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.shop_item_elements_list[scitadlo + GameEngine.premen_element_na_index(last_clicked_nebula_element_types.ToUpper()[i])];                
            }
            
            // Opens the crafted-elements inventory next to the requirement panel;
            // zakladny_nebula_travel sets its state back to 0.
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
            GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 1;

            GameObject.Find("nebula_info_clear_way").transform.localPosition = ALL.newVector3(-0.125f, -4.289f, -3f);

            // Starts true and is cleared by the first filled slot whose two counts differ. If no
            // slot was filled, it stays true and the route counts as finished.
            ALL.pom_bool = true;
            for (int i = 0; i < 3; i++)
            {
                if (GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text != string.Empty
                    &&
                    GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[0] !=
                    GameObject.Find("nebula_info_clear_way").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[1])
                {
                    ALL.pom_bool = false;
                    break;
                }
            }

            // All requirements are met. Clearing the stored string sends later clicks down the
            // plain travel path, revealed routes are refreshed, and the travel panel replaces the
            // requirement panel.
            if (ALL.pom_bool)
            {
                print("je finished asi");
                PlayerPrefs.SetString("nebula_way_unlocked_" + ALL.pom_string, string.Empty);
                ALL.NEBULA_MANAGER_LINK.zapni_odhalene_cesty();
                zakladny_nebula_travel();
            }
        }
        else
        {
            zakladny_nebula_travel();
        }
        // The selection ring sits one unit nearer the camera on z so it draws over the clicked
        // circle.
        GameObject.Find("SELECTED_circle").transform.position = o.transform.position + ALL.newVector3(0f, 0f, -1f);

        // out_clicked is reset before the manager handles the click at the circle's centre.
        Nebula_MANAGER.out_clicked = false;
        ALL.NEBULA_MANAGER_LINK.click_at(o.transform.position.x, o.transform.position.y, o.transform);
	}

    /// <summary>
    /// The requirement string is keyed by the name of the circle's parent, and segment 1 of that
    /// name is the title shown on either panel.
    /// </summary>
    public void click_on_spaceship_circle(GameObject o)
    {
        last_clicked_spaceship = o;
        print("click_on_spaceship_circle   " + PlayerPrefs.GetString(o.transform.parent.name) + " " + ALL.je_v_stringu_nejaky_upgrade(PlayerPrefs.GetString(o.transform.parent.name)) );
        // The build manager gets the point of the last raycast hit stored in ALL.pom_hit, not the
        // circle's centre.
        ALL.SPACESHIP_BUILD_MANAGER_LINK.click_at(ALL.pom_hit.point.x, ALL.pom_hit.point.y, o.transform);

        // The element inventory opens only when the string contains an element letter. The upgrade
        // case changes no panel.
        if (ALL.je_v_stringu_nejaky_element(PlayerPrefs.GetString(o.transform.parent.name)))
        {
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
            GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 1;
        }
        else if (ALL.je_v_stringu_nejaky_upgrade(PlayerPrefs.GetString(o.transform.parent.name)))
        {
            
        }
        
        // Slots are cleared before refilling, as in the nebula handler, so a part with fewer
        // element types shows no stale slots.
        for (int i = 0; i < 3; i++)
        {
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text = string.Empty;
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).GetComponent<SpriteRenderer>().enabled = false;
        }

        last_clicked_spaceship_element_types = ALL.remove_duplicate_chars_in_string(PlayerPrefs.GetString(o.transform.parent.name).ToUpper());
        for (int i = 0; i < last_clicked_spaceship_element_types.Length; i++)
        {
            // The counts use the same case trick as the nebula handler: uppercase occurrences over
            // all occurrences of each letter.
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text =
                PlayerPrefs.GetString(o.transform.parent.name).Split(last_clicked_spaceship_element_types.ToUpper()[i]).Length - 1
                + "/" +
                (PlayerPrefs.GetString(o.transform.parent.name).ToUpper().Split(last_clicked_spaceship_element_types.ToUpper()[i]).Length - 1);
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().color = ALL.element_text_colors[GameEngine.premen_element_na_index(last_clicked_spaceship_element_types.ToUpper()[i])];
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).GetComponent<SpriteRenderer>().enabled = true;

            int scitadlo =  6;
            if (GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[0]
                ==
                GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[1])
            {
                scitadlo = 0;
            }
            GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).GetComponent<SpriteRenderer>().sprite =
                ALL.GAMEENGINE_LINK.shop_item_elements_list[scitadlo + GameEngine.premen_element_na_index(last_clicked_spaceship_element_types.ToUpper()[i])];
        }

        // An empty or missing requirement string fills no slot, so the part counts as finished and
        // spaceship_info is shown.
        ALL.pom_bool = true;
        for (int i = 0; i < 3; i++)
        {
            if (GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text != string.Empty
                &&
                GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[0] !=
                GameObject.Find("spaceship_info_craft").transform.Find("element_" + i).transform.Find("element_" + i + "_txt").GetComponent<TextMesh>().text.Split('/')[1])
            {
                ALL.pom_bool = false;
                break;
            }
        }

        if (ALL.pom_bool)
        {//všetko je pokladané /////////////////////////////FINISHED/////////////////////////////////////-
            print("je finished asi");
            // Clearing the string makes the next click on this part land in this finished branch
            // again.
            PlayerPrefs.SetString(o.transform.parent.name, string.Empty);
            GameObject.Find("spaceship_info_craft").transform.position = Vector3.one * 1000f;

            // Both panels are placed at z = -12 in front of the ship and re-parented to the circle
            // so they follow it.
            GameObject.Find("spaceship_info").transform.position = ALL.newVector3(o.transform.position.x, o.transform.position.y, -12f);
            GameObject.Find("spaceship_info").transform.parent = o.transform;
            GameObject.Find("spaceship_info").transform.Find("name").GetComponent<TextMesh>().text = o.transform.parent.name.Split('_')[1]; 
        }
        else
        {
            // The finished panel is parked off-screen while the craft panel with the counts is
            // shown.
            GameObject.Find("spaceship_info").transform.position = Vector3.one * 1000f;

            GameObject.Find("spaceship_info_craft").transform.position = ALL.newVector3(o.transform.position.x, o.transform.position.y, -12f);
            GameObject.Find("spaceship_info_craft").transform.parent = o.transform;
            GameObject.Find("spaceship_info_craft").transform.Find("name").GetComponent<TextMesh>().text = o.transform.parent.name.Split('_')[1]; 
        }
        
        // Redraws the whole ship after the panel change.
        SPACESHIP_BUILD_MANAGER.visualize_ship(GameObject.Find("spaceship"));
    }

	/// <summary>
	/// Static and driven entirely by last_clicked_nebula, so a nebula click must have set it first.
	/// It also closes the requirement panel and the inventory that click_on_nebula_circle may have
	/// opened.
	/// </summary>
	public static void zakladny_nebula_travel()
	{
        GameObject.Find("nebula_info_clear_way").transform.position = Vector3.one * 1000f;
        // Both the collider and the Button component are enabled so the travel button both
        // receives raycasts and reacts to them.
        GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<BoxCollider>().enabled = true;
        GameObject.Find("nebula_info").transform.Find("travel_button").GetComponent<Button>().enabled = true;
        GameObject.Find("nebula_info").transform.Find("name").GetComponent<TextMesh>().text = last_clicked_nebula.name.Split('_')[3];
        GameObject.Find("nebula_info").transform.parent = last_clicked_nebula.transform;
        // The nebula whose display name is exactly "Deep Space" is labelled "Explored" in white
        // and grey. Every other nebula reads "Travel" in two shades of orange.
        if (GameObject.Find("nebula_info").transform.Find("name").GetComponent<TextMesh>().text == "Deep Space")
        {
            GameObject.Find("nebula_info").transform.Find("travel").GetComponent<TextMesh>().text = "Explored";
            GameObject.Find("nebula_info").transform.Find("travel2").GetComponent<TextMesh>().text = "Explored";
            GameObject.Find("nebula_info").transform.Find("travel").GetComponent<TextMesh>().color = Color.white;
            GameObject.Find("nebula_info").transform.Find("travel2").GetComponent<TextMesh>().color = new Color(0.56470588235f, 0.56470588235f, 0.56470588235f);//jasná šedá
        }
        else
        {
            GameObject.Find("nebula_info").transform.Find("travel").GetComponent<TextMesh>().text = "Travel";
            GameObject.Find("nebula_info").transform.Find("travel2").GetComponent<TextMesh>().text = "Travel";
            GameObject.Find("nebula_info").transform.Find("travel").GetComponent<TextMesh>().color = new Color(1f, 0.643137254902f, 0f);//Oranžová
            GameObject.Find("nebula_info").transform.Find("travel2").GetComponent<TextMesh>().color = new Color(0.67843137254f, 0.23921568632f, 0f);//tmavá oranžová
        }

        GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;

        // A nebula whose name contains "0_0" gets a higher panel offset than the rest. The other
        // offset matches the one used for the requirement panel.
        if (last_clicked_nebula.name.Contains("0_0"))
        {
            GameObject.Find("nebula_info").transform.localPosition = ALL.newVector3(-0.1f, -3.04f, -3f);
        }
        else
        {
            GameObject.Find("nebula_info").transform.localPosition = ALL.newVector3(-0.125f, -4.289f, -3f);
        }
	}

    /// <summary>
    /// Returns text with the first pocet occurrences of znak's lowercase form turned uppercase,
    /// which marks them as supplied in the requirement encoding. znak is lowered first, so 'A' and
    /// 'a' behave the same. ('A', 1, "aab") gives "Aab". A pocet of 0 changes nothing, and a
    /// negative pocet never reaches 0, so every match is converted. The result is built in the
    /// shared ALL.pom_string2.
    /// </summary>
    public static string premen_male_na_velke(char znak, int pocet, string text)
    {
        znak = (string.Empty + znak).ToLower()[0];
        ALL.pom_string2 = string.Empty;
        for(int i = 0; i < text.Length; i++)
        {
            if(pocet != 0 && text[i] == znak)
            {
                ALL.pom_string2 += (string.Empty + znak).ToUpper()[0];
                pocet--;
            }
            else
            {
                ALL.pom_string2 += text[i];
            }
        }
        return ALL.pom_string2;
    }

    /// <summary>
    /// World part names carry a 1-based number after the first underscore. ALL.pom_int is the
    /// 0-based index used in the "player_world_&lt;world&gt;_index_&lt;n&gt;" keys. For example,
    /// "bg_3" maps to index 2.
    /// </summary>
    public void worldpart_klik(GameObject obj)
    {
        ALL.pom_int = int.Parse(obj.name.Split('_')[1]) - 1;
        // The manager is notified before any guard, so it hears about clicks that are otherwise
        // ignored.
        WPI_MANAGER.nieco_sa_mohlo_udiat_na_indexe(ALL.pom_int);
        
        // Clicks are handled only with the shop closed, no bazaar item being placed, no pending
        // reward, the camera at rest, and a stored part on this index that is not an asteroid.
        if (!Shop_HideShow.open && world_chosen_pokladanie != "poloz bazzar item" && GameEngine.last_selected_vyhra == string.Empty && Camera.main.GetComponent<goTo2>().state == 0 && PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (int.Parse(obj.name.Split('_')[1]) - 1)) != string.Empty && !PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (int.Parse(obj.name.Split('_')[1]) - 1)).Contains("Asteroid"))//a na hráčovom worldparte
        {
            // A second click on the selected part while its countdown label reads "Collect"
            // collects the finished element and refreshes the craft view.
            if (index_of_last_clicked_worldpart == ALL.pom_int && GameObject.Find("worldparts_info_txt_odpocet").GetComponent<TextMesh>().text == "Collect")
            {// to je že klikne na možnosť vybrať dokončenú vec našu
                complete_collect_crafted_element(GameObject.Find("bg_" + (ALL.pom_int + 1) + "_placement").transform);
                worldparts_craft_refresh();
            }

            // Clicking the already selected part deselects it: dimming and shields are turned off,
            // but index_of_last_clicked_worldpart keeps its value.
            if (index_of_last_clicked_worldpart == ALL.pom_int)
            {
                off_worlditems_stmavenie();
                GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_off_all_shields();
            }
            else
            {
                GameEngine.vypni_tlacitka_okolo_planety();
                // The new index is stored before the branches below, so the early return for index
                // 12 still leaves it selected.
                index_of_last_clicked_worldpart = ALL.pom_int;
                GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state = 0;
                GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
                GameObject.Find("button_NEBULA").GetComponent<goTo2>().state = 0;
				    
                WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
                // If the inventory is open and the part is not showing loading_bgs[7], the craft
                // view is refreshed instead of the info panel.
                if(GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state == 1 && GameObject.Find("bg_" + (index_of_last_clicked_worldpart+1) + "_money_collect").GetComponent<SpriteRenderer>().sprite != ALL.WPI_MANAGER_LINK.loading_bgs[7])
                {
                    worldparts_craft_refresh();
                }
                else if(GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state == 1)
                {
                    ALL.WORLD_MANAGER_LINK.visual_update_STORED_UPGRADES_INFO();
                }
                else
                {
                    // If the info panel is already open and the new selection is index 12, the
                    // click only closes the surrounding buttons and dimming, then returns.
                    if (GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state == 1 && index_of_last_clicked_worldpart == 12)
                    {
                        GameEngine.vypni_tlacitka_okolo_planety();
                        off_worlditems_stmavenie();
                        return;
                    }
                    // A stored part is a comma-separated record. Field 0 is the name, and fields 1
                    // and 3 feed player_worldparts_info_show, so a record needs at least four
                    // fields.
                    GameObject.Find("player_worldparts_info").transform.Find("name").GetComponent<TextMesh>().text = string.Empty + PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (index_of_last_clicked_worldpart)).Split(',')[0];
                    GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state = 1;
                    // Each unlock flag shows sprite B3 when its PlayerPrefs int is non-zero and B4
                    // when it is 0 or missing. The move, craft and upgrade buttons follow the same
                    // rule.
                    if (PlayerPrefs.GetInt("worldpart_move_unlocked") != 0)
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_move").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("player_worldparts_info").transform.Find("button_move").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_move").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
                        GameObject.Find("player_worldparts_info").transform.Find("button_move").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    if (PlayerPrefs.GetInt("worldpart_craft_unlocked") != 0)
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_craft").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("player_worldparts_info").transform.Find("button_craft").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_craft").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
                        GameObject.Find("player_worldparts_info").transform.Find("button_craft").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = true;
                    }
                    if (PlayerPrefs.GetInt("worldpart_upgrade_unlocked") != 0)
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_upgrade").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = true;
                        GameObject.Find("player_worldparts_info").transform.Find("button_upgrade").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = false;
                    }
                    else
                    {
                        GameObject.Find("player_worldparts_info").transform.Find("button_upgrade").transform.Find("B3").GetComponent<SpriteRenderer>().enabled = false;
                        GameObject.Find("player_worldparts_info").transform.Find("button_upgrade").transform.Find("B4").GetComponent<SpriteRenderer>().enabled = true;
                    }
                }
                // The sprite on the part's money_collect icon decides what else this click does.
                // The first matching sprite wins.
                GameObject.Find("BUILDING_INFO").GetComponent<goTo2>().state = 0;
                // A visible loading_bgs[7] icon shows only the building info and closes the info
                // and inventory panels.
                if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().sprite == ALL.WPI_MANAGER_LINK.loading_bgs[7] && GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().enabled)
                {
                    GameObject.Find("BUILDING_INFO").GetComponent<goTo2>().state = 1;
                    GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state = 0;
                    GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;
                }
                else if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().sprite == ALL.WPI_MANAGER_LINK.money_collect_sprite)
                {
                    // Money is collected only when the coin icon is visible, so a hidden leftover
                    // sprite does nothing.
                    if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().enabled)
                    {
                        WPI_MANAGER.collect_money_from_worlditem(index_of_last_clicked_worldpart, GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_placement").transform.position);
                    }
                }
                else if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().sprite == ALL.WPI_MANAGER_LINK.finish_building_sprite)
                {
                    WPI_MANAGER.finish_building(index_of_last_clicked_worldpart, GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_placement").transform.position);
                }
                else if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().sprite == ALL.WPI_MANAGER_LINK.finish_upgrade_sprite)
                {
                    WPI_MANAGER.finish_upgrading(index_of_last_clicked_worldpart, GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_placement").transform.position);
                }
                else if(!znovuotvor && GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().enabled)
                {
                    worldparts_craft_refresh();
                }
                ALL.WORLD_auto_sizer_LINK.zoom_na_item(int.Parse(obj.name.Split('_')[1]) - 1);

                // Parts 0 to 11 clear the dimmer's special flag and turn shields off. Index 12 and
                // above set the flag and show the player's shields.
                if (index_of_last_clicked_worldpart < 12)
                {
                    FindObjectOfType<VsetkoStmavovac>().ignorni_special = false;
                    GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_off_all_shields();
                }
                else
                {
                    FindObjectOfType<VsetkoStmavovac>().ignorni_special = true;
                    GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_on_player_shields();
                }
                // The clicked part is kept out of the dimming, and the background off-button's
                // collider is enabled so a click beside the part can undo it.
                FindObjectOfType<VsetkoStmavovac>().add_obj_to_target_stmavovanie(obj);
                GameObject.Find("stmavovacie_tlacitko_off").GetComponent<BoxCollider>().enabled = true;
                GameEngine.player_worldparts_info_show(obj, PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (index_of_last_clicked_worldpart)).Split(',')[1],
                    PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (index_of_last_clicked_worldpart)).Split(',')[3]);
                // The upgrade panel title reads field 0 of the same record that named the info
                // panel.
                GameObject.Find("player_worldparts_info_upgrade").transform.Find("name").GetComponent<TextMesh>().text = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (int.Parse(obj.name.Split('_')[1]) - 1)).Split(',')[0];
            }
            
        }
    }

    /// <summary>
    /// Removes one unit from "player_ELEMENTS&lt;index&gt;" for each character, so repeated letters
    /// remove repeatedly: "AAB" takes two of A's element and one of B's. A count already at 0 stays
    /// at 0 rather than going negative, and a shortfall is not reported.
    /// </summary>
    public static void odpocitaj_elementy_hraca(string elementy)
    {
        print("odpocitaj_elementy_hraca " + elementy);
        for (int i = 0; i < elementy.Length; i++)
        {
            ALL.pom_int2 = GameEngine.premen_element_na_index(elementy[i]);
            if (PlayerPrefs.GetInt("player_ELEMENTS" + ALL.pom_int2) > 0)
            {
                PlayerPrefs.SetInt("player_ELEMENTS" + ALL.pom_int2, PlayerPrefs.GetInt("player_ELEMENTS" + ALL.pom_int2) - 1);
            }
        }
    }

    /// <summary>
    /// Spawns the blue purchase effect offset from shop button 6, with z at -5 so it draws in front
    /// of the button.
    /// </summary>
    public void delayed_gold_purchace_shop_fx()
    {
        Instantiate(ALL.GAMEENGINE_LINK.reward_FX2_blue_purchace_reduced, GameObject.Find("button_purchace_shop_item_6").transform.position + ALL.newVector3(1.15f, -0.2f, -5f), new Quaternion());
    }
}
