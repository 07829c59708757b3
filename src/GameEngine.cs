/*
 * Central Unity controller for the game scene. It holds inspector references to sprites, prefabs
 * and effects, plus many static fields that other scripts read and write as shared game state.
 * Awake picks the start flow from network reachability and saved PlayerPrefs. Start builds the
 * pooled shop and bazaar items, orients the shields, loads the scores and sets up the UI. When a
 * mission finishes, mission_rewarding builds the result popup and uses Invoke to schedule
 * delayed_vyhra_win_anim and delayed_open_left_shop. set_background_automatically_by_situation
 * swaps the backdrop only when the chosen index changes.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public partial class GameEngine : MonoBehaviour {




    private float goldball_timer = 19000f;
    private float ballrain_timer_max = 16000f;
    /// <summary>
    /// ballrain_timer starts 351 below its maximum of 16000, while the white-blue spell timer
    /// starts exactly at its maximum.
    /// </summary>
    private float ballrain_timer = 15649f;
    private float white_blue_spell_timer_max = 6400f;
    private float white_blue_spell_timer = 6400f;

 




    //************* PREMENNE KTORE SA INICIALIZUJU IHNED *************
    public static string prebiehajuci_event = "";


    public Sprite[] WORLD_podklady;
    public Sprite[] WORLD_bazzar_pozadia;
    public Sprite[] upgrade_icon_list;
    public string[] nazvy_velkych_cisiel;
    public string[] skratky_velkych_cisiel;
    public string[] nazvy2_velkych_cisiel;

    /// <summary>
    /// Starts at -1 so the first call to set_background_automatically_by_situation always sees a
    /// change and applies a sprite. Every index it computes is zero or more for a non-negative
    /// world number.
    /// </summary>
    private int bg_cislo_old = -1;
    public static int SCORE = 0;
    public static int SCORE_old = 0;
    public static int SCORE_DIAMONDS = 0;
    public static int SCORE_DIAMONDS_old = 0;
    public static bool tick_vibration = false;
    public static bool tick_strong_vibration = false;
    public static double ball_load = 0;
    public static int metric_system = 0;
    public GameObject[] WORLD_eventy;
    public Sprite[] PROSTREDIA_sprites;
    public AudioClip[] zvuky;
    private Vector3 newVector3_pom = Vector3.zero;
    public int exit_countdown = 1;

    public Sprite[] shop_item_bg_list;
    public Sprite[] shop_item_reward_icon; 
    public Sprite[] shop_item_elements_list;  
    public static List<string> current_shoplist = new List<string>(); 
    public GameObject[] objekty_kludu_len_ak_SR_je_off;
    public Sprite[] disconnected_list;
    public Sprite sr_nadpis_missions;
    public Sprite sr_nadpis_bazzar;
    public Sprite sr_choose_default_0;
    public Sprite sr_choose_default_1;
    public Sprite sr_choose_attack_0;
    public Sprite sr_choose_attack_1;
    public Sprite sr_choose_defense_0;
    public Sprite sr_choose_defense_1;
    public Sprite sr_choose_steal_0;
    public Sprite sr_choose_steal_1;

    public GameObject coin_fx_prefab;
    public GameObject dia_fx_prefab;
    public GameObject spin_fx_prefab;

    public Sprite tlacitko_elements_speed_up;
    public Sprite tlacitko_elements_speed_up2;
    public TextMesh link_SCORE;
    public TextMesh link_SCORE_DIAMONDS;

    /// <summary>
    /// Set in Start as Screen.width / 500 * 0.55. For example, a 1000-pixel-wide screen gives 1.1.
    /// </summary>
    public static float POMER_STRAN_ZARIADENI_KOEFICIENT;
    public static float vyska_itemov_shopu = 0;
    public GameObject shop_item;
    public GameObject bazzar_item;
    public Sprite bazzar_empty_item;
    public Sprite purchace_sho_with_diamonds;
    public Sprite purchace_sho_without_diamonds;
    public Sprite purchace_bazzar_item_with_dia1;
    public Sprite purchace_bazzar_item_with_dia2;

    public GameObject microbonuses_FOODs;

    /// <summary>
    /// Filled in Start with four inactive copies of shop_item. Each copy starts off-screen under
    /// ALL_SHOP.
    /// </summary>
    public List<GameObject> pooling_objekty_misii;
    /// <summary>
    /// Filled in Start alongside the mission pool with four copies of bazzar_item, with
    /// BazzarItem_TimeCheck disabled.
    /// </summary>
    public List<GameObject> pooling_objekty_bazzaru; 
    public static float GLOBAL_KLUD_TIMER = 0;

    public static float GLOBAL_KLUD_TIMER_ROZOSTUP = 12f;

    public static double all_current_earn_per_second = 0;

    public GameObject clickFX;
    public GameObject miniball_oblak;
    public GameObject miniball_oblak2;
    public GameObject nature_liana;
    public GameObject nature_gula;
    public GameObject nature_gula_ruzi;
    public GameObject microevent_iced;
    public GameObject microevent_honey_X;
    public GameObject microevent_honey_Y;
    public GameObject microevent_honey_Z;
    public GameObject microevent_bee;
    public GameObject microevent_bee_queen;
    public GameObject microEvent_rainbow;
    public GameObject PROGRESS_BAR_obj;
    public GameObject PROGRESS_BAR_ENEMY_obj;
    public GameObject FX_ORANGE;
    public GameObject FX_BLUE;
    public GameObject FX_GREEN;
    public GameObject FX_WHITE_BLUE;
    public GameObject FX_WHITE;
    public GameObject tentacle_prefab;
    public GameObject FX_diamond_time_obj_ref;
    public GameObject FX_big_kick_enraged;
    public GameObject FX_lightning_obj_ref;
    public GameObject FX_ball_small_obj_ref;
    public GameObject FX_ball_medium_obj_ref;
    public GameObject FX_BACKGROUND_CHANGE;
    public GameObject relic_unlocked_prefab;
    public Sprite relic_adventure_sprite;
    public GameObject adventure_unlocked_prefab;
    public AudioClip zvuk_enemy_explosion;
    public Sprite question_mark_prefab;
    public GameObject goldball_obj;
    public GameObject ballrain_obj;
    public GameObject reward_FX;
    public GameObject reward_FX2_blue;
    public GameObject reward_FX2_green;
    public GameObject reward_FX2_orange;
    public GameObject reward_FX2_purple;
    public GameObject reward_FX_red;
    public GameObject reward_FX_SHOP_ONLY;
    public GameObject reward_FX_optimized;
    public GameObject reward_FX2_blue_purchace_reduced;
    public GameObject reward_FX2_red_reducted;

    public GameObject FX_level_up;
    public GameObject FX_enemy_destroy;

    public GameObject KOLESO_obj;

    int od;
    double cena1;
    double cena2;
    string pom;





    public static bool OPTIONS_OPENED = false;
    public static string last_worldpart_upgrading = "";
    public static Transform next_upgrade_to_fill = null;

    public static int STAV_NATOCENIA_KAMERY = 0;
    public static int ORANGE_spell_pointer = 0;
    public static int BLUE_spell_pointer = 0;
    public static int PINK_spell_pointer = 0;
    public static int GREEN_spell_pointer = 0;
    public static int WHITE_BLUE_spell_pointer = 0;
    public static int WHITE_RED_spell_pointer = 0;
    public static int WHITE_spell_pointer = 0;

    public static double all_current_earn_per_second_old = 0;
    public static bool vibration = true;
    public static bool special_player_click = false;
    public static bool special_slow_number = false;


    public static bool end_event = false;
    /// <summary>
    /// last_selected_vyhra is set by delayed_vyhra_win_anim to "attack", "steal" or "defense".
    /// set_background_automatically_by_situation reads it to choose the attack backdrop.
    /// </summary>
    public static string posledne_umiestnenie_chooseov = "";
    public static string last_selected_vyhra = "";
    public static string last_used_kriterium = "";

    public GameObject FX_mission_rewarding_prefab;
    public GameObject gold_asteroids_prefab;
    public GameObject dia_asteroids_prefab;
    public GameObject welcome_screen_prefab;
    public Sprite money_collect_prefab_on;
    public Sprite money_collect_prefab_off;

    public static List<string> missions_WAITING = new List<string>();


    /// <summary>
    /// Static holder for the mission index, because Invoke cannot pass arguments to
    /// delayed_vyhra_win_anim.
    /// </summary>
    public static int _mission_id;

    /// <summary>
    /// Index into PROSTREDIA_sprites chosen by set_background_automatically_by_situation.
    /// </summary>
    int bg_cislo = 0;
    int bg_cislo_pom_CURRENT_LEVEL = 0;
    /// <summary>
    /// Applied to BACKGROUND only while BACKGROUNDG_COLOR_OVERRIDE_ENABLED is true; otherwise the
    /// sprite is tinted white.
    /// </summary>
    Color BACKGROUNDG_COLOR_OVERRIDE = new Color();
    bool BACKGROUNDG_COLOR_OVERRIDE_ENABLED = false;
    Sprite delayed_sprite_bg;

    /// <summary>
    /// Shared scratch reference. mission_rewarding leaves the popup here, and
    /// delayed_vyhra_win_anim later reads and overwrites it while spawning coins.
    /// </summary>
    GameObject obj;
    float uhol = 0;

    bool xcas1 = false;
    bool xcas2 = false;
        bool xcas5 = false;
        bool xcas8 = false;
        bool xcas9 = false;


    int progress_old_value = -1;
    int progress_new_value = 0;

    int pom_cislo = 0;
    int pom_cislo2 = 0;


    float tap_health_of_enemy = 0;
    float tap_health_of_enemy_max = 0;


    int previous_enemy_index = -1;
    int previous_enemy_level = -54601;

    int frequentnost = 0;

    int current_spins_old = -152;

    public Vector3 world_pos_old = new Vector3();
    float z = 0;

    public bool prebiehajuci_event_started = false;
    int overload = 0;

    double balls_prev = 0;

    static int poc = 0;
    double dec_pom = 0;
    public static double perc = 0;
    string string_pom;
    int pocet_ciariek = 0;
    string cislo;
    string vtext;
    char[] elementy_znaky = "NDFLTS".ToCharArray();

    int shop_camera_timeout = 1;
    int shop_camera_timeout_max = 50;

    float vyska = 0;
    GameObject cfx;




    bool mission_each5000rewards = true;
    bool mission_each5THlevel = true;
    bool mission_FOOD = true;
    bool mission_every25items = true;
    bool mission_oblakyevery1421clicks = true;
    bool mission_jedloevey367 = true;
    bool mission_microevents687 = true;
    bool mission_rainy = true;
    bool mission_diamondTime = true;
    bool mission_adventure = true;
    bool mission_zlate_spoje = true;
    bool mission_iceds = true;
    bool mission_crystals = true;
    bool mission_rainbows = true;
    bool mission_triplekick = true;


    public string WINDOW_BG = string.Empty;

    public int test_int = 1;

    bool play_zvuk = false;

    double special_xyz = 0;

    double cena_itemu = 0;





    List<string> pom_stringlist;
    List<string> pom_stringlist2;
    string pom_string;
    string pom_string2;
    char pom_char;

    /// <summary>
    /// Weighted mix of four parts yellow, three parts red and one part green, divided by 7. The red
    /// channel works out to exactly 1.
    /// </summary>
    Color c_gold = (Color.yellow * 4f + Color.red * 3f + Color.green * 1f) / 7f;

    Vector3 pom_pos = ALL.newVector3(100, 100, 100);

    public static int AI_minimal_time_between_attacks = 10;
    public List<string> AI_players;
    public int attack_phase;


    public static bool ignore_UpAndFade_pocet = false;
    public static bool last_opened_shoplist_is_right = true;





    /// <summary>
    /// mission_id indexes BM_MANAGER.current_missions_list, whose entries are comma-separated;
    /// field 1 is a string of element letters. Repeating a letter gives it a larger share of the
    /// 0–100 range. result is the rolled value and sanca the chance shown as needed for success.
    /// </summary>
    public void mission_rewarding(int mission_id, int result, int sanca)
    {
        print("mission_rewarding = " + mission_id + "  "+ result + "   " + sanca);
        obj = Instantiate(FX_mission_rewarding_prefab);
        // The popup is parented under mission_window, so its local position is relative to that
        // window.
        obj.transform.parent = GameObject.Find("mission_window").transform;
        obj.transform.localPosition = newVector3(0.08121014f, -0.621237f, 0.9230537f);

       

        int ox = 0;
        string what_to_win = BM_MANAGER.current_missions_list[mission_id].Split(',')[1];
        string procenta = what_to_win;

        print("Button.last_selected_mission " + Button.last_selected_mission.name);
        print(Button.last_selected_mission.transform.Find("item").GetComponent<SpriteRenderer>().sprite.name);

        // The reward icon copies the sprite of the mission button the player last pressed. Upgrade
        // icons are then drawn at double the 0.88 scale.
        obj.transform.Find("text_mission_reward_icon2").GetComponent<SpriteRenderer>().sprite = Button.last_selected_mission.transform.Find("item").GetComponent<SpriteRenderer>().sprite; 
        if (obj.transform.Find("text_mission_reward_icon2").GetComponent<SpriteRenderer>().sprite.name.Contains("Upgrade"))
        {
            obj.transform.Find("text_mission_reward_icon2").transform.localScale = Vector3.one * 0.88f * 2f;
        }
        else
        {
            obj.transform.Find("text_mission_reward_icon2").transform.localScale = Vector3.one * 0.88f;
        }

        // Clears the texts of all five element slots, elementy_0 to elementy_4. Slots that the
        // deduplicated letters do not reach therefore show nothing.
        for (int i = 0; i < 5; i++)
        {
            obj.transform.Find("elementy_" + i).transform.Find("txt").GetComponent<TextMesh>().text = "";
        }
        // procenta keeps the full weighted string, and what_to_win becomes the list of distinct
        // letters used for the slots.
        what_to_win = ALL.remove_duplicate_chars_in_string(what_to_win);

        // 1000 acts as "no failing element", which marks every slot as ok.
        int smaller_than = 1000;
        // Finds the first position x whose threshold x*100/len is at least result, then converts
        // the letter there to its slot index. Example: procenta "NNDF" gives steps of 25; result
        // 30 fails at 0 and 25 and stops at 50 (x=2, letter D), which is slot 1 of "NDF", so only
        // slot 0 is ok. result 0 stops at x=0 and marks every slot nok. A result above the last
        // threshold (over 75 here) leaves 1000.
        for (int x = 0; x < procenta.Length; x++)
        {
            if (result <= x * (100f / procenta.Length))
            {
                char c = procenta[x];
                for (int i = 0; i < what_to_win.Length; i++)
                {
                    if (c == what_to_win[i])
                    {
                        smaller_than = i;
                        print(c + " " + smaller_than);
                        break;
                    }
                }
                break;
            }
        }

        for (int i = 0; i < what_to_win.Length; i++)
        {
            // ox grows by 15 per slot, staggering each mark's start delay by 15 steps. The final
            // value also lengthens the counter and popup timings below.
            ox += 15;
            obj.transform.Find("elementy_" + i).GetComponent<SpriteRenderer>().sprite = shop_item_elements_list[premen_element_na_index(what_to_win[i])];
            obj.transform.Find("elementy_" + i).GetComponent<SpriteRenderer>().enabled = true;
            obj.transform.Find("elementy_" + i).transform.Find("ok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().enabled = false;
            obj.transform.Find("elementy_" + i).transform.Find("nok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().enabled = false;

            // Shows how many times the letter occurs in the weighted string. For "NNDF", splitting
            // on N gives three pieces, so N shows 2.
            obj.transform.Find("elementy_" + i).transform.Find("txt").GetComponent<TextMesh>().text = "" + (procenta.Split(what_to_win[i]).Length - 1);
            obj.transform.Find("elementy_" + i).transform.Find("txt").GetComponent<TextMesh>().color = ALL.element_text_colors[premen_element_na_index(what_to_win[i])];

            // Slots before the letter picked by the roll get the ok mark; that slot and every
            // later one get nok.
            if (i < smaller_than)
            {
                obj.transform.Find("elementy_" + i).transform.Find("ok").GetComponent<SpriteRenderer>().enabled = true;
                obj.transform.Find("elementy_" + i).transform.Find("ok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().enabled = true;
                obj.transform.Find("elementy_" + i).transform.Find("ok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().no_state_time_start_delay += ox;
            }
            else
            {
                obj.transform.Find("elementy_" + i).transform.Find("nok").GetComponent<SpriteRenderer>().enabled = true;
                obj.transform.Find("elementy_" + i).transform.Find("nok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().enabled = true;
                obj.transform.Find("elementy_" + i).transform.Find("nok").GetComponent<scale_prilet_zapulzovanie_a_odlet>().no_state_time_start_delay += ox;
            }
        }

        // The counter animates up to the roll, clamped to zero or more, over 90 + ox steps.
        obj.transform.Find("text_pravdepodobnost").GetComponent<text_count_to>().max_number = Mathf.Max(0, result);

        obj.transform.Find("text_pravdepodobnost").GetComponent<text_count_to>().sanca_potrebna_na_uspech = sanca;
        obj.transform.Find("text_pravdepodobnost").GetComponent<text_count_to>().total_time = 70 + ox + 20;


        obj.GetComponent<scale_prilet_zapulzovanie_a_odlet>().time += ox;

        // Only a roll of exactly 100 grants the reward. With three letters (ox 45), the win
        // animation runs at 4.125 s and the shop reopens at 6.875 s. Any other roll reopens the
        // shop at 4.125 s.
        if (result == 100)
        { 
            _mission_id = mission_id;

            Invoke("delayed_vyhra_win_anim", (120f + ox) / 40f);

            Invoke("delayed_open_left_shop", (230f + ox) / 40f);
        }
        else
        {
            Invoke("delayed_open_left_shop", (120f + ox) / 40f);
        }


    }


    /// <summary>
    /// Spawns the reward effect at the popup icon, then applies field 3 of the stored mission
    /// entry. The Contains checks run in order, and the first match wins.
    /// </summary>
    public void delayed_vyhra_win_anim()
    {
        Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, GameObject.Find("text_mission_reward_icon2").transform.position + ALL.newVector3(0, 0, 10), transform.rotation);


        string likeWHAT = BM_MANAGER.current_missions_list[_mission_id].Split(',')[3];


        if (likeWHAT.Contains("money"))
        {
            // Splitting on 'y' takes the number after "money"; for example, "money500" gives 500.
            // Each of the ten coins carries the integer tenth, 50, so any remainder under 10 is
            // dropped.
            int money_INCREASE = int.Parse(likeWHAT.Split('y')[1]);
            for (int i = 0; i < 10; i++)
            {
                // obj is reassigned to each new coin, so each coin is created at the previous
                // one's x and y with z forced to -80. The first coin uses whatever obj held,
                // normally the popup.
                obj = Instantiate(coin_fx_prefab, ALL.newVector3(obj.transform.position.x, obj.transform.position.y, -80), new Quaternion());
                obj.GetComponent<TWEENER>().money_increase = money_INCREASE / 10;
            }
        }else
        if (likeWHAT.Contains("diamonds"))
        {
            // Splitting on 's' yields the number as the second piece; for example, "diamonds20"
            // gives "diamond" and "20".
            ALL.spawn_collect_diamonds(int.Parse(likeWHAT.Split('s')[1]),GameObject.Find("text_mission_reward_icon2").transform.position,0.75f);
        }else
        if (likeWHAT.Contains("upgrade_common"))
        {
            // The second argument selects the upgrade tier: 1 for common, 2 for medium and 3 for
            // high. The stored-upgrades panel is then refreshed and raised. delayed_open_left_shop
            // lowers it again with state 0.
            ALL.spawn_collect_upgrade(1, 1, GameObject.Find("text_mission_reward_icon2").transform.position,0.6f);
           
            ALL.WORLD_MANAGER_LINK.visual_update_STORED_UPGRADES_INFO();
            GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state = 1;
        }else
        if (likeWHAT.Contains("upgrade_medium"))
        {
            ALL.spawn_collect_upgrade(1, 2, GameObject.Find("text_mission_reward_icon2").transform.position, 0.6f);
           
            ALL.WORLD_MANAGER_LINK.visual_update_STORED_UPGRADES_INFO();
            GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state = 1;
        }else
        if (likeWHAT.Contains("upgrade_high"))
        {
            ALL.spawn_collect_upgrade(1, 3, GameObject.Find("text_mission_reward_icon2").transform.position, 0.6f);
           
            ALL.WORLD_MANAGER_LINK.visual_update_STORED_UPGRADES_INFO();
            GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state = 1;
        }else
        if (likeWHAT.Contains("spins"))
        {
            // "spins" contains two s letters, so the number is the third piece; for example,
            // "spins3" gives "", "pin" and "3".
            ALL.spawn_collect_spins(int.Parse(likeWHAT.Split('s')[2]), GameObject.Find("text_mission_reward_icon2").transform.position,0.6f); 
            GameObject.Find("OWNED_SPINS").GetComponent<goTo2>().state = 1;
        }else
        if (likeWHAT.Contains("maxspin"))
        {
            // Splitting on 'n' separates "maxspi" from the number, as in "maxspin2" giving 2.
            ALL.spins_max_increase(int.Parse(likeWHAT.Split('n')[1]), GameObject.Find("text_mission_reward_icon2").transform.position, 0.6f);
            GameObject.Find("OWNED_SPINS").GetComponent<goTo2>().state = 1;
        }else
        if (likeWHAT.Contains("attack"))
        {
            // Recorded so set_background_automatically_by_situation switches to the attack
            // backdrop once attack_phase is above zero. The pending shop reopening is cancelled so
            // it does not cover the attack flow started half a second later.
            last_selected_vyhra = "attack";
            Camera.main.GetComponent<goTo2>().state = 0;

            Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
            Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();

            Invoke("PLAYER_HAS_ATTACK", 0.5f);


            CancelInvoke("delayed_open_left_shop");
        }else
        if (likeWHAT.Contains("steal"))
        {
            last_selected_vyhra = "steal";
            Camera.main.GetComponent<goTo2>().state = 0;

            Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
            Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();

            Invoke("PLAYER_HAS_ATTACK", 0.5f);

            CancelInvoke("delayed_open_left_shop");
        }else
        if (likeWHAT.Contains("defense"))
        {
            // Defense also cancels the shop reopening. It then shows the shield buttons around the
            // planet, auto-places the shields, hides most of the GUI and runs delayed_defense_show
            // after 0.8 s.
            CancelInvoke("delayed_open_left_shop");

            zapni_tlacitka_okolo_planety("shields");
            
            last_selected_vyhra = "defense";

            

            ALL.WORLD_auto_sizer_LINK.set_shields_automaticaly();

            GameObject.Find("button_options").GetComponent<Button>().animhide_most_GUI();

            GameObject.Find("button_shield_automaticaly").GetComponent<goTo2>().state = 1;

            Invoke("delayed_defense_show", 0.8f);
        }

        
        


    }


    /// <summary>
    /// Runs after the popup for every result. It reloads the mission list, opens the left shop and
    /// lowers the upgrade and spin panels that a win may have raised.
    /// </summary>
    public void delayed_open_left_shop()
    {
        Camera.main.GetComponent<BM_MANAGER>().reload_current_missions_list();

        FindObjectOfType<Button>().delayed_open_shop_left();


        GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state = 0;
        GameObject.Find("OWNED_SPINS").GetComponent<goTo2>().state = 0;

    }


    void Awake()
    {
        // The lightning effect starts with emission off.
        FX_lightning_obj_ref.GetComponent<ParticleSystem>().enableEmission = false;
        print("  Application.internetReachability  " + Application.internetReachability.ToString());

        // GetString returns an empty string for a missing key, so the network path runs unless the
        // player explicitly stored "OFF". Offline mode skips the check and ends the intro at once.
        if (PlayerPrefs.GetString("VYPNI_INTERNET") != "OFF")
        {
            if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            {
                GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = disconnected_list[0];

                // On a LAN or carrier connection, the connected sprite is shown and the reconnect
                // timer and counter are reset.
                PlayerPrefs.SetInt("reconnecting_timer", 10);
                PlayerPrefs.SetInt("reconnecting_counter", 0);
                GameObject.Find("button_enter_the_game").transform.localPosition = newVector3(0.28f, -15.5f, 0.02f);
                // A saved player name means a returning player. The enter button is moved
                // off-screen to x=1000, the welcome is marked done with 10, and the intro is
                // ended.
                if (PlayerPrefs.GetString("PLAYER_NAME") != string.Empty)
                {
                    GameObject.Find("button_enter_the_game").transform.position = newVector3(1000, 0, 0);
                    PlayerPrefs.SetInt("first welcome", 10);
                    ALL.GAMEENGINE_LINK.end_welcome_intro();
                }

                // Once the welcome flag is 10, from this run or an earlier one, the intro object
                // is destroyed.
                if (PlayerPrefs.GetInt("first welcome") == 10)
                {
                    Destroy(GameObject.Find("BIG_BANG_INTRO"));
                }
            }
            else
            {
                // With no reachability, the enter button is hidden, the disconnected sprite is
                // shown and the reconnect timer is set to 1.
                PlayerPrefs.SetInt("reconnecting_timer", 1);
                print("HHHHHHHHHHH");
                GameObject.Find("button_enter_the_game").transform.position = newVector3(1000, 0, 0);
                GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.disconnected_list[1];
            }
        }
        else
        {
            ALL.GAMEENGINE_LINK.end_welcome_intro();
        }
    }





    // Use this for initialization
    void Start()
    {



        // The seven world-choose buttons start at zero scale. Their halos, pulse and collider are
        // disabled further down, so they can be neither seen nor clicked.
        for (int i = 1; i <= 7; i++)
        {
            GameObject.Find("button_world_choose_" + i).transform.localScale = Vector3.zero;
        }

        // Builds four pooled mission items and four bazaar items with their scripts disabled.
        // localPosition is set while the object has no parent, so it equals the world position.
        // Assigning parent afterwards keeps that world position at x=1000, off-screen.
        for (int i = 0; i < 4; i++)
        {
            pooling_objekty_misii.Add(Instantiate(shop_item).gameObject);
            pooling_objekty_misii[pooling_objekty_misii.Count - 1].GetComponent<AdventureItemScript>().enabled = false;

            pooling_objekty_misii[pooling_objekty_misii.Count - 1].transform.localPosition = newVector3(1000, 0, 0);
            pooling_objekty_misii[pooling_objekty_misii.Count - 1].transform.parent = GameObject.Find("ALL_SHOP").transform;




            pooling_objekty_bazzaru.Add(Instantiate(bazzar_item).gameObject);
            pooling_objekty_bazzaru[pooling_objekty_bazzaru.Count - 1].GetComponent<BazzarItem_TimeCheck>().enabled = false;

            pooling_objekty_bazzaru[pooling_objekty_bazzaru.Count - 1].transform.localPosition = newVector3(1000, 0, 0);
            pooling_objekty_bazzaru[pooling_objekty_bazzaru.Count - 1].transform.parent = GameObject.Find("ALL_SHOP").transform;
        }


        // Turns each of the 6×3 shields around WORLD. Atan2 gives the angle from the shield toward
        // the world centre, and adding 90° points the shield's local up axis away from the centre.
        for (int i = 1; i <= 6; i++)
        {
            for (int j = 1; j <= 3; j++)
            {
                GameObject.Find("shield_" + i + "_" + j).transform.eulerAngles = ALL.newVector3(0, 0, Mathf.Atan2(GameObject.Find("WORLD").transform.position.y - GameObject.Find("shield_" + i + "_" + j).transform.position.y, GameObject.Find("WORLD").transform.position.x - GameObject.Find("shield_" + i + "_" + j).transform.position.x) * 180 / Mathf.PI + 90);
            }
        }

        for (int i = 1; i <= 7; i++)
        {
            GameObject.Find("button_world_choose_" + i).transform.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("button_world_choose_" + i).transform.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
            GameObject.Find("button_world_choose_" + i).GetComponent<Pulzovanie3>().enabled = false;
            GameObject.Find("button_world_choose_" + i).GetComponent<SphereCollider>().enabled = false; 
           
        }
        Button.setAllButtonsInMainHangarActive("WINDOW_START_AGAIN",false);


        Disable_ALL_FX();

        BM_MANAGER.create_all_shop_items();


        POMER_STRAN_ZARIADENI_KOEFICIENT = Screen.width / 500f * 0.55f;

        // Scores are read from PlayerPrefs only after new_game_setup has run. GetInt gives 0 for
        // keys that are absent.
        SAVE_MANAGER.new_game_setup();

        SCORE = PlayerPrefs.GetInt("SCORE");
        SCORE_DIAMONDS = PlayerPrefs.GetInt("SCORE_DIAMONDS");

        
        // The shop is first placed at world z=-184.7, then offset in local space, then tilted 45°
        // about x.
        obj = GameObject.Find("shop_all");
        obj.transform.position =  newVector3(0, 0, -184.7f); 
        obj.transform.localPosition +=  newVector3(0, 2.65f, 14.7f);
        obj.transform.Rotate (newVector3 (45, 0, 0)); 




        Button.setAllButtonsInMainHangarActive("WINDOW_WATCH_ADV_voluntarily",false);

        Button.close_options();

        set_background_automatically_by_situation();
        GameObject.Find("shop_items").GetComponent<Posuvnik>().resetniPoziciuNadol();


        // Platform sign-in is retried only when an earlier sign-in was recorded with a 1. The
        // callback ignores the result.
        if (PlayerPrefs.GetInt("predchadzajuce_GP_prihlasenie_prebehlo") == 1)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                }
            });
        }

        set_ads_and_analytics();
        Button.setup_sounds_by_PP();
        Button.setup_vibration_by_PP();

        VYTVOR_POLOVICNY_KLUD_NACHVYLKU();
        refresh_spins_info();

    }


    /// <summary>
    /// Prepares an interstitial ad and logs one start event whose category is the product name
    /// joined to the version.
    /// </summary>
    public void set_ads_and_analytics()
    {
        SLOTS.Priprav_inter_reklamu();
        GameObject.Find("GAv4").GetComponent<GoogleAnalyticsV4>().LogEvent(Application.productName + Application.version, "start aplikacie", "start", 1);
    }


    public void set_background_automatically_by_situation()
    {
        // Indices 0–2 are reserved, and worlds cycle through the remaining sprites; with 8
        // sprites, world 7 gives 3 + 7 % 5 = 5. This needs at least four sprites, since the
        // integer modulo divides by Length − 3. Later checks override earlier ones, so attack or
        // steal beats the solar system, which beats a non-player warp.
        bg_cislo = 3 + WORLD_MANAGER.CURRENT_WORLD % (PROSTREDIA_sprites.Length - 3);
        if (!WARP_MANAGER.current_warp_is_player_planet) bg_cislo = 2;
        if (ALL.WORLD_auto_sizer_LINK.solar_system) bg_cislo = 1;
        if (attack_phase > 0 && (last_selected_vyhra == "attack" || last_selected_vyhra == "steal")) bg_cislo = 0;

        // The sprite, tint and transition effect are applied only when the index changes, so
        // repeated calls do not respawn the effect.
        if (bg_cislo != bg_cislo_old)
        {
            bg_cislo_old = bg_cislo;
            GameObject.Find("BACKGROUND").GetComponent<SpriteRenderer>().sprite = PROSTREDIA_sprites[bg_cislo];
            GameObject.Find("BACKGROUND").GetComponent<SpriteRenderer>().color = BACKGROUNDG_COLOR_OVERRIDE_ENABLED ? BACKGROUNDG_COLOR_OVERRIDE : Color.white;
            Instantiate(FX_BACKGROUND_CHANGE, GameObject.Find("BACKGROUND").transform.position, Quaternion.identity);
        }
    }

}
