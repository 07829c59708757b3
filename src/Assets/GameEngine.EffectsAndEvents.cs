/*
 * Handles per-frame keyboard input and holds the spell, particle, spawn and timer helpers of
 * GameEngine. Update polls single key presses that raise PlayerPrefs counters, trigger AI or
 * attack actions, or call STEP_BACK. STEP_BACK closes the top-most open window in a fixed order of
 * checks, or else arms a two-press exit prompt. The spell starters check a pointer against 48,
 * reset a timer, and spawn objects through create_microEVENT around the WORLD object. They also
 * pair Invoke-scheduled particle enable and disable calls. Static calm-timer helpers and
 * NIEJE_NIC_OTVORENE gate input through shared static state, and hack_player_level_load wipes and
 * reseeds saved progress before reloading the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class GameEngine : MonoBehaviour {

	/// <summary>
	/// Unity calls this once per frame. GetKeyDown is true only on the frame a key goes down, so
	/// each branch fires once per press, and several branches can run in the same frame if their
	/// keys go down together.
	/// </summary>
	void Update () {
        FU_keyboard_keys();
        // The world visual refresh runs in the same frame, directly after All_AI_players.
        if (Input.GetKeyDown(KeyCode.W)) { //hack win PLAYER_MECHANIKA 
            All_AI_players();
            set_world_visual_by_AI_player();
        }
        // Keypad1 to Keypad3 raise "player_UPGRADES_0" to "player_UPGRADES_2". GetInt returns 0
        // for a missing key, so the first press stores 1.
        if (Input.GetKeyDown(KeyCode.Keypad1)) //hack add UPGRADE UPLOADERS AMOUNT 
        {
            PlayerPrefs.SetInt("player_UPGRADES_" + 0, 1 + PlayerPrefs.GetInt("player_UPGRADES_" + 0));
        }
        if (Input.GetKeyDown(KeyCode.Keypad2)) //hack add UPGRADE UPLOADERS AMOUNT 
        {
            PlayerPrefs.SetInt("player_UPGRADES_" + 1, 1 + PlayerPrefs.GetInt("player_UPGRADES_" + 1));
        }
        if (Input.GetKeyDown(KeyCode.Keypad3)) //hack add UPGRADE UPLOADERS AMOUNT 
        {
            PlayerPrefs.SetInt("player_UPGRADES_" + 2, 1 + PlayerPrefs.GetInt("player_UPGRADES_" + 2));
        }
        // Keypad4 to Keypad9 raise "player_ELEMENTS0" to "player_ELEMENTS5" (no underscore before
        // the digit, unlike the upgrade keys). Each branch refreshes the crafted-elements display
        // straight after the write, so the shown count matches the saved one.
        if (Input.GetKeyDown(KeyCode.Keypad4)) //hack add CRAFTED ELEMENTS
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 0, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 0));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);

        }
        if (Input.GetKeyDown(KeyCode.Keypad5)) //hack add CRAFTED ELEMENTS    
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 1, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 1));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
        }
        if (Input.GetKeyDown(KeyCode.Keypad6)) //hack add CRAFTED ELEMENTS
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 2, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 2));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
        }
        if (Input.GetKeyDown(KeyCode.Keypad7)) //hack add CRAFTED ELEMENTS
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 3, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 3));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
        }
        if (Input.GetKeyDown(KeyCode.Keypad8)) //hack add CRAFTED ELEMENTS
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 4, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 4));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
        }
        if (Input.GetKeyDown(KeyCode.Keypad9)) //hack add CRAFTED ELEMENTS
        {
            PlayerPrefs.SetInt("player_ELEMENTS" + 5, 1 + PlayerPrefs.GetInt("player_ELEMENTS" + 5));
            ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
        }

        if (Input.GetKeyDown(KeyCode.E))
        {
            
            AI_ATTACK(3);
        }
        // R and T differ only in the string stored in last_selected_vyhra. Each assigns it before
        // both top menus are closed and PLAYER_HAS_ATTACK is called.
        if (Input.GetKeyDown(KeyCode.R))
        {
            last_selected_vyhra = "attack";
            Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
            Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();
            PLAYER_HAS_ATTACK();
           
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            last_selected_vyhra = "steal";
            Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
            Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();
            PLAYER_HAS_ATTACK();
            
        }

        // When the camera goTo2 state is 0 or 3, STEP_BACK runs without the exit path and the
        // options window is opened afterwards. In any other state the exit prompt may be armed.
        // For example, state 3 gives STEP_BACK(false) and then TOTAL_OPEN_OPTIONS, while state 1
        // gives STEP_BACK(true) only.
        if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.A) ) //big pause button 
        {
            if (Camera.main.GetComponent<goTo2>().state==0 || Camera.main.GetComponent<goTo2>().state == 3)
            {
                STEP_BACK(false);
                GameObject.FindObjectOfType<Button>().TOTAL_OPEN_OPTIONS();
            }
            else
            {
                STEP_BACK(true);
            }
        }

        // On Android the hardware back button arrives as KeyCode.Escape, so it shares this path
        // with Q.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Q))// android back button
        {
            STEP_BACK(true);
        }
    }
    /// <summary>
    /// Checks open windows in a fixed priority order. The first match is closed and the method
    /// returns, so each press closes at most one layer. With include_game_exit false, an unmatched
    /// press does nothing. With it true, the first unmatched press sets exit_countdown to 175 and
    /// shows the confirmation. A second press while the countdown is still above zero sets it to 1.
    /// </summary>
    public static void STEP_BACK(bool include_game_exit = false)
    {
        // An active tutorial swallows every back press. This lookup and the later GameObject.Find
        // calls need their objects present and active in the scene, since Find only returns active
        // objects.
        if (GameObject.FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial != null)
        {
            return;
        }
        else  {
            // Shops are checked before the purchase shop (camera goTo2 state 4), so a back press
            // with both open closes the shops first.
            if (Shop_HideShow.open)
            {
                Button.TOTAL_CLOSE_SHOPS();
                return;
            } else if (Camera.main.GetComponent<goTo2>().state == 4)
            {
                Button.TOTAL_CLOSE_PURCHACE_SHOP();
                return;
            } else if (GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state == 1)
            {
                GameObject.FindObjectOfType<Button>().TOTAL_CLOSE_CURRENCY_USAGE_ITEM_PLACEMENT();
                return;
            } else if (Button.world_chosen_pokladanie == "poloz bazzar item")
            {
                GameObject.FindObjectOfType<Button>().TOTAL_BACK_TO_BAZZAR();
                return;
            }
            else if (GameObject.Find("mission_window_inside").GetComponent<goTo2>().state == 1)
            {
                GameObject.FindObjectOfType<Button>().TOTAL_CLOSE_DETAIL_OPENED_MISSION();
                return;
            }
            else if ( GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state == 1 || GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state == 1 || GameObject.Find("player_worldparts_info_upgrade").GetComponent<goTo2>().state == 1)
            {
                vypni_tlacitka_okolo_planety();
                ALL.BUTTON_LINK.off_worlditems_stmavenie();
                return;
            } else
            if (GameObject.FindGameObjectWithTag("reward claiming obj on scene") != null)
            {
                //peniaze odmeny, nasledny exit by bol ujebany
                return;
            } 
            else if (GameEngine.OPTIONS_OPENED)
            {
                Button.close_options();
                return;
            }
            else if (include_game_exit == true && ALL.GAMEENGINE_LINK.exit_countdown > 0)//double back
            {
                ALL.GAMEENGINE_LINK.exit_countdown = 1;
            }
            else if (include_game_exit == true)
            {
                ALL.GAMEENGINE_LINK.exit_countdown = 175;
                // Colliders and button scripts of the confirmation group are switched on together,
                // so the prompt can receive clicks as soon as its window slides in.
                Button.setAllCollidersActive("exit_confirmation", true);
                Button.setAllButtonScriptsActive("exit_confirmation", true);
                GameObject.Find("bg_exit_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 1;
                GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state = 1;
                return;

            }
        }

    }
    /// <summary>
    /// Does nothing until ORANGE_spell_pointer reaches 48, and it does not reset the pointer.
    /// Random.Range(0, 100) returns 0 to 99, so values 0 to 65 (66 of 100) spawn ball_rain (30
    /// objects) and the rest spawn food_rain (6 objects).
    /// </summary>
    public void start_orange_spell()
    {
        if (ORANGE_spell_pointer >= 48) {
            ballrain_timer = ballrain_timer_max;
            if (Random.Range(0, 100) < 66)
            {
                create_microEVENT("ball_rain");
            }
            else {
                create_microEVENT("food_rain");
            }
           
            Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV_VPREDU("(RAIN SPELL)", GameObject.Find("WORLD").transform.position);
            // Invoke looks the method up by name string, so renaming Enable_FX_ORANGE or
            // Disable_ALL_FX stops these calls without a compile error.
            Invoke("Enable_FX_ORANGE", 0.1f);
            Invoke("Disable_ALL_FX", 1.2f);
        }
    }
    /// <summary>
    /// Unlike the orange and white-blue spells, the timer is set to a fixed 1 rather than to a max
    /// field, and nothing is spawned.
    /// </summary>
    public void start_blue_spell()
    {
        if (BLUE_spell_pointer >= 48)
        {
            goldball_timer = 1f;
            Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV_VPREDU("(DIAMOND SPELL)", GameObject.Find("WORLD").transform.position);
            Invoke("Enable_FX_BLUE", 0.1f);
            Invoke("Disable_ALL_FX", 1.0f);
        }
    }
    /// <summary>
    /// big_kick is not given a count in create_microEVENT, so exactly one FX_big_kick_enraged is
    /// spawned.
    /// </summary>
    public void start_white_blue_spell()
    {
        if (WHITE_BLUE_spell_pointer >= 48)
        {
            white_blue_spell_timer = white_blue_spell_timer_max;
            create_microEVENT("big_kick");
            Camera.main.GetComponent<GameEngine>().FX_TEXT_ADV_VPREDU("(BIG AUTO CLICK SPELL)", GameObject.Find("WORLD").transform.position);
            Invoke("Enable_FX_WHITE_BLUE", 0.1f);
            Invoke("Disable_ALL_FX", 1.4f);
        }
    }
    public void start_white_spell()
    {
        //zatial nie je
    }
    public void start_white_red_spell()
    {
        //zatial nie je
    }

    /// <summary>
    /// GetComponentsInChildren also returns a ParticleSystem on FX_GREEN itself, so the root
    /// emitter is switched along with its children. The other Enable/Disable pairs below work the
    /// same way on their own roots.
    /// </summary>
    public void Enable_FX_GREEN()
    {

        foreach (ParticleSystem child in FX_GREEN.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = true;
        }

    }
    public void Disable_FX_GREEN()
    {

        foreach (ParticleSystem child in FX_GREEN.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = false;
        }
    }
    public void Enable_FX_WHITE_BLUE()
    {

        foreach (ParticleSystem child in FX_WHITE_BLUE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = true;
        }
    }
    public void Disable_FX_WHITE_BLUE()
    {

        foreach (ParticleSystem child in FX_WHITE_BLUE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = false;
        }
    }
    public void Enable_FX_WHITE()
    {

        foreach (ParticleSystem child in FX_WHITE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = true;
        }
    }
    public void Disable_FX_WHITE()
    {

        foreach (ParticleSystem child in FX_WHITE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = false;
        }
    }
    public void Enable_FX_BLUE()
    {

        foreach (ParticleSystem child in FX_BLUE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = true;
        }

    }
    public void Disable_FX_BLUE()
    {

        foreach (ParticleSystem child in FX_BLUE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = false;
        }
    }
    public void Enable_FX_ORANGE()
    {

        foreach (ParticleSystem child in FX_ORANGE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = true;
        }
       
    }
    public void Disable_FX_ORANGE()
    {
        
        foreach (ParticleSystem child in FX_ORANGE.GetComponentsInChildren<ParticleSystem>())
        {
            child.enableEmission = false;
        }
    }
    /// <summary>
    /// Stops emission on all five groups, whichever spell scheduled it. Example: an orange spell at
    /// 0 s schedules this at 1.2 s. A blue spell cast at 1.0 s enables its effect at 1.1 s, and
    /// that effect is stopped at 1.2 s, 0.1 s later.
    /// </summary>
    public void Disable_ALL_FX()
    {
        Disable_FX_ORANGE();
        Disable_FX_BLUE();
        Disable_FX_GREEN();
        Disable_FX_WHITE_BLUE();
        Disable_FX_WHITE();
    }

   
    /// <summary>
    /// Adds a full GLOBAL_KLUD_TIMER_ROZOSTUP each call, so calls stack. With ROZOSTUP 2 and the
    /// timer at 1, the timer becomes 3.
    /// </summary>
    public static void VYTVOR_KLUD_NACHVYLKU()
    {
        GLOBAL_KLUD_TIMER += GLOBAL_KLUD_TIMER_ROZOSTUP;
    }
    /// <summary>
    /// Adds half a step only while the timer is below half a step, so the result always stays below
    /// one full step. With ROZOSTUP 2, a timer of 0.5 becomes 1.5, while a timer of 1.2 is left
    /// unchanged.
    /// </summary>
    public static void VYTVOR_POLOVICNY_KLUD_NACHVYLKU()
    {
       if (GLOBAL_KLUD_TIMER < GLOBAL_KLUD_TIMER_ROZOSTUP / 2.0f)
        {
            GLOBAL_KLUD_TIMER += (GLOBAL_KLUD_TIMER_ROZOSTUP / 2.0f);
        }
    }
    /// <summary>
    /// Returns true for any timer value at or below zero, including negative values.
    /// </summary>
    public static bool JE_KLUD()
    {
        if (GLOBAL_KLUD_TIMER > 0)
        {
            return false;
        }
        else {
            return true;
        }
    }
    //window ready for CLICK BUTONS to be SMOOTHLY checked
    public static bool NIEJE_NIC_OTVORENE()
    {
        if (GameEngine.OPTIONS_OPENED == true)
        {
            return false;
        }
        if (Shop_HideShow.open == true)
        {
            return false;
        }
        if (GameObject.Find("RATE_GAME").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        if (GameObject.Find("mission_bg").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        if (GameObject.Find("OFFLINE_RETURNING_REWARD").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        if (GameObject.Find("OFFLINE_PRODUCTION_REWARD").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        if (GameObject.Find("WINDOW_START_AGAIN_BG").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        if (GameObject.Find("WINDOW_WATCH_ADV_voluntarily_bg").GetComponent<SpriteRenderer>().enabled == true)
        {
            return false;
        }
        

        return true;
    }

    /// <summary>
    /// honey_count 3 or 2 sets frequentnost to 3, and 1 sets it to 5000. Any other positive count
    /// keeps the previous frequentnost. Spawns happen when ALL.timer is a multiple of 20 ×
    /// frequentnost. Example: with 3 honey that is every 60 ticks, and with 1 honey every 100000
    /// ticks.
    /// </summary>
    public void FU_honey_check()
    {
        if (BallClickButton.honey_count > 0)
        {
            if (BallClickButton.honey_count == 3) { frequentnost = 3; }
            if (BallClickButton.honey_count == 2) { frequentnost = 3; }
            if (BallClickButton.honey_count == 1) { frequentnost = 5000; }
            if (ALL.timer % (20*frequentnost) == 0)
            {
                // The integer Random.Range excludes its upper bound, so 1 to 4 insects spawn per
                // burst. Each one independently has an 88 in 100 chance of being a plain bee and
                // otherwise is a queen.
                var amount = Random.Range(1, 5);
                for (var k = 0; k < amount; k++)
                {
                    if (UnityEngine.Random.Range(0, 100) < 88)
                    {
                        //all bees
                        obj = GameObject.Instantiate(microevent_bee);
                    }
                    else {
                        //queen bee
                        obj = GameObject.Instantiate(microevent_bee_queen);
                    }

                    float angle = Random.Range(0f, 360f);
                    // Random.Range(200, 300) gives 200 to 299, so each offset radius is 10.0 to
                    // 14.95. The sine and cosine terms draw separate radii, so points fall in a
                    // band rather than on one circle. Depth is -14.4 minus up to 2.
                    obj.transform.position = GameObject.Find("WORLD").transform.position + newVector3((Mathf.Sin(angle) * (Random.Range(200,300) / 20.0f)), Mathf.Cos(angle) * (Random.Range(200,300)/ 20.0f), -14.4f- Random.Range(0f,2f));
                }
            }
          
        }
        

    }
    /// <summary>
    /// Spawn counts are 24 for oblaky24_harder, 12 for nature_all, 30 for ball_rain and 6 for
    /// food_rain. All other types, including the three honey types and big_kick, spawn one object.
    /// Each object gets its own random placement around WORLD.
    /// </summary>
    public void create_microEVENT(string typ)
    {
        int pocet = 1;
        if (typ == "oblaky24_harder") { pocet = 24; }
        if (typ == "nature_all") { pocet = 12; }
        if (typ == "ball_rain") { pocet = 30; }
        if (typ == "food_rain") { pocet = 6; }

        for (var k = 0; k < pocet; k++)
        {
            switch (typ)
            {
                // Even k takes miniball_oblak and odd k takes miniball_oblak2, so the 24 clouds
                // split 12 and 12.
                case "oblaky24_harder": obj = Instantiate(k % 2 == 0 ? miniball_oblak : miniball_oblak2); break;
                // k % 3 cycles through liana, gula and gula_ruzi, so the 12 nature objects split
                // 4, 4 and 4.
                case "nature_all": obj = Instantiate(k % 3 == 0 ? nature_liana : (k % 3 == 1 ? nature_gula : nature_gula_ruzi)); break;
                case "honey_X": obj = Instantiate(microevent_honey_X); break;
                case "honey_Y": obj = Instantiate(microevent_honey_Y); break;
                case "honey_Z": obj = Instantiate(microevent_honey_Z); break;
                case "ball_rain": obj = Instantiate(FX_ball_small_obj_ref); break;
                case "food_rain": obj = Instantiate(microbonuses_FOODs); break;
                case "big_kick": obj = Instantiate(FX_big_kick_enraged); break;
            }

            // uhol and obj are fields shared with the other spawn methods. Each iteration
            // overwrites them before use.
            uhol = Random.Range(0f, 360f);
            // Placement uses the same radius band and depth range as the honey insects.
            obj.transform.position = GameObject.Find("WORLD").transform.position + newVector3((Mathf.Sin(uhol) * (Random.Range(200,300) / 20.0f)), Mathf.Cos(uhol) * (Random.Range(200,300)/ 20.0f), -14.4f- Random.Range(0f,2f));
        }
    }
    /// <summary>
    /// Spawns 25 coin effects stacked at pos with z forced to -80. Each carries money_increase 100,
    /// so a batch sets 25 × 100 = 2500 across its TWEENERs.
    /// </summary>
    public void gold_asteroid(Vector3 pos)
    {
        for (var a = 0; a < 25; a++)
        {
            obj = Instantiate(coin_fx_prefab, ALL.newVector3(pos.x, pos.y, -80f),new Quaternion());
            obj.GetComponent<TWEENER>().money_increase = 100;
            
          
        }
    }
    

    /// <summary>
    /// Spawns 25 diamond effects at the same fixed depth, each with dia_increase 1, so one batch
    /// totals 25.
    /// </summary>
    public void dia_asteroid(Vector3 pos)
    {
        for (var a = 0; a < 25; a++)
        {
            obj = Instantiate(dia_fx_prefab, ALL.newVector3(pos.x, pos.y, -80f), new Quaternion());
            obj.GetComponent<TWEENER>().dia_increase = 1;
            

        }
    }

    public void explo_bg_particles_affect(Vector3 pos)
    {
        // Moving the WindZone shifts where its force acts on particle systems that use external
        // forces.
        GameObject.Find("WindZone_1").transform.position = pos;
    }

    /// <summary>
    /// Wipes every saved preference, then seeds one of phases 1 to 8 and reloads the scene.
    /// DeleteAll must come first, or it would erase the seeded values. An index outside 1 to 8
    /// still gets the base setup and the shared keys set after the switch.
    /// </summary>
    public void hack_player_level_load(int index)
    {
        PlayerPrefs.DeleteAll();
        // Blanks world slots 0 to 11 of the current world before new_game_setup and the phase
        // cases fill some of them again.
        for (var a = 0; a < 12; a++) {
            PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + a, string.Empty);
        }
        PlayerPrefs.SetString("Player start play datetime", ALL.DATETIME_NOW.ToString());
        SAVE_MANAGER.new_game_setup();
        switch (index)
        {
            case 1:
                {
                    PlayerPrefs.SetInt("Faza hry", 1);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    //FASE1

                    break;
                }
            // Phase 2 fills slots 0 to 2 with bazzar item 1 and puts asteroids on slots 3 to 5.
            // Phase 3 and above fill slots 0 to 5 with the item instead.
            case 2: //FASE 2
                {     
                    for (var k = 0; k < 3; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    BM_MANAGER.set_asteroid_on_index(3);
                    BM_MANAGER.set_asteroid_on_index(4);
                    BM_MANAGER.set_asteroid_on_index(5);
                    PlayerPrefs.SetInt("Faza hry", 2);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    // Reads back the phase value stored just above, so unlocking matches the saved
                    // phase.
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    //FASE 2
                    break;
                }
            case 3: //FASE 3
                {
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    PlayerPrefs.SetInt("Faza hry", 3);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    //FASE 3
                    SCORE = 10000;
                    PlayerPrefs.SetInt("SCORE", 500000);
                    break;
                }
            case 4: //FASE 4
                {
                    
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    // Phase 4 adds one fixed slot string at index 6. Phases 5, 7 and 8 write the
                    // same string to slots 6 to 11. Phase 6 leaves those slots blank.
                    PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + 6, "Grander,ND,out,,1,1500");
                    PlayerPrefs.SetInt("SCORE", 500000);
                    PlayerPrefs.SetInt("Faza hry", 4);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    //FASE 4
                    break;
                }
            case 5: //FASE 5
                {
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    for (var k = 6; k < 12; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, "Grander,ND,out,,1,1500");
                    }
                    PlayerPrefs.SetInt("SCORE", 1000000);
                    PlayerPrefs.SetInt("SCORE_DIAMONDS", 5000);
                    PlayerPrefs.SetInt("Faza hry", 5);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    break;
                }
            case 6: //FASE 6
                {
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    PlayerPrefs.SetInt("SCORE", 1000000);
                    PlayerPrefs.SetInt("SCORE_DIAMONDS", 5000);
                    PlayerPrefs.SetInt("Faza hry", 6);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    // Adds 5 to whatever value new_game_setup left for element 0, then refreshes
                    // the crafted-elements display.
                    PlayerPrefs.SetInt("player_ELEMENTS" + 0, 5+ PlayerPrefs.GetInt("player_ELEMENTS" + 0));
                    ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    break;
                }
            case 7: //FASE 7
                {
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }
                    for (var k = 6; k < 12; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, "Grander,ND,out,,1,1500");
                    }
                    PlayerPrefs.SetInt("SCORE", 1000000);
                    PlayerPrefs.SetInt("SCORE_DIAMONDS", 5000);
                    PlayerPrefs.SetInt("Faza hry", 7);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);					
					ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));
                    break;
                }
            case 8: //FASE 8
                {
                    for (var k = 0; k < 6; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, Camera.main.GetComponent<BM_MANAGER>().get_bazzar_item(1));
                    }

                    for (var k = 6; k < 12; k++)
                    {
                        PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + k, "Grander,ND,out,,1,1500");
                    }
                    PlayerPrefs.SetInt("SCORE", 1000000);
                    PlayerPrefs.SetInt("SCORE_DIAMONDS", 5000);
                    PlayerPrefs.SetInt("Faza hry", 8);
                    PlayerPrefs.SetInt("PLAYER_LEVEL", 0);
                    ALL.TUTORIAL_MANAGER_LINK.odomkni_vsetko_az_po(PlayerPrefs.GetInt("Faza hry"));			
                    break;
                }
        }
        // These keys are written for every index after the switch. refreshni_fazu_hry runs before
        // RELOAD_SCENE, and the reload comes last so the new scene starts from the seeded values.
        PlayerPrefs.SetInt("first welcome", 10);
        PlayerPrefs.SetString("PLAYER_NAME", "Porthos");
        ALL.BM_MANAGER_LINK.refreshni_fazu_hry();
        RELOAD_SCENE(false);


    }
}
