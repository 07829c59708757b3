/*
 * Runs the player's attack sequence as a chain of timed steps. It also handles AI attacks on the
 * player, the welcome-screen teardown and purchase rewards. PLAYER_HAS_ATTACK hands off to
 * MIDDLE2, which opens a three-option target panel. Closing the panel runs
 * PLAYER_HAS_CLOSED_ATTACKING_CHOOSE_GUI_and_show_WORLD and then MIDDLE3, while MIDDLE4 starts the
 * exit run of MIDDLE5, MIDDLE6, PREDEND and END. Each hop is an Invoke by method name string, so
 * renaming a step breaks the chain without a compile error. The steps share attack_phase,
 * last_selected_vyhra, Button.ENABLE_ALL_BUTTONS and the PlayerPrefs key
 * LAST_AI_THAT_ATTACKED_PLAYER, which AI_ATTACK writes and MIDDLE2 reads and clears.
 */
using UnityEngine;

public partial class GameEngine : MonoBehaviour
{
    /// <summary>
    /// Step one sets attack_phase to 1, locks every button, starts both lightspeed particle systems
    /// and the world zoom, then schedules MIDDLE2. Buttons stay locked for the whole 2.5 s until
    /// MIDDLE2 re-enables them at its end.
    /// </summary>
    public void PLAYER_HAS_ATTACK()
    {
        attack_phase = 1;
        Button.ENABLE_ALL_BUTTONS = false;

        set_background_automatically_by_situation();
        GameObject.Find("attack_fx_lightspeed_inside").GetComponent<ParticleSystem>().enableEmission = true;
        GameObject.Find("attack_fx_lightspeed_inside2").GetComponent<ParticleSystem>().enableEmission = true;

        GameObject.Find("WORLD_MAIN").GetComponent<WORLD_auto_sizer>().attack_zoom = true;

        Invoke("PLAYER_HAS_ATTACK_MIDDLE2", 2.5f);
    }

    /// <summary>
    /// Step two undoes step one's effects (particles off here, attack_zoom off at the end) and
    /// opens the target panel. The panel scales to state 1 while its mover is set to state 0, and
    /// the three option buttons scale in at fixed local positions with their buttons enabled.
    /// </summary>
    public void PLAYER_HAS_ATTACK_MIDDLE2()
    {
        attack_phase = 2;

        set_background_automatically_by_situation();
        GameObject.Find("attack_fx_lightspeed_inside").GetComponent<ParticleSystem>().enableEmission = false;
        GameObject.Find("attack_fx_lightspeed_inside2").GetComponent<ParticleSystem>().enableEmission = false;

        GameObject.Find("Attack_player_choose").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_player_choose").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().enabled = true;
        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().state = 0;

        GameObject.Find("Attack_OPTION_1").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_2").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_3").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_1").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("Attack_OPTION_2").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("Attack_OPTION_3").GetComponent<scale_by_state>().state = 1;
        GameObject.Find("Attack_OPTION_1").transform.localPosition = ALL.newVector3(-0.39f, 4.18f, -7.67f);
        GameObject.Find("Attack_OPTION_2").transform.localPosition = ALL.newVector3(1.39f, 3.68f, -7.8f);
        GameObject.Find("Attack_OPTION_3").transform.localPosition = ALL.newVector3(3.18f, 4.18f, -7.67f);
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_1"), true);
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_2"), true);
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_3"), true);

        // Both side options get fresh random AI names stored in PlayerPrefs, so the chosen name
        // can be read back after this method returns. The middle option shows whichever AI last
        // attacked the player.
        PlayerPrefs.SetString("AI_planet_choose_left", ALL.get_random_AI_ENEMY_name());
        PlayerPrefs.SetString("AI_planet_choose_right", ALL.get_random_AI_ENEMY_name());
        GameObject.Find("Attack_OPTION_1").transform.Find("txt").GetComponent<TextMesh>().text = PlayerPrefs.GetString("AI_planet_choose_left");
        GameObject.Find("Attack_OPTION_2").transform.Find("txt").GetComponent<TextMesh>().text = PlayerPrefs.GetString("LAST_AI_THAT_ATTACKED_PLAYER");
        GameObject.Find("Attack_OPTION_3").transform.Find("txt").GetComponent<TextMesh>().text = PlayerPrefs.GetString("AI_planet_choose_right");
        // Random.Range with int arguments excludes the upper bound, so each shown level is 6 to
        // 10, drawn independently per option and not stored.
        GameObject.Find("Attack_OPTION_1").transform.Find("txt_level").GetComponent<TextMesh>().text = "Level " + Random.Range(6, 11);
        GameObject.Find("Attack_OPTION_2").transform.Find("txt_level").GetComponent<TextMesh>().text = "Level " + Random.Range(6, 11);
        GameObject.Find("Attack_OPTION_3").transform.Find("txt_level").GetComponent<TextMesh>().text = "Level " + Random.Range(6, 11);

        // An empty name means no AI attack since the last panel, so the middle option's buttons
        // are switched off. Otherwise the name is cleared only after its label was set above, so
        // that option is offered once per AI attack.
        if (PlayerPrefs.GetString("LAST_AI_THAT_ATTACKED_PLAYER") == string.Empty)
        {
            Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_2"), false);
        }
        else
        {
            PlayerPrefs.SetString("LAST_AI_THAT_ATTACKED_PLAYER", string.Empty);
        }

        // Fade-in: the sprite's current color is saved as the SpriteColorGoTo target before its
        // alpha is zeroed, then the tween is enabled to bring it back. Swapping the first two
        // steps would make the target transparent, and the window would never appear.
        GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find(WINDOW_BG).GetComponent<SpriteColorGoTo>().color_to_go = GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().color;
        Color pom_color = GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().color;
        pom_color.a = 0;
        GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().color = pom_color;
        GameObject.Find(WINDOW_BG).GetComponent<SpriteColorGoTo>().enabled = true;

        Button.ENABLE_ALL_BUTTONS = true;

        // The collider stays on through the choice and the exit animation and is switched off only
        // in END.
        GameObject.Find("antiworld_collision").GetComponent<BoxCollider>().enabled = true;

        GameObject.Find("WORLD_MAIN").GetComponent<WORLD_auto_sizer>().attack_zoom = false;
    }

    /// <summary>
    /// Closes the target panel: the panel mover goes to state 1 and the option buttons scale back
    /// to state 0. The world is collapsed to zero scale at its first goTo2 position, and the
    /// original world gets a fresh random planet look while hidden. last_selected_vyhra is not
    /// touched here, so MIDDLE3 can read it 1.5 s later.
    /// </summary>
    public void PLAYER_HAS_CLOSED_ATTACKING_CHOOSE_GUI_and_show_WORLD()
    {
        print("PLAYER_HAS_CLOSED_ATTACKING_CHOOSE_GUI_and_show_WORLD");
        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().state = 1;
        GameObject.Find("Attack_OPTION_1").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_2").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_3").GetComponent<scale_by_state>().enabled = true;
        GameObject.Find("Attack_OPTION_1").GetComponent<scale_by_state>().state = 0;
        GameObject.Find("Attack_OPTION_2").GetComponent<scale_by_state>().state = 0;
        GameObject.Find("Attack_OPTION_3").GetComponent<scale_by_state>().state = 0;
        
        // Zero scale plus the position snap hide the world at once; END later restores it at scale
        // 7.
        GameObject.Find("WORLD_MAIN").transform.localScale = Vector3.zero;
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().state = 0;
        GameObject.Find("WORLD_MAIN").transform.localPosition = GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().list_of_pos[0];
        // medzitým refreshni visual pôvodného worldu
        ALL.WORLD_MANAGER_LINK.set_world_visual(GameObject.Find("WORLD"), SAVE_MANAGER.get_any_randomized_planet_index(), Color.white, false);

        Invoke("PLAYER_HAS_ATTACK_MIDDLE3", 1.5f);
    }

    /// <summary>
    /// Only the exact values "attack" and "steal" set their automatic button's mover to state 1.
    /// Any other value, including the empty string END leaves behind, moves neither, but
    /// zapni_tlacitka_okolo_planety is still called with it.
    /// </summary>
    public void PLAYER_HAS_ATTACK_MIDDLE3()
    {
        if (last_selected_vyhra == "attack")
        {
            GameObject.Find("button_attack_automaticaly").GetComponent<goTo2>().state = 1;
        }
        else if (last_selected_vyhra == "steal")
        {
            GameObject.Find("button_steal_automaticaly").GetComponent<goTo2>().state = 1;
        }
        zapni_tlacitka_okolo_planety(last_selected_vyhra);
    }

    /// <summary>
    /// Only delays the exit run: MIDDLE5 at +3.5 s, MIDDLE6 at +5 s, PREDEND at +5.5 s and END at
    /// +6.5 s.
    /// </summary>
    public void PLAYER_HAS_ATTACK_MIDDLE4()
    {
        Invoke("PLAYER_HAS_ATTACK_MIDDLE5", 3.5f);
    }

    /// <summary>
    /// Exit animation: sets the CRAFTED_ELEMENTS mover to state 0, starts the warp particles and
    /// parks both world visuals far off on x while keeping their z. It then starts the second zoom,
    /// turns off every shield and sends the panel mover to state 2.
    /// </summary>
    public void PLAYER_HAS_ATTACK_MIDDLE5()
    {
        GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;
        ALL.WARP_MANAGER_LINK.fx_prefab5.GetComponent<ParticleSystem>().enableEmission = true;
        // schovaj oba worldy prec dozadu
        GameObject.Find("WORLD_VISUAL_mid").transform.localPosition = ALL.newVector3(-1000000f, 0, GameObject.Find("WORLD_VISUAL_mid").transform.localPosition.z);
        GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition = ALL.newVector3(-1000000f, 0, GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition.z);
        ALL.WORLD_auto_sizer_LINK.attack_zoom_2 = true;
        GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_off_all_shields();

        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().state = 2;

        // Only the target alpha is zeroed; the SpriteColorGoTo enabled in MIDDLE2 is not disabled
        // until END, and END also switches the renderer off.
        Color pom_color = GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().color;
        pom_color.a = 0;
        GameObject.Find(WINDOW_BG).GetComponent<SpriteColorGoTo>().color_to_go = pom_color;

        Invoke("PLAYER_HAS_ATTACK_MIDDLE6", 1.5f);
    }

    /// <summary>
    /// Splits the tail so the warp particles stop one second before END resets the scene.
    /// </summary>
    public void PLAYER_HAS_ATTACK_MIDDLE6()
    {

        Invoke("PLAYER_HAS_ATTACK_PREDEND", 0.5f);
        Invoke("PLAYER_HAS_ATTACK_END", 1.5f);
    }

    public void PLAYER_HAS_ATTACK_PREDEND()
    {
        ALL.WARP_MANAGER_LINK.fx_prefab5.GetComponent<ParticleSystem>().enableEmission = false;
    }

    /// <summary>
    /// Final reset: returns every object the sequence touched to its idle state, reopens the main
    /// UI and clears last_selected_vyhra, so a new attack starts from scratch.
    /// </summary>
    public void PLAYER_HAS_ATTACK_END()
    {
        ALL.WORLD_MANAGER_LINK.refresh_current_world_visual();
        ALL.WORLD_auto_sizer_LINK.attack_zoom_2 = false;
        GameObject.Find("antiworld_collision").GetComponent<BoxCollider>().enabled = false;


        // Re-parents the sun effect under WORLD_MAIN, so it follows that object's later position
        // and scale changes.
        GameObject.Find("FX_SUN_WHOLE").transform.parent = GameObject.Find("WORLD_MAIN").transform;

        // Options are parked at x = 1000 with their scalers and buttons off; MIDDLE2 places them
        // back at their panel positions.
        GameObject.Find("Attack_OPTION_1").transform.localPosition = ALL.newVector3(1000, 0, 0);
        GameObject.Find("Attack_OPTION_2").transform.localPosition = ALL.newVector3(1000, 0, 0);
        GameObject.Find("Attack_OPTION_3").transform.localPosition = ALL.newVector3(1000, 0, 0);

        GameObject.Find("Attack_OPTION_1").GetComponent<scale_by_state>().enabled = false;
        GameObject.Find("Attack_OPTION_2").GetComponent<scale_by_state>().enabled = false;
        GameObject.Find("Attack_OPTION_3").GetComponent<scale_by_state>().enabled = false;
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_1"), false);
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_2"), false);
        Button.setAllButtonsInMainHangarActive(GameObject.Find("Attack_OPTION_3"), false);

        // Movers are disabled before the transform is snapped to entry 0 of their lists, so
        // nothing pulls it away; MIDDLE2 re-enables them.
        GameObject.Find("Attack_player_choose").GetComponent<scale_by_state>().enabled = false;
        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().enabled = false;
        GameObject.Find("Attack_player_choose").GetComponent<scale_by_state>().state = 0;
        GameObject.Find("Attack_player_choose").GetComponent<goTo2>().state = 0;
        GameObject.Find("Attack_player_choose").transform.localScale = GameObject.Find("Attack_player_choose").GetComponent<scale_by_state>().list_of_scales[0];
        GameObject.Find("Attack_player_choose").transform.localPosition = GameObject.Find("Attack_player_choose").GetComponent<goTo2>().list_of_pos[0];

        GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().speed = 10;
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().state = 0;
        // The world is placed at a quarter of its state-2 position with scale 7 and goTo2 speed
        // 10. For list_of_pos[2] = (8, 4, 0), it is placed at (2, 1, 0).
        GameObject.Find("WORLD_MAIN").transform.localPosition = GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().list_of_pos[2] / 4f;
        GameObject.Find("WORLD_MAIN").transform.localScale = Vector3.one * 7f;

        GameObject.Find(WINDOW_BG).GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find(WINDOW_BG).GetComponent<SpriteColorGoTo>().enabled = false;

        GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 0;
        set_background_automatically_by_situation();
        // WPI_MANAGER is reactivated before its two checks run.
        WPI_MANAGER.activated = true;

        WPI_MANAGER.nieco_sa_mohlo_udiat_vsade();
        WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);

        // Buttons are re-enabled and last_selected_vyhra is cleared before TOTAL_OPEN_MAIN, so the
        // next MIDDLE3 finds no selection unless a new one is made.
        Button.ENABLE_ALL_BUTTONS = true;
        last_selected_vyhra = "";

        Button.TOTAL_OPEN_MAIN();
    }

    /// <summary>
    /// Places the six world-choose buttons on placement markers 7 to 12 at z = -70. For i = 7,
    /// button_world_choose_1 goes to bg_7_placement, up to button 6 at bg_12_placement. Their
    /// sprites are set afterwards by tlacitka_okolo_planety_nastavenie_spritov.
    /// </summary>
    public static void umiestni_tlacitka_pre_utok()
    {
        print("umiestni_tlacitka_pre_utok");
        for (int i = 7; i <= 12; i++)
        {
            GameObject.Find("button_world_choose_" + (i - 6)).transform.position = ALL.newVector3(
                GameObject.Find("bg_" + i + "_placement").transform.position.x,
                GameObject.Find("bg_" + i + "_placement").transform.position.y,
                -70);
        }
        tlacitka_okolo_planety_nastavenie_spritov();
    }

    /// <summary>
    /// index is zero-based; the red burst spawns at bg_(index+1), 10 units lower on z. Indices
    /// below 6 restyle WORLD itself, and 6 and up restyle its child bg_(index-5). For example,
    /// index 8 bursts at bg_9 and restyles child bg_3. The prefab comes from the first GameEngine
    /// found, because the method is static.
    /// </summary>
    public static void attack_destroy_AI_worldpart(int index)
    {
        Instantiate(GameObject.FindObjectOfType<GameEngine>().reward_FX_red, GameObject.Find("bg_" + (index + 1)).transform.position + ALL.newVector3(0, 0, -10), Quaternion.identity);


        if (index < 6)
        {
            ALL.pom_obj = GameObject.Find("WORLD");
        }
        else
        {
            ALL.pom_obj = GameObject.Find("WORLD").transform.transform.Find("bg_" + (index + 1 - 6)).gameObject;
        }

        GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().set_world_look(ALL.pom_obj.transform, index, string.Empty);
    }

    public void All_AI_players()
    {
        // Copies the names into a new list, so changing AI_players leaves ALL.AI_ENEMY_NAMES
        // unchanged.
        AI_players = new System.Collections.Generic.List<string>(ALL.AI_ENEMY_NAMES);
    }

    public void set_world_visual_by_AI_player()
    {
        // Expects All_AI_players to have filled AI_players with at least one name. The name is
        // only printed; the visual is chosen at random independently of it.
        print("AI player " + AI_players[Random.Range(0, AI_players.Count)]);
        ALL.WORLD_MANAGER_LINK.set_RANDOM_world_visual(GameObject.Find("WORLD"), Color.white);
    }

    /// <summary>
    /// Applies count hits to the player's current world, saving the attacker's name first for
    /// MIDDLE2. Each hit rescans the 12 slots, so it sees them as the previous hit left them, and
    /// picks a random non-empty slot without "Asteroid". Shields are shared by slot j and j+6
    /// through index % 6 (slot 9 uses shield 3). A shield above zero absorbs the hit; otherwise the
    /// item is attacked. With no eligible slot, the remaining hits are dropped.
    /// </summary>
    public void AI_ATTACK(int count)
    {
        PlayerPrefs.SetString("LAST_AI_THAT_ATTACKED_PLAYER", ALL.get_random_AI_ENEMY_name());
        ALL.SOUND_MANAGER_LINK.zvuk_utoku_na_hraca = true;

        for (int i = 0; i < count; i++)
        {
            System.Collections.Generic.List<int> postavene = new System.Collections.Generic.List<int>();
            for (int j = 0; j < 12; j++)
            {
                pom_string = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + j);
                if (pom_string != string.Empty && !pom_string.Contains("Asteroid"))
                {
                    postavene.Add(j);
                }
            }
            if (postavene.Count == 0)
            {
                return;
            }

            int index = postavene[Random.Range(0, postavene.Count)];
            if (ShieldManager.get_shield(index % 6) > 0)
            {
                ShieldManager.damage_playerov_shield(index % 6);
            }
            else
            {
                WORLD_MANAGER.attack_playerov_item(index);
            }
        }
    }
    /// <summary>
    /// Debounce: each call cancels any pending end_welcome_intro2 and restarts the 0.7 s delay, so
    /// rapid calls run it once, 0.7 s after the last call.
    /// </summary>
    public void end_welcome_intro()
    {
        CancelInvoke("end_welcome_intro2");
        Invoke("end_welcome_intro2", 0.7f);
    }

    /// <summary>
    /// Pushes the tutorial helper to state 4 if one exists, then tears down the welcome screen only
    /// while player_name_input still exists. Destroy takes effect at the end of the frame, so
    /// objects found after destroying Canvas in this call are still reachable.
    /// </summary>
    public void end_welcome_intro2()
    {
        if (GameObject.FindGameObjectWithTag("tutorial_item") != null && GameObject.FindGameObjectWithTag("tutorial_item").GetComponent<help_go_to>() != null)
        {
            print(GameObject.FindGameObjectWithTag("tutorial_item").name);
            print(GameObject.FindGameObjectWithTag("tutorial_item").GetComponent<help_go_to>());
            GameObject.FindGameObjectWithTag("tutorial_item").GetComponent<help_go_to>().state = 4;
        }

        if (GameObject.Find("player_name_input") != null)
        {
            Destroy(GameObject.Find("Canvas"));
            GameObject.Find("player_name_input").GetComponent<player_name_zadavanie_check>().enabled = false;
            GameObject.Find("to_be_moved").GetComponent<scale_by_state>().state = 1;
            GameObject.Find("WELCOME").transform.Find("stmavene_okraje").GetComponent<SpriteColorGoTo>().enabled = true;
            GameObject.Find("WELCOME").transform.Find("bg").GetComponent<SpriteColorGoTo>().enabled = true;
            GameObject.Find("WELCOME").GetComponent<SelfDestroyTimer>().enabled = true;
            GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = null;
            GameObject.Find("button_enter_the_game").GetComponent<Pulzovanie3>().auto_increase = false;
            GameObject.Find("button_enter_the_game").GetComponent<scale_by_state>().state = 0;
            GameObject.Find("button_enter_the_game").GetComponent<scale_by_state>().hide_faster_and_faster = true;
            GameObject.Find("text_tap_to_start").GetComponent<TextMesh>().text = "";
            GameObject.Find("text_tap_to_start2").GetComponent<TextMesh>().text = "";
            GameObject.Find("to_be_moved").transform.Find("info_lista").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("to_be_moved").transform.Find("info_lista2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("to_be_moved").transform.Find("player_name_condition").GetComponent<MeshRenderer>().enabled = false;
            GameObject.Find("to_be_moved").transform.Find("player_name").GetComponent<MeshRenderer>().enabled = false;

            // Turns on the world auto-sizer through its static flag, 1 s before the welcome
            // notification is shown.
            WORLD_auto_sizer.xenabled = true;

            Invoke("notification_player_enter_show", 1f);
        }
    }

    /// <summary>
    /// A stored "first welcome" of exactly 10 selects the returning-player greeting. Any other
    /// value, including the 0 that GetInt returns for a missing key, selects the first-time one.
    /// </summary>
    public void notification_player_enter_show()
    {
        if (PlayerPrefs.GetInt("first welcome") == 10)
        {
            GameObject.Find("notification_player_enter").transform.Find("text").GetComponent<TextMesh>().text = "Welcome Back " + PlayerPrefs.GetString("PLAYER_NAME");
        }
        else
        {
            GameObject.Find("notification_player_enter").transform.Find("text").GetComponent<TextMesh>().text = "Welcome " + PlayerPrefs.GetString("PLAYER_NAME");
        }
        GameObject.Find("notification_player_enter").GetComponent<goTo2>().state = 1;
        GameObject.Find("notification_player_enter").GetComponent<goTo2_return_timer>().enabled = true;
    }

    /// <summary>
    /// Grants a purchase by spawning reward effects at this object's position with z = -80, using
    /// prefabs from the camera's GameEngine. Each effect carries a fixed increase: id 1 is 10 × 5 =
    /// 50 dia_increase, 2 is 20 × 5 = 100, 3 is 25 × 10 = 250 and 4 is 25 × 30 = 750. Id 6 is 20
    /// coin effects × 250 = 5000 money_increase, and id 5 spawns 10 spins and shows the spin
    /// counter. Any other id does nothing.
    /// </summary>
    public void buy_purchace(int id)
    {
        switch (id)
        {
            case 1:
                {
                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, Quaternion.identity);

                    for (int i = 0; i < 10; i++)
                    {
                        GameObject coin_fx = Instantiate(Camera.main.GetComponent<GameEngine>().dia_fx_prefab, ALL.newVector3(transform.position.x, transform.position.y, -80), Quaternion.identity);
                        coin_fx.GetComponent<TWEENER>().dia_increase = 5;
                    }
                }
                break;
            case 2:
                {
                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, Quaternion.identity);

                    for (int i = 0; i < 20; i++)
                    {
                        GameObject coin_fx = Instantiate(Camera.main.GetComponent<GameEngine>().dia_fx_prefab, ALL.newVector3(transform.position.x, transform.position.y, -80), Quaternion.identity);
                        coin_fx.GetComponent<TWEENER>().dia_increase = 5;
                    }
                }
                break;
            case 3:
                {
                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, Quaternion.identity);

                    for (int i = 0; i < 25; i++)
                    {
                        GameObject coin_fx = Instantiate(Camera.main.GetComponent<GameEngine>().dia_fx_prefab, ALL.newVector3(transform.position.x, transform.position.y, -80), Quaternion.identity);
                        coin_fx.GetComponent<TWEENER>().dia_increase = 10;
                    }
                }
                break;
            case 4:
                {
                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, Quaternion.identity);

                    for (int i = 0; i < 25; i++)
                    {
                        GameObject coin_fx = Instantiate(Camera.main.GetComponent<GameEngine>().dia_fx_prefab, ALL.newVector3(transform.position.x, transform.position.y, -80), Quaternion.identity);
                        coin_fx.GetComponent<TWEENER>().dia_increase = 30;
                    }
                }
                break;
            case 5:
                {

                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_purple, transform.position, Quaternion.identity);

                    ALL.spawn_collect_spins(10, ALL.newVector3(transform.position.x, transform.position.y, -80), 1f);
                    SHOW_PLAYER_OWNED_SPINS_TOP_INFO();
                }
                break;
            case 6:
                {

                    ALL.SOUND_MANAGER_LINK.zvuk_prijemny = true;
                    Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX2_blue, transform.position, Quaternion.identity);

                    for (int i = 0; i < 20; i++)
                    {
                        GameObject coin_fx = Instantiate(Camera.main.GetComponent<GameEngine>().coin_fx_prefab, ALL.newVector3(transform.position.x, transform.position.y, -80), Quaternion.identity);
                        coin_fx.GetComponent<TWEENER>().money_increase = 250;
                    }
                }
                break;

        }
    }

    /// <summary>
    /// Shows the owned-spins panel and restarts its 5 s hide timer, so repeated calls keep it open
    /// until 5 s after the last call.
    /// </summary>
    public void SHOW_PLAYER_OWNED_SPINS_TOP_INFO()
    {
        GameObject.Find("OWNED_SPINS").GetComponent<goTo2>().state = 1;
        CancelInvoke("close_OWNED_SPINS");
        Invoke("close_OWNED_SPINS", 5f);
    }

    public void close_OWNED_SPINS()
    {
        GameObject.Find("OWNED_SPINS").GetComponent<goTo2>().state = 0;
    }
}
