/*
 * Handles clicks for a clickable scene object. Each frame, Update passes a series of gates, then
 * casts a ray from the camera through the recorded click position. If the first collider the ray
 * hits belongs to this object, it runs the action named by akciaPoKliknuti through one large
 * switch. The gates are static fields shared by every instance: a master enable switch, a tutorial
 * filter that only lets one action through, and a cooldown counter that must be zero. A press on a
 * toggle-style button sets that cooldown, requests a click sound and vibration, and logs an
 * analytics event before the switch runs. Most actions read or write PlayerPrefs keys, show or
 * hide screens through setAllButtonsInMainHangarActive, and call static managers such as SLOTS,
 * GameEngine, BM_MANAGER and WORLD_MANAGER.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Button : MonoBehaviour {

    /// <summary>
    /// Master switch read first in every Update of every instance. When it is false, only buttons
    /// whose parent's name contains "TUTORIAL_" still react.
    /// </summary>
    public static bool ENABLE_ALL_BUTTONS = true;
    /// <summary>
    /// When non-empty, only buttons whose akciaPoKliknuti contains this text as a substring react.
    /// For example, "open_world" would let every "open_world_N" button through. It is cleared when
    /// such a button completes a toggle-style press.
    /// </summary>
    public static string NEXT_BUTTON_TO_BE_PRESSED = string.Empty;
    /// <summary>
    /// Cooldown shared by all instances. While it is non-zero, every button ignores clicks. A
    /// normal press sets it to min_time_to_press_any_button_again_max, and the rating cases set it
    /// to 100 or 50. Update only checks it and never counts it down.
    /// </summary>
    public static int min_time_to_press_any_button_again = 0;
    /// <summary>
    /// Value copied into the shared cooldown after each toggle-style press.
    /// </summary>
    public static int min_time_to_press_any_button_again_max = 10;
    /// <summary>
    /// Reset to 0 on each toggle-style press; Update never increments it.
    /// </summary>
    public static int cas_uplynuty_od_kliknutia_na_nejake_tlacitko = 0;

    /// <summary>
    /// Action key compared exactly and case-sensitively by the switch, but by substring against
    /// NEXT_BUTTON_TO_BE_PRESSED. Several cases parse words out of it. "world choose 3" gives 3
    /// from the third word, "craft 4" gives 4 from the second word, and "options music" builds the
    /// key "OPTIONS_music".
    /// </summary>
    public string akciaPoKliknuti = string.Empty;
    /// <summary>
    /// When true, this instance skips click handling entirely, while the shared gates above it are
    /// still evaluated.
    /// </summary>
    public bool tlacitkoVypnute;
    /// <summary>
    /// Makes triggered last a single frame: it is cleared at the start of the next eligible frame
    /// after a press.
    /// </summary>
    public bool isBall;
    /// <summary>
    /// When false, a hit only sets stlacene_doplna. The cooldown, sound, vibration, analytics and
    /// the action switch are all skipped.
    /// </summary>
    public bool onOffClick = true;
    /// <summary>
    /// When true, a hit starts the Pulzovanie pulse before anything else, even when onOffClick is
    /// false.
    /// </summary>
    public bool press_animation;
    /// <summary>
    /// Chooses the click source. When false, a recorded click is enough. When true, a fast
    /// press-and-release must have been recorded.
    /// </summary>
    public bool require_press_and_fast_release;
    /// <summary>
    /// Set to true by a hit on a non-toggle button; nothing in Update clears it.
    /// </summary>
    public bool stlacene_doplna;
    /// <summary>
    /// Camera used for ScreenPointToRay. When left unassigned, Start fills it with Camera.main, so
    /// a camera tagged MainCamera must exist.
    /// </summary>
    public Camera cam;

    /// <summary>
    /// Flips on each toggle-style press. For ball buttons it is also cleared every frame (see
    /// isBall).
    /// </summary>
    bool triggered;
    /// <summary>
    /// Kept as fields and overwritten each frame. A missed Raycast leaves hit with a null collider,
    /// which the hit check at the comparison below relies on.
    /// </summary>
    Ray ray;
    RaycastHit hit;

    /// <summary>
    /// Runs once before the first Update. The inspector value for cam takes priority over the main
    /// camera.
    /// </summary>
    void Start() {
        if (cam == null) {
            cam = Camera.main;
        }
    }

    /// <summary>
    /// Public so other code can set or clear triggered directly.
    /// </summary>
    public void setTriggered(bool t) {
        triggered = t;
    }

    /// <summary>
    /// Needs a Pulzovanie component on the same object, because the pulse is started on it with no
    /// null check.
    /// </summary>
    public void press_animation_go() {
        GetComponent<Pulzovanie>().start_pulz_todo();
    }

    // pays a speed-up with diamonds; short of them, the purchase shop opens instead
    static bool zaplat_diamanty(int cena) {
        // The purchase succeeds when the balance is at least the price. Example: 30 diamonds and
        // cena 25 leaves 5 and returns true, and an equal amount leaves 0. With cena 40 nothing is
        // deducted and false is returned. Any open shop is closed first, then the purchase shop is
        // opened.
        if (GameEngine.SCORE_DIAMONDS < cena) {
            if (Shop_HideShow.open) {
                TOTAL_CLOSE_SHOPS();
            }
            TOTAL_OPEN_PURCHACE_SHOP();
            return false;
        }
        GameEngine.SCORE_DIAMONDS -= cena;
        return true;
    }

    /// <summary>
    /// Gates are checked in this order: enable/tutorial parent, cooldown, tutorial action filter,
    /// disabled flag, click source, then raycast hit. Failing any gate ends the frame's handling
    /// for this instance.
    /// </summary>
    void Update() {
        // The parent null check keeps root-level buttons from failing on transform.parent.name
        // when the master switch is off.
        if (Button.ENABLE_ALL_BUTTONS || (transform.parent != null && transform.parent.name.Contains("TUTORIAL_"))) {
            if (min_time_to_press_any_button_again == 0) {
                // An empty filter admits every action. Otherwise the filter text must appear
                // inside this button's action key.
                if (Button.NEXT_BUTTON_TO_BE_PRESSED == string.Empty || akciaPoKliknuti.Contains(NEXT_BUTTON_TO_BE_PRESSED)) {

                    if (tlacitkoVypnute == false) {
                        // The clear happens before the hit test. A press in this same frame
                        // therefore sets triggered from false to true, and the next eligible frame
                        // clears it again.
                        if (isBall && triggered) {
                            setTriggered(false);
                        }

                        // Because && binds tighter than ||, this reads as (recorded click and fast
                        // release not required) or (fast release required and a non-zero
                        // fast-click vector recorded). Vector2.zero means no fast press was
                        // recorded.
                        if (SystemZaznamenaniKliknutia.isCurrentClickClicked() && require_press_and_fast_release == false || require_press_and_fast_release && SystemZaznamenaniaKliknutia2.click_down_and_up_fast != Vector2.zero) {
                            // The ray position comes from the ordinary recorded click in both
                            // modes, including the fast-release mode.
                            ray = cam.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii());


                            // Uses the default layer mask with a reach of 1,000,000 units. Only
                            // the first collider along the ray is reported, so any collider in
                            // front of this object blocks the click.
                            Physics.Raycast(ray, out hit, 1000000);
                            // The comparison is with this exact GameObject. A collider on a child
                            // object does not count as a press of this button.
                            if (hit.collider != null && hit.collider.gameObject == this.gameObject) {


                                // The pulse runs for both toggle and non-toggle buttons, ahead of
                                // the onOffClick branch.
                                if (press_animation) {
                                    press_animation_go();
                                }

                                if (onOffClick == false) {
                                    stlacene_doplna = true;
                                } else {

                                    // For ball buttons this produces true for one frame, since
                                    // triggered was cleared just above.
                                    setTriggered(!triggered);



                                    // From here on every Button instance is blocked until the
                                    // cooldown is brought back to 0.
                                    min_time_to_press_any_button_again = min_time_to_press_any_button_again_max;
                                    cas_uplynuty_od_kliknutia_na_nejake_tlacitko = 0;

                                    // The click sound is only requested when no slot spin is
                                    // running; vibration is requested in either case.
                                    if (SLOTS.spinning_in_progress == false) {
                                        Camera.main.GetComponent<SOUND_MANAGER>().zvuk_klik = true;
                                    }
					                SLOTS.tick_vibration = true;
					                GameEngine.tick_vibration = true;
					                // Logs one event per press, with productName plus version as
					                // the category and "BUTTON_KLIK " plus the action key as
					                // action and label. Main camera must carry a SLOTS component.
					                Camera.main.GetComponent<SLOTS>()._GOOGLE_ANALYTICS.LogEvent(Application.productName + Application.version, "BUTTON_KLIK " + akciaPoKliknuti, "BUTTON_KLIK " + akciaPoKliknuti, 1);

                                    // Completes a tutorial step: once the expected button is
                                    // pressed, all buttons are admitted again. With an empty
                                    // filter, Contains("") is true and the field simply stays
                                    // empty.
                                    if (akciaPoKliknuti.Contains(NEXT_BUTTON_TO_BE_PRESSED)) {
                                        NEXT_BUTTON_TO_BE_PRESSED = string.Empty;
                                    }

                                    // Unknown action keys fall through with no case matched. The
                                    // common effects above (cooldown, sound, vibration, analytics)
                                    // have still run by then.
                                    switch(akciaPoKliknuti) {

                                        // The five open_world cases share one pattern. While no
                                        // spin is running, each hides the title screen, shows the
                                        // game screen, hides the free-spins button and stores a
                                        // zero-based world index: "open_world_N" stores N-1.
                                        // During a spin nothing changes, but the cooldown was
                                        // already set.
                                        case "open_world_1":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

                                            // "world" is read back by the paytable case to choose
                                            // which block of ten symbol sprites to show.
                                            PlayerPrefs.SetInt("world", 0);
                                        }
                                        break;

                                        case "open_world_2":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

                                            PlayerPrefs.SetInt("world", 1);
                                        }
                                        break;

                                        case "open_world_3":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

                                            PlayerPrefs.SetInt("world", 2);
                                        }
                                        break;

                                        case "open_world_4":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

                                            PlayerPrefs.SetInt("world", 3);
                                        }
                                        break;

                                        case "open_world_5":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

                                            PlayerPrefs.SetInt("world", 4);
                                        }
                                        break;

									// No spin check is made here; total_start_spin is called on
									// every press.
									case "start spin":
										total_start_spin ();
										break;


                                    // Bet cycles through 1 to 10. Example: stored bet 3 becomes 4,
                                    // and stored 10 wraps to 1. An unset key reads 0 and becomes
                                    // 1.
                                    case "bet":
                                        if (SLOTS.spinning_in_progress == false) {
                                            if (PlayerPrefs.GetInt("bet") < 10) {
                                                SLOTS.set_bet(PlayerPrefs.GetInt("bet") + 1);
                                            } else {
                                                SLOTS.set_bet(1);
                                            }
                                        }
                                        break;

                                    case "max bet":
                                        if (SLOTS.spinning_in_progress == false) {
                                            SLOTS.set_bet(10);
                                        }
                                        break;

                                    // Lines cycle 1 to 20 the same way, with 20 wrapping to 1.
                                    // refresh_bet runs after either branch so the shown bet
                                    // follows the new line count.
                                    case "lines":
                                        if (SLOTS.spinning_in_progress == false) {
                                            if (PlayerPrefs.GetInt("lines") < 20) {
                                                Camera.main.GetComponent<SLOTS>().set_lines(PlayerPrefs.GetInt("lines") + 1);
                                            } else {
                                                Camera.main.GetComponent<SLOTS>().set_lines(1);
                                            }
                                            SLOTS.refresh_bet();
                                        }
                                        break;

                                    // Jumps straight to 20 lines, then refreshes the bet as the
                                    // cycling case does.
                                    case "max lines":
                                        if (SLOTS.spinning_in_progress == false) {
                                            Camera.main.GetComponent<SLOTS>().set_lines(20);
                                            SLOTS.refresh_bet();
                                        }
                                        break;

                                    // The options screen is shown by moving it to x = 0 and hidden
                                    // by moving it to x = -10, keeping its y and z. Visibility
                                    // depends on position, not on active state.
                                    case "open options":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            GameObject.Find("options_screen").transform.position = new Vector3(0, GameObject.Find("options_screen").transform.position.y, GameObject.Find("options_screen").transform.position.z);
                                            refresh_options_visual();
                                        }
                                        break;
                                    case "close options":
                                        // Closing is allowed even during a spin. It also restores
                                        // the game screen and re-hides the free-spins button.
                                        GameObject.Find("options_screen").transform.position = new Vector3(-10, GameObject.Find("options_screen").transform.position.y, GameObject.Find("options_screen").transform.position.z);
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        break;

                                    // Returns to the title screen only when no spin is running.
                                    case "return to menu":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), true);
                                        }
                                        break;

                                    // Fills paytable slots symboly_1 to symboly_10 from
                                    // item_sprites at offset world*10. Example: world 2 uses
                                    // indices 20 to 29. item_sprites must therefore hold ten
                                    // sprites per world, which is 50 for world indices 0 to 4.
                                    case "paytable":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("paytable_screen"), true);
                                            int i;
                                            for (i = 1; i <= 10; i++) {
                                                GameObject.Find("symboly_" + i).GetComponent<SpriteRenderer>().sprite = Camera.main.GetComponent<SLOTS>().item_sprites[i - 1 + (PlayerPrefs.GetInt("world")*10)];
                                            }
                                        }
                                        break;

                                    // Closing is allowed during a spin. It restores the game
                                    // screen, re-hides the free-spins button and hides the
                                    // paytable.
                                    case "close paytable":
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        setAllButtonsInMainHangarActive(GameObject.Find("paytable_screen"), false);
                                        break;

                                    // Sets exit_countdown to 1 on both the SLOTS and GameEngine
                                    // components of the main camera.
                                    case "exit confirm no":
                                        Camera.main.GetComponent<SLOTS>().exit_countdown = 1;
                                        Camera.main.GetComponent<GameEngine>().exit_countdown = 1;
                                        break;

                                    // Application.Quit has no effect inside the editor.
                                    case "exit confirm yes":
                                        Application.Quit();
                                        break;


                                    // The music, sounds and vibration cases toggle their key: 0
                                    // becomes 1 and any other value becomes 0. refresh_options
                                    // then updates the display.
                                    case "music":
                                        if (PlayerPrefs.GetInt("music") == 0) {
                                            PlayerPrefs.SetInt("music", 1);
                                        } else {
                                            PlayerPrefs.SetInt("music", 0);
                                        }
                                        refresh_options();
                                        break;
                                    case "sounds":
                                        if (PlayerPrefs.GetInt("sounds") == 0) {
                                            PlayerPrefs.SetInt("sounds", 1);
                                        } else {
                                            PlayerPrefs.SetInt("sounds", 0);
                                        }
                                        refresh_options();
                                        break;
                                    case "vibration":
                                        if (PlayerPrefs.GetInt("vibration") == 0) {
                                            PlayerPrefs.SetInt("vibration", 1);
                                        } else {
                                            PlayerPrefs.SetInt("vibration", 0);
                                        }
                                        refresh_options();
                                        break;

                                    // One-time free grant. The used flag is stored before the 1000
                                    // money is added. A "+1000" text is spawned from
                                    // reward_boom_prefab 0.5 units toward the camera from this
                                    // button.
                                    case "purchace 1":
                                        if (PlayerPrefs.GetInt("free_purchace_used") == 0) {

                                            PlayerPrefs.SetInt("free_purchace_used", 1);

                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1000);
                                            SLOTS.refresh_money();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1000";
                                        }

                                        // Evaluated after the grant, so the first successful press
                                        // already greys out the button. (2*black + white)/3 is an
                                        // opaque grey with RGB one third each. The sound manager's
                                        // soundless flag is also set in this branch.
                                        if (PlayerPrefs.GetInt("free_purchace_used") != 0) {
                                            GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = (Color.black * 2 + Color.white) / 3;
                                            Camera.main.GetComponent<SOUND_MANAGER>().soundless = true;
                                        } else {
                                            GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = Color.white;
                                        }

                                        break;

                                    // Store product ids lag the button number by one: "purchace 2"
                                    // buys "purchace1", up to "purchace 6" buying "purchace5".
                                    case "purchace 2":
                                        PaymentsScript.Instance.BuyItem("purchace1");
                                        break;
                                    case "purchace 3":
                                        PaymentsScript.Instance.BuyItem("purchace2");
                                        break;
                                    case "purchace 4":
                                        PaymentsScript.Instance.BuyItem("purchace3");
                                        break;
                                    case "purchace 5":
                                        PaymentsScript.Instance.BuyItem("purchace4");
                                        break;
                                    case "purchace 6":
                                        PaymentsScript.Instance.BuyItem("purchace5");
                                        break;

                                    // Opening the shop fills the price texts of slots 2 to 6 from
                                    // the matching product ids. It also greys or whitens the free
                                    // slot by the same flag rule used by "purchace 1".
                                    case "open purchace":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("purchace_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            zisti_cenu_purchase_produktu("purchace1", GameObject.Find("purchace_2_text_cena").GetComponent<TextMesh>());
                                            zisti_cenu_purchase_produktu("purchace2", GameObject.Find("purchace_3_text_cena").GetComponent<TextMesh>());
                                            zisti_cenu_purchase_produktu("purchace3", GameObject.Find("purchace_4_text_cena").GetComponent<TextMesh>());
                                            zisti_cenu_purchase_produktu("purchace4", GameObject.Find("purchace_5_text_cena").GetComponent<TextMesh>());
                                            zisti_cenu_purchase_produktu("purchace5", GameObject.Find("purchace_6_text_cena").GetComponent<TextMesh>());

                                            if (PlayerPrefs.GetInt("free_purchace_used") != 0) {
                                            GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = (Color.black * 2 + Color.white) / 3;
                                            } else {
                                                GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = Color.white;
                                            }
                                        }
                                        break;

                                    // Closing restores the game screen and re-hides the free-spins
                                    // button, without a spin check.
                                    case "close purchace":
                                        setAllButtonsInMainHangarActive(GameObject.Find("purchace_screen"), false);
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        break;

                                    // Accepted only while the level_up object sits below y = 7.
                                    // Its goTo2 state goes to 0, the level rises by 1, 2000 money
                                    // is added with a "+2000" flying text, and the money display
                                    // is refreshed.
                                    case "levelup":
                                        if (GameObject.Find("level_up").transform.position.y < 7) {

                                            GameObject.Find("level_up").GetComponent<goTo2>().state = 0;

                                            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 2000);

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+2000";

                                            SLOTS.refresh_money();
                                        }
                                        break;

                                    case "free spins":                                        
                                        // The free spin is granted when the interstitial is shown,
                                        // not when it finishes. The next automatic ad time is set
                                        // to now plus 60 to 119 seconds, because the integer
                                        // Random.Range excludes its maximum. The next voluntary ad
                                        // is pushed back by TIME_BETWEEN_FREE_SPIN_ADS.
                                        if (Prime31.AdMob.isInterstitalReady()) {
											SLOTS.adtime = Time.time + Random.Range(60, 120);
											SLOTS.adtime_voluntary = Time.time + SLOTS.TIME_BETWEEN_FREE_SPIN_ADS;
                                            Prime31.AdMob.displayInterstital();
                                            PlayerPrefs.SetInt("free_spins", PlayerPrefs.GetInt("free_spins") + 1);
                                            SLOTS.refresh_free_spins();
                                        }
										// Runs whether or not an ad was ready. The free-spins
										// button is hidden in both cases.
										SLOTS.Priprav_inter_reklamu();
                                        setAllButtonsInMainHangarActive("button_free_spins", false);
                                        break;


                                    // The five star cases are accepted only while rate_game_window
                                    // is below y = 5.02. Each stores GAME_RATED as 1 to 5 and
                                    // lights stars 1 to N. Ratings 1 to 3 show bg_under4, set a
                                    // cooldown of 100 and close the window after 1.5 seconds.
                                    case "rate game star 1":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 1);

                                            GameObject.Find("bg_under4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            // Overrides the 10 set earlier in this press, so other
                                            // buttons stay blocked longer while the window closes.
                                            min_time_to_press_any_button_again = 100;
                                            disable_star_rate_buttons();

                                            // Invoke calls the method by its name on this
                                            // instance, so renaming delayed_rate_game_up breaks
                                            // this call without a compile error.
                                            Invoke("delayed_rate_game_up", 1.5f);
                                        }
                                        break;

                                    case "rate game star 2":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 2);

                                            GameObject.Find("bg_under4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star2").GetComponent<SpriteRenderer>().enabled = true;

                                            min_time_to_press_any_button_again = 100;
                                            disable_star_rate_buttons();
                                            Invoke("delayed_rate_game_up", 1.5f);
                                        }
                                        break;

                                    case "rate game star 3":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 3);

                                            GameObject.Find("bg_under4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star2").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star3").GetComponent<SpriteRenderer>().enabled = true;

                                            min_time_to_press_any_button_again = 100;
                                            disable_star_rate_buttons();
                                            Invoke("delayed_rate_game_up", 1.5f);
                                        }
                                        break;

                                    // Ratings 4 and 5 show bg_over4 and enable its BoxCollider,
                                    // which makes it hittable by this raycast. They use a cooldown
                                    // of 50 and do not schedule the window to close.
                                    case "rate game star 4":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 4);


                                            GameObject.Find("bg_over4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("bg_over4").GetComponent<BoxCollider>().enabled = true;
                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star2").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star3").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star4").GetComponent<SpriteRenderer>().enabled = true;

                                            min_time_to_press_any_button_again = 50;
                                            disable_star_rate_buttons();
                                        }
                                        break;

                                    case "rate game star 5":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 5);

                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star2").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star3").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star5").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("bg_over4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("bg_over4").GetComponent<BoxCollider>().enabled = true;

                                            min_time_to_press_any_button_again = 50;
                                            disable_star_rate_buttons();

                                        }
                                        break;

                                    // Opens the store page through Application.OpenURL. It
                                    // disables the bg_over4 collider so that object stops
                                    // receiving clicks, then closes the rating window after 1.5
                                    // seconds.
                                    case "open google play for rate game":
                                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.qualano.onehandslots");
                                        GameObject.Find("bg_over4").GetComponent<BoxCollider>().enabled = false;
                                        Invoke("delayed_rate_game_up", 1.5f);
                                        break;

                                    // countdown_next is only advanced when no rating has been
                                    // stored yet (GAME_RATED 0). The window close runs at once and
                                    // is also scheduled through Invoke with zero delay, which runs
                                    // on a later frame.
                                    case "not rate game now":
                                        if (GameObject.Find("rate_game_window").transform.position.y < 5.02f) {
                                            if (PlayerPrefs.GetInt("GAME_RATED") == 0)
                                                GameObject.Find("rate_game_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            delayed_rate_game_up();
                                            Invoke("delayed_rate_game_up", 0);
                                        }
                                        break;


                                    // The five daily bonus cases share one pattern. Each is
                                    // claimable once while its "daily bonus N" flag is 0. A claim
                                    // sets the flag, raises "current daily bonus" by 1, marks
                                    // db_N_done and advances the window's DateTime_CHECKER
                                    // countdown. The reward is 1000 plus 250 per step, so bonus 4
                                    // pays 1750.
                                    case "daily bonus 1":
                                        if (PlayerPrefs.GetInt("daily bonus 1") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 1", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            // Called directly, not through Invoke, despite its
                                            // name; it runs before the reward is added.
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_1_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1000);
                                            SLOTS.refresh_money();
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1000";
                                        }
                                        break;

                                    case "daily bonus 2":
                                        if (PlayerPrefs.GetInt("daily bonus 2") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 2", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_2_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1250);
                                            SLOTS.refresh_money();
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1250";
                                        }
                                        break;

                                    case "daily bonus 3":
                                        if (PlayerPrefs.GetInt("daily bonus 3") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 3", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_3_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1500);
                                            SLOTS.refresh_money();
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1500";
                                        }
                                        break;

                                    case "daily bonus 4":
                                        if (PlayerPrefs.GetInt("daily bonus 4") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 4", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_4_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1750);
                                            SLOTS.refresh_money();
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1750";
                                        }
                                        break;

                                    case "daily bonus 5":
                                        if (PlayerPrefs.GetInt("daily bonus 5") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 5", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_5_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 2000);
                                            SLOTS.refresh_money();
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+2000";
                                        }
                                        break;


                                    case "options music":
                                    case "options sounds":
                                    case "options vibration":
                                        // Builds the key from the second word: "options sounds"
                                        // gives "OPTIONS_sounds". 1 minus the stored value flips 0
                                        // and 1, and an unset key reads 0 so the first press
                                        // stores 1.
                                        string option_key = "OPTIONS_" + akciaPoKliknuti.Split(' ')[1];
                                        PlayerPrefs.SetInt(option_key, 1 - PlayerPrefs.GetInt(option_key));
                                        // Sounds and vibration are both reapplied whichever option
                                        // changed.
                                        setup_sounds_by_PP();
                                        setup_vibration_by_PP();
                                        // The child named B2 must exist under this button; its
                                        // sprite shows when the option is 1.
                                        transform.Find("B2").GetComponent<SpriteRenderer>().enabled = PlayerPrefs.GetInt(option_key) == 1;
                                        break;

                                    // The name is stored before the game phase is refreshed and
                                    // the welcome intro ends, so both calls see the new
                                    // PLAYER_NAME.
                                    case "enter the game":
                                        PlayerPrefs.SetString("PLAYER_NAME", player_name_zadavanie_check.player_name);
                                        ALL.BM_MANAGER_LINK.refreshni_fazu_hry();
                                        ALL.GAMEENGINE_LINK.end_welcome_intro();
                                        break;

                                    case "asteroid klik":
                                        // the tapped asteroid's fall component and magnet: it falls to the planet
                                        foreach (MonoBehaviour fall in gameObject.GetComponents<MonoBehaviour>()) {
                                            fall.enabled = true;
                                        }
                                        break;

                                    case "tutorial item close":
                                        tutorial_item_close();
                                        break;

                                    // The parent object's name holds a comma-separated item
                                    // record, which is stored in currently_buying_bazzar_item.
                                    // Setting world_chosen_pokladanie routes the next "world
                                    // choose" press to placement.
                                    case "buy_bazzar_item":
                                        currently_buying_bazzar_item = transform.parent.name;
                                        world_chosen_pokladanie = "poloz bazzar item";
                                        open_close_SHOP();
                                        GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state = 1;
                                        // Turns on the buttons around the planet, passing a mode
                                        // string followed by the item record after a comma.
                                        ALL.GAMEENGINE_LINK.zapni_tlacitka_okolo_planety("pokladanie bazzar itemu," + currently_buying_bazzar_item);
                                        break;

                                    case "world choose 1":
                                    case "world choose 2":
                                    case "world choose 3":
                                    case "world choose 4":
                                    case "world choose 5":
                                    case "world choose 6":
                                    case "world choose 7":
                                        // The slot number comes from the third word: "world choose
                                        // 5" gives 5. The branches below are tried in order and
                                        // the first match wins: placement mode, move mode, then
                                        // the last selected win type of defense, attack or steal.
                                        int world_choose_n = int.Parse(akciaPoKliknuti.Split(' ')[2]);
                                        if (world_chosen_pokladanie == "poloz bazzar item") {
                                            polozenie_itemu_index = world_choose_n;
                                            last_clicked_place = world_choose_n;
                                            // The price is the sixth comma field of the item
                                            // record. When SCORE is short, a diamond surcharge
                                            // comes from kolko_chyba_diamantov(price) and the coin
                                            // part is capped at SCORE. Example: price 5000 with
                                            // SCORE 3200 leaves zvysna_cena 3200. Nothing is paid
                                            // here; the conversion window is opened for
                                            // confirmation.
                                            zvysna_cena = int.Parse(currently_buying_bazzar_item.Split(',')[5]);
                                            dia_doplatok = 0;
                                            if (GameEngine.SCORE < zvysna_cena) {
                                                dia_doplatok = kolko_chyba_diamantov(zvysna_cena);
                                                zvysna_cena = GameEngine.SCORE;
                                            }
                                            GameObject.Find("currency_conversion_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 1;
                                            GameObject.Find("CURRENCY_CONVERSION_WINDOW").GetComponent<BoxCollider>().enabled = true;
                                            GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state = 1;
                                        } else if (world_chosen_pokladanie == "move") {
                                            // Inner source slots (index below 6) map slot N to
                                            // index N-1. Outer ones map it to N+5. Example: moving
                                            // from index 2 with "world choose 4" targets 3, and
                                            // from index 8 with "world choose 2" targets 7.
                                            int move_to = index_of_last_clicked_worldpart < 6 ? world_choose_n - 1 : world_choose_n + 5;
                                            string move_key = "player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_";
                                            // Swaps the two slot strings through a temporary, then
                                            // swaps six matching date keys, so timers follow the
                                            // moved part. Move mode is then cleared and the planet
                                            // visuals, buttons and darkening are reset.
                                            string moved_part = PlayerPrefs.GetString(move_key + index_of_last_clicked_worldpart);
                                            PlayerPrefs.SetString(move_key + index_of_last_clicked_worldpart, PlayerPrefs.GetString(move_key + move_to));
                                            PlayerPrefs.SetString(move_key + move_to, moved_part);
                                            foreach (string date_key in new string[] { "_MONEY_COLLECTION_DATE", "_BUILDING_START_DATETIME", "_BUILDING_END_DATETIME", "_UPGRADING_DATETIME", "_UPGRADING_START_DATETIME", "_UPGRADING_END_DATETIME" }) {
                                                ALL.swap_two_dates(move_key + index_of_last_clicked_worldpart + date_key, move_key + move_to + date_key);
                                            }
                                            world_chosen_pokladanie = string.Empty;
                                            GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();
                                            GameEngine.vypni_tlacitka_okolo_planety();
                                            off_worlditems_stmavenie();
                                        } else if (GameEngine.last_selected_vyhra == "defense") {
                                            // Adds one shield to slot N, capped at 3: a slot with
                                            // 2 goes to 3, and one with 3 stays at 3.
                                            PlayerPrefs.SetInt("player_shields_" + world_choose_n, Mathf.Min(3, PlayerPrefs.GetInt("player_shields_" + world_choose_n) + 1));
                                            GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_on_player_shields_with_effect();
                                            close_the_defense_menu();
                                            GameEngine.vypni_tlacitka_okolo_planety();
                                        } else if (GameEngine.last_selected_vyhra == "attack") {
                                            // Attack and steal act on index N+5, the same offset
                                            // the move branch uses for outer slots.
                                            GameEngine.attack_destroy_AI_worldpart(world_choose_n + 5);
                                            ALL.GAMEENGINE_LINK.PLAYER_HAS_ATTACK_MIDDLE4();
                                            GameEngine.vypni_tlacitka_okolo_planety();
                                        } else if (GameEngine.last_selected_vyhra == "steal") {
                                            // Copies the part at index N+5 from the last
                                            // randomized planet into the current world at the same
                                            // index. The source entry is left in place.
                                            PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (world_choose_n + 5), PlayerPrefs.GetString("player_world_" + SAVE_MANAGER.last_randomized_planet_index + "_index_" + (world_choose_n + 5)));
                                            ALL.GAMEENGINE_LINK.PLAYER_HAS_ATTACK_MIDDLE4();
                                            GameEngine.vypni_tlacitka_okolo_planety();
                                        }
                                        break;

                                    // Does nothing until worldpart_move_unlocked is non-zero.
                                    // Otherwise it enters move mode and shows the inner or outer
                                    // ring of planet buttons, based on the last clicked part's
                                    // index.
                                    case "worldpart move":
                                        if (PlayerPrefs.GetInt("worldpart_move_unlocked") != 0) {
                                            world_chosen_pokladanie = "move";
                                            ALL.GAMEENGINE_LINK.zapni_tlacitka_okolo_planety(index_of_last_clicked_worldpart < 6 ? "in move" : "out move");
                                        }
                                        break;

                                    case "craft speed up":
                                        // The diamond price is parsed from the speed-up button's
                                        // text, which must be a plain integer for int.Parse. On
                                        // payment the craft end time becomes now, the part at that
                                        // index is rechecked and the craft view is refreshed.
                                        if (zaplat_diamanty(int.Parse(GameObject.Find("tlacitko_elements_speed_up_txt").GetComponent<TextMesh>().text))) {
                                            PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_ENDING_DATETIME", ALL.DATETIME_NOW.ToString());
                                            WPI_MANAGER.nieco_sa_mohlo_udiat_na_indexe(index_of_last_clicked_worldpart);
                                            worldparts_craft_refresh();
                                        }
                                        break;

                                    case "mission speed up":
                                        // The price comes from this button's child "dia_cena".
                                        // Field 8 of the mission record is its start time. Moving
                                        // it back by total_time_needed seconds makes the mission
                                        // count as fully elapsed: with 600, it reads as started
                                        // ten minutes ago.
                                        if (zaplat_diamanty(int.Parse(transform.Find("dia_cena").GetComponent<TextMesh>().text))) {
                                            AdventureItemScript sped_up = transform.parent.GetComponent<AdventureItemScript>();
                                            string[] sped_up_mission = BM_MANAGER.current_missions_list[sped_up.mission_index].Split(',');
                                            sped_up_mission[8] = ALL.DATETIME_NOW.AddSeconds(-sped_up.total_time_needed).ToString();
                                            // The rewritten record is joined back with commas and
                                            // copied to the item's countdown date. tick then
                                            // updates it, and this button shrinks and loses its
                                            // collider so it cannot be pressed again.
                                            BM_MANAGER.current_missions_list[sped_up.mission_index] = string.Join(",", sped_up_mission);
                                            sped_up.odpocet_plnenia_date = sped_up_mission[8];
                                            sped_up.tick();
                                            GetComponent<scale_by_state>().state = 0;
                                            GetComponent<BoxCollider>().enabled = false;
                                            itemScript.unable_to_buy_timer = 20;
                                        }
                                        break;

                                    case "roztoc koleso":
                                        // Needs at least one spin and an idle wheel. It uses up a
                                        // spin, raises the per-level counter
                                        // "Wheel_Rolled_<level>" and marks the wheel busy. The
                                        // button-down animation runs at once, and the spin starts
                                        // 0.2 seconds later through Invoke.
                                        if (ALL.BM_MANAGER_LINK.current_spins > 0 && !koleso_je_pouzivane) {
                                            BM_MANAGER.add_spins(-1);
                                            PlayerPrefs.SetInt("Wheel_Rolled_" + PlayerPrefs.GetInt("PLAYER_LEVEL"), PlayerPrefs.GetInt("Wheel_Rolled_" + PlayerPrefs.GetInt("PLAYER_LEVEL")) + 1);
                                            koleso_je_pouzivane = true;
                                            delayed_button_koleso_DOWN();
                                            Invoke("delayed_roztoc_koleso", 0.2f);
                                        }
                                        break;

                                    case "craft 1":
                                    case "craft 2":
                                    case "craft 3":
                                    case "craft 4":
                                    case "craft 5":
                                    case "craft 6":
                                        // The craft option comes from the second word. Its cost is
                                        // parsed from that option's txt_cost text.
                                        int craft_n = int.Parse(akciaPoKliknuti.Split(' ')[1]);
                                        Transform volba = GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + craft_n);
                                        string craft_key = "player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart;
                                        int craft_cost = int.Parse(volba.Find("txt_cost").GetComponent<TextMesh>().text);
                                        // A new craft starts only while no end time is stored
                                        // (GetString returns an empty string for a missing key)
                                        // and SCORE covers the cost.
                                        if (PlayerPrefs.GetString(craft_key + "_CRAFT_ENDING_DATETIME") == string.Empty && GameEngine.SCORE >= craft_cost) {
                                            GameEngine.SCORE -= craft_cost;
                                            PlayerPrefs.SetString(craft_key + "_CRAFT_START_DATETIME", ALL.DATETIME_NOW.ToString());
                                            // Duration in seconds comes from the PlayerPrefs int
                                            // "volba_N". The stored craft index is zero-based.
                                            // Example: "craft 2" with volba_2 = 300 ends five
                                            // minutes from now with index 1.
                                            PlayerPrefs.SetString(craft_key + "_CRAFT_ENDING_DATETIME", ALL.DATETIME_NOW.AddSeconds(PlayerPrefs.GetInt("volba_" + craft_n)).ToString());
                                            PlayerPrefs.SetInt(craft_key + "_CRAFT_INDEX", craft_n - 1);
                                            PlayerPrefs.SetInt(craft_key + "_CRAFT_ELEMENT_TYPE_INDEX", GameEngine.premen_element_sprite_na_index(volba.Find("element").GetComponent<SpriteRenderer>().sprite));
                                            WPI_MANAGER.nieco_sa_mohlo_udiat_na_indexe(index_of_last_clicked_worldpart);
                                            worldparts_craft_refresh();
                                        }
                                        break;

                                    case "mission start":
                                        // Needs a mission already selected. The used elements are
                                        // deducted before the record is rewritten.
                                        int mission_index = last_selected_mission.GetComponent<AdventureItemScript>().mission_index;
                                        odpocitaj_elementy_hraca(last_selected_mission_realy_used_elements);
                                        string[] mission = BM_MANAGER.current_missions_list[mission_index].Split(',');
                                        mission[8] = ALL.DATETIME_NOW.ToString();
                                        // Field 9 becomes the shown probability without its
                                        // percent sign, a colon, then the used-elements string.
                                        // For example, "75%" yields "75:" followed by that string.
                                        // Status "2" is then stored and the detail view closed.
                                        mission[9] = GameObject.Find("mission_window_inside").transform.Find("text_pravdepodobnost").GetComponent<TextMesh>().text.Replace("%", string.Empty) + ":" + last_selected_mission_realy_used_elements;
                                        BM_MANAGER.current_missions_list[mission_index] = string.Join(",", mission);
                                        BM_MANAGER.change_mission_status(mission_index, "2");
                                        TOTAL_CLOSE_DETAIL_OPENED_MISSION();
                                        break;

                                    case "nebula":
                                        // Only raises a flag; the warp itself is carried out by
                                        // the warp manager.
                                        ALL.WARP_MANAGER_LINK.warp_to_nebula = true;
                                        break;

                                    case "nebula travel":
                                        // Takes the first character of the third
                                        // underscore-separated part of the clicked nebula's name
                                        // as a digit. A name ending "_3" gives 3, which selects
                                        // world 103. A 0 returns to the saved player world.
                                        int nebula_way = int.Parse(last_clicked_nebula.name.Split('_')[2].Substring(0, 1));
                                        WORLD_MANAGER.CURRENT_WORLD = nebula_way == 0 ? PlayerPrefs.GetInt("player_CURRENT_WORLD") : 100 + nebula_way;
                                        ALL.WARP_MANAGER_LINK.warp_to_planet = true;
                                        break;

                                    case "level up":
                                        // Raises PLAYER_LEVEL and snaps this button straight to
                                        // its first goTo2 position instead of animating there. It
                                        // then shows the level-up window and plays the effect for
                                        // newly unlocked items.
                                        PlayerPrefs.SetInt("PLAYER_LEVEL", PlayerPrefs.GetInt("PLAYER_LEVEL") + 1);
                                        GetComponent<goTo2>().state = 0;
                                        transform.localPosition = GetComponent<goTo2>().list_of_pos[0];
                                        GameObject.Find("LEVELUP_WINDOW").GetComponent<goTo2>().state = 1;
                                        ALL.QUEST_MANAGER_LINK.fx_anim_newly_unlocked_items();
                                        break;

                                    case "level up continue":
                                        // Hides the level-up window and refreshes the quest list.
                                        // This is separate from the "levelup" case above, which
                                        // uses different keys.
                                        GameObject.Find("LEVELUP_WINDOW").GetComponent<goTo2>().state = 0;
                                        QUEST_MANAGER.refresh_quests();
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
