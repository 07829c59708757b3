using UnityEngine;
using UnityEngine.UI;

public partial class Button : MonoBehaviour {

    void Update() {
        if (Button.ENABLE_ALL_BUTTONS || (transform.parent != null && transform.parent.name.Contains("TUTORIAL_"))) {
            if (min_time_to_press_any_button_again == 0) {
                if (Button.NEXT_BUTTON_TO_BE_PRESSED == string.Empty || akciaPoKliknuti.Contains(NEXT_BUTTON_TO_BE_PRESSED)) {

                    if (tlacitkoVypnute == false) {
                        if (isBall && triggered) {
                            setTriggered(false);
                        }

                        if (SystemZaznamenaniKliknutia.isCurrentClickClicked() && require_press_and_fast_release == false || require_press_and_fast_release && SystemZaznamenaniaKliknutia2.click_down_and_up_fast != Vector2.zero) {
                            ray = cam.ScreenPointToRay(SystemZaznamenaniKliknutia.zaznamenanyKlikNaNejakejPozicii());


                            Physics.Raycast(ray, out hit, 1000000);
                            if (hit.collider != null && hit.collider.gameObject == this.gameObject) {


                                if (press_animation) {
                                    press_animation_go();
                                }

                                if (onOffClick == false) {
                                    stlacene_doplna = true;
                                } else {

                                    setTriggered(!triggered);



                                    min_time_to_press_any_button_again = min_time_to_press_any_button_again_max;
                                    cas_uplynuty_od_kliknutia_na_nejake_tlacitko = 0;

                                    if (SLOTS.spinning_in_progress == false) {
                                        Camera.main.GetComponent<SOUND_MANAGER>().zvuk_klik = true;
                                    }
					                SLOTS.tick_vibration = true;
					                Camera.main.GetComponent<SLOTS>()._GOOGLE_ANALYTICS.LogEvent(Application.productName + Application.version, "BUTTON_KLIK " + akciaPoKliknuti, "BUTTON_KLIK " + akciaPoKliknuti, 1);

                                    if (akciaPoKliknuti.Contains(NEXT_BUTTON_TO_BE_PRESSED)) {
                                        NEXT_BUTTON_TO_BE_PRESSED = string.Empty;
                                    }

                                    switch(akciaPoKliknuti) {

                                        case "open_world_1":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                            setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                            setAllButtonsInMainHangarActive("button_free_spins", false);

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

									case "start spin":
										total_start_spin ();
										break;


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

                                    case "max lines":
                                        if (SLOTS.spinning_in_progress == false) {
                                            Camera.main.GetComponent<SLOTS>().set_lines(20);
                                            SLOTS.refresh_bet();
                                        }
                                        break;

                                    case "open options":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            GameObject.Find("options_screen").transform.position = new Vector3(0, GameObject.Find("options_screen").transform.position.y, GameObject.Find("options_screen").transform.position.z);
                                            refresh_options_visual();
                                        }
                                        break;
                                    case "close options":
                                        GameObject.Find("options_screen").transform.position = new Vector3(-10, GameObject.Find("options_screen").transform.position.y, GameObject.Find("options_screen").transform.position.z);
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        break;

                                    case "return to menu":
                                        if (SLOTS.spinning_in_progress == false) {
                                            setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), false);
                                            setAllButtonsInMainHangarActive(GameObject.Find("tittle_screen"), true);
                                        }
                                        break;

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

                                    case "close paytable":
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        setAllButtonsInMainHangarActive(GameObject.Find("paytable_screen"), false);
                                        break;

                                    case "exit confirm no":
                                        Camera.main.GetComponent<SLOTS>().exit_countdown = 1;
                                        break;

                                    case "exit confirm yes":
                                        Application.Quit();
                                        break;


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

                                    case "purchace 1":
                                        if (PlayerPrefs.GetInt("free_purchace_used") == 0) {

                                            PlayerPrefs.SetInt("free_purchace_used", 1);

                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1000);
                                            SLOTS.refresh_money();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+1000";
                                        }

                                        if (PlayerPrefs.GetInt("free_purchace_used") != 0) {
                                            GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = (Color.black * 2 + Color.white) / 3;
                                            Camera.main.GetComponent<SOUND_MANAGER>().soundless = true;
                                        } else {
                                            GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color = Color.white;
                                        }

                                        break;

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

                                    case "close purchace":
                                        setAllButtonsInMainHangarActive(GameObject.Find("purchace_screen"), false);
                                        setAllButtonsInMainHangarActive(GameObject.Find("game_screen"), true);
                                        setAllButtonsInMainHangarActive(GameObject.Find("button_free_spins"), false);
                                        break;

                                    case "levelup":
                                        Vector3 level_up_position = GameObject.Find("level_up").transform.position;
                                        if (level_up_position.y < 7) {

                                            GameObject.Find("level_up").GetComponent<goTo2>().state = 0;

                                            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 2000);

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+2000";

                                            SLOTS.refresh_money();
                                        }
                                        break;

                                    case "free spins":                                        
                                        if (Prime31.AdMob.isInterstitalReady()) {
											SLOTS.adtime = Time.time + Random.Range(60, 120);
											SLOTS.adtime_voluntary = Time.time + SLOTS.TIME_BETWEEN_FREE_SPIN_ADS;
                                            Prime31.AdMob.displayInterstital();
                                            PlayerPrefs.SetInt("free_spins", PlayerPrefs.GetInt("free_spins") + 1);
                                            SLOTS.refresh_free_spins();
                                        }
										SLOTS.Priprav_inter_reklamu();
                                        setAllButtonsInMainHangarActive("button_free_spins", false);
                                        break;


                                    case "rate game star 1":
                                        Vector3 rate_window_pos = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos.y < 5.02f) {
                                            PlayerPrefs.SetInt("GAME_RATED", 1);

                                            GameObject.Find("bg_under4").GetComponent<SpriteRenderer>().enabled = true;
                                            GameObject.Find("star1").GetComponent<SpriteRenderer>().enabled = true;
                                            min_time_to_press_any_button_again = 100;
                                            disable_star_rate_buttons();

                                            Invoke("delayed_rate_game_up", 1.5f);
                                        }
                                        break;

                                    case "rate game star 2":
                                        Vector3 rate_window_pos2 = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos2.y < 5.02f) {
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
                                        Vector3 rate_window_pos3 = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos3.y < 5.02f) {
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

                                    case "rate game star 4":
                                        Vector3 rate_window_pos4 = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos4.y < 5.02f) {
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
                                        Vector3 rate_window_pos5 = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos5.y < 5.02f) {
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

                                    case "open google play for rate game":
                                        Application.OpenURL("https://play.google.com/store/apps/details?id=com.qualano.onehandslots");
                                        GameObject.Find("bg_over4").GetComponent<BoxCollider>().enabled = false;
                                        Invoke("delayed_rate_game_up", 1.5f);
                                        break;

                                    case "not rate game now":
                                        Vector3 rate_window_pos6 = GameObject.Find("rate_game_window").transform.position;
                                        if (rate_window_pos6.y < 5.02f) {
                                            if (PlayerPrefs.GetInt("GAME_RATED") == 0)
                                                GameObject.Find("rate_game_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            delayed_rate_game_up();
                                            Invoke("delayed_rate_game_up", 0);
                                        }
                                        break;


                                    case "daily bonus 1":
                                        if (PlayerPrefs.GetInt("daily bonus 1") == 0) {
                                            PlayerPrefs.SetInt("daily bonus 1", 1);
                                            PlayerPrefs.SetInt("current daily bonus", PlayerPrefs.GetInt("current daily bonus") + 1);
                                            delayed_daily_bonus_hide();

                                            GameObject.Find("db_1_done").GetComponent<SpriteRenderer>().enabled = true;
                                            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + 1000);
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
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
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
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
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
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
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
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
                                            GameObject.Find("daily_bonus_window").GetComponent<DateTime_CHECKER>().countdown_next();

                                            GameObject new_flying_text = (GameObject)Instantiate(Camera.main.GetComponent<SLOTS>().reward_boom_prefab, transform.position + new Vector3(0, 0, -0.5f), new Quaternion());
                                            new_flying_text.GetComponent<TextMesh>().text = "+2000";
                                        }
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
