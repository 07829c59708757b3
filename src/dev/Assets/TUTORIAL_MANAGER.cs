using UnityEngine;

/// <summary>
/// Drives tutorial popups from PlayerPrefs. "Faza hry" picks which chain is checked, and
/// TUTORIAL_&lt;name&gt; records whether each popup has been shown.
/// </summary>
public class TUTORIAL_MANAGER : MonoBehaviour
{
	// List of tutorial prefabs
	public GameObject[] tutorial_prefabs;

	// Reference to the last spawned tutorial
	public GameObject last_tutorial;

	// Current game phase
	public static int FAZA_HRY_najaktualnejsia;

	// Check for tutorials every 40 frames
	public int obnovovacia_frekvencia = 40;

	// Index of the current tutorial being shown
	public int tutorial_progress = -1;

	// Count of grass world parts found for the travy asteroid click tutorial
	private int travy;

	// Wait before showing next tutorial
	static public int wait_till_next_tutorial;

	// Flag to continuously check for tutorials
	static public bool constant_checking;

	// Flag to do one instant check when next tutorial is ready
	static public bool one_next_check_instantly_when_ready;

	// Flag for ultra fast tutorial checking
	static public bool ultra_fast_checking;

	/// <summary>
	/// Shows a tutorial if conditions are met
	/// Attempts to show a tutorial with given name
	/// Checks various conditions before showing
	/// Sets appropriate tutorial index based on name
	/// Spawns tutorial prefab if conditions meet
	/// Handles position changes for some tutorials
	/// Sets up specialized tutorials with extra info
	/// </summary>
	static public string name_last_used = "";
	/// <summary>
	/// Spawns the named tutorial only when no tutorial is alive, or when bezkontroly forces it. In
	/// the forced case, last_tutorial is overwritten with the new instance. A name whose TUTORIAL_
	/// key is 10 or more is skipped, and a name missing from the switch spawns nothing.
	/// </summary>
	static public void show_tutorial(string name, bool bezkontroly = false)
	{
		// Unity's overloaded == treats a destroyed object as null, so destroying the current
		// tutorial frees the slot for the next one.
		if(
			FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial == null
			|| bezkontroly)
		{
			// GetInt returns 0 for a key that was never written, so an unseen tutorial passes.
			// Every "seen" write in this class stores exactly 10.
			if(PlayerPrefs.GetInt("TUTORIAL_" + name) < 10)
			{
				print("PO show_tutorial " + GameObject.FindGameObjectWithTag("tutorial_item") + "  " + name);
				// Reset to -1 so a name absent from the switch is detected below.
				ALL.pom_int = -1;

				// NAME
				name_last_used = name;

				// Each case is an index into tutorial_prefabs, so the array needs at least 62
				// entries. A new tutorial needs both a case and a prefab at that slot. Index 0 is
				// never chosen here.
				switch(name)
				{
					// ### Prve 3 tutorialy
					case "enter_the_game_klik" : ALL.pom_int = 1;break; // Enter the game button
					case "asteroidy_klik" : ALL.pom_int = 2;break;
					case "travy_asteroid_klik" : ALL.pom_int = 3;break;

					// ### 2 a zaroven asi vsetky tutorialy are required birth of grass
					case "trava_terraform" : ALL.pom_int = 4;break;

					// ####################
					case "money_asteroid_klik" : ALL.pom_int = 5;break;
					case "money_info_lista" : ALL.pom_int = 6;break;
					case "quests_info" : ALL.pom_int = 7;break;
					case "koleso_otvorenie" : ALL.pom_int = 8;break;
					case "koleso_otvorenie_info_new_spins" : ALL.pom_int = 9;break;
					case "quests2_unlocked" : ALL.pom_int = 10;break;
					case "diamond_asteroid_klik" : ALL.pom_int = 11;break;
					case "diamonds_info_lista" : ALL.pom_int = 12;break;
					case "otvorenie_purchace_menu" : ALL.pom_int = 13;break;
					case "kupenie_rotacii_za_diamanty" : ALL.pom_int = 14;break;
					case "kupenie_rotacii_za_diamanty2" : ALL.pom_int = 15;break;
					case "kupenie_rotacii_za_diamanty3" : ALL.pom_int = 16;break;
					case "kupenie_rotacii_za_diamanty4" : ALL.pom_int = 17;break;
					case "kupenie_rotacii_za_diamanty5" : ALL.pom_int = 18;break;
					case "kupenie_rotacii_za_diamanty6" : ALL.pom_int = 19;break;
					case "vytocenie_defense" : ALL.pom_int = 20;break;
					case "vytocenie_attack" : ALL.pom_int = 21;break;
					case "vytocenie_attack2" : ALL.pom_int = 22;break;
					case "vytocenie_steal" : ALL.pom_int = 23;break;
					case "vytocenie_steal2" : ALL.pom_int = 24;break;
					case "vytocenie_event" : ALL.pom_int = 25;break;
					case "vytocenie_event2" : ALL.pom_int = 26;break;
					case "vytocenie_event3" : ALL.pom_int = 27;break;
					case "bazzar_otvorenie" : ALL.pom_int = 28;break;
					case "bazzar_kupa_in_itemu" : ALL.pom_int = 29;break;
					case "bazzar_item_in_pokladanie" : ALL.pom_int = 30;break;
					case "worldpart_klik_nan" : ALL.pom_int = 31;break;
					case "worldpart_speed_up_build" : ALL.pom_int = 32;break;
					case "worldpart_speed_up_build2" : ALL.pom_int = 33;break;
					case "worldpart_money_production" : ALL.pom_int = 34;break;

					case "worldpart_move" : ALL.pom_int = 35;break;
					case "worldpart_move_item_pokladanie" : ALL.pom_int = 36;break;
					case "worldpart_craft" : ALL.pom_int = 37;break;
					case "worldpart_craft_otvorenie" : ALL.pom_int = 38;break;
					case "worldpart_craft_otvorenie2" : ALL.pom_int = 39;break;
					case "worldpart_craft_speed_up" : ALL.pom_int = 40;break;
					case "worldpart_craft_speed_up2" : ALL.pom_int = 41;break;
					case "worldpart_craft_speed_up3" : ALL.pom_int = 42;break;
					case "worldpart_odznacenie" : ALL.pom_int = 43;break;
					case "worldpart_upgrade" : ALL.pom_int = 44;break;

					case "bazzar_respawn_itemov" : ALL.pom_int = 45;break;
					case "quests3_unlocked" : ALL.pom_int = 46;break;
					case "asteroid_element_fall_info" : ALL.pom_int = 47;break;
					case "element_asteroid_klik" : ALL.pom_int = 48;break;
					case "bazzar_kupa_out_itemu" : ALL.pom_int = 49;break;
					case "bazzar_item_out_pokladanie" : ALL.pom_int = 50;break;
					case "mission_otvorenie" : ALL.pom_int = 51;break;
					
					case "mission_first_start" : ALL.pom_int = 52;break;
					case "mission_first_start_ukazanie_windowu" : ALL.pom_int = 53;break;
					case "mission_first_start_urychlenie" : ALL.pom_int = 54;break;
					case "mission_second_start" : ALL.pom_int = 55;break;
					case "mission_second_start_urychlenie" : ALL.pom_int = 56;break;
					case "mission_reset" : ALL.pom_int = 57;break;
					
					case "utok_AI_na_hraca" : ALL.pom_int = 58;break;
					
					case "worldpart_upgrade_item" : ALL.pom_int = 59;break;
					case "worldpart_upgrade_item_prvy_upgrade" : ALL.pom_int = 60;break;
					case "worldpart_upgrade_item_druhy_upgrade" : ALL.pom_int = 61;break;
				}

				if(ALL.pom_int != -1)
				{
					// Vynulovanie
					Button.min_time_to_press_any_button_again = ALL.fps_current_1sec;

					// PREFAB
					FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial = Instantiate(FindObjectOfType<TUTORIAL_MANAGER>().tutorial_prefabs[ALL.pom_int]);

					// Only the click tutorials skip both steps in the else branch.
					// travy_asteroid_klik is stored as seen but does not freeze time. The other
					// four are never stored here, so they can spawn again on any later check once
					// the previous instance is gone.
					if(name == "enter_the_game_klik")
					{

					}
					else if(name == "asteroidy_klik")
					{

					}
					else if(name == "travy_asteroid_klik")
					{
						PlayerPrefs.SetInt("TUTORIAL_" + name, 10);
					}
					else if(name == "money_asteroid_klik")
					{

					}
					else if(name == "diamond_asteroid_klik")
					{

					}
					else
					{
						// The seen flag is written when the tutorial spawns, not when it closes.
						// Callers that test TUTORIAL_<name> != 0 right after show_tutorial
						// therefore see it set in the same call.
						PlayerPrefs.SetInt("TUTORIAL_" + name, 10);
						
						// FixedUpdate is not called while Time.timeScale is 0, so every tutorial
						// check stops until something sets timeScale above zero again. Invoke
						// delays also run on scaled time, so queued calls such as
						// trava_terraform_delayed wait as well.
						Time.timeScale = 0f;
					}

					// POSITION
					if(
						!name_last_used.Contains("klik")
						&& !name_last_used.Contains("bazzar_kupa_in_itemu")
						&& !name_last_used.Contains("bazzar_item_in_pokladanie"))
					{
						// Tutorials whose names contain "klik", plus the two bazzar exceptions,
						// keep the prefab's own placement. All others become children of the main
						// camera at a fixed local offset, so they move with it.
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.parent = Camera.main.transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.localPosition = ALL.newVector3(0.81f, -1.75f, 136.9f);
					}

					// x|x|x - first tutorials
					if(name_last_used == "asteroidy_klik")
					{
						// asteroidy_klik survives only if at least one Asteroid_1..Asteroid_6 has
						// AsteroidFallCollision disabled. If none do, or none exist, it is
						// destroyed at once. Because it is never stored as seen, it is tried again
						// on each check.
						ALL.pom_bool = true;
						for(int a = 1; a <= 6; a++)
						{
							// Overime ci tam je asteroid
							if(GameObject.Find("Asteroid_" + a) != null)
							{
								// Ak jeden uz je disabled .. TAK JE POTREBA AKTIVACIA
								// Ak je zabrany iba jeden, hra ho bude cakat!!! WOW
								if(!GameObject.Find("Asteroid_" + a).GetComponent<AsteroidFallCollision>().enabled)
								{
									ALL.pom_bool = false;
								}
							}
						}

						if(ALL.pom_bool)
						{
							DestroyImmediate(FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial);
						}
					}

					// x|x|x - klik na vyrost travy
					if(name_last_used == "trava_terraform")
					{
						// Save slots are 0-based but scene objects are named bg_1..bg_6, hence a +
						// 1. The first slot containing "Nature" wins.
						for(int a = 0; a < 6; a++)
						{
							if(PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + a).Contains("Nature"))
							{
								FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_nature").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("bg_" + (a + 1)).transform;
								FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_nature").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
								break;
							}
						}

						// With no Nature slot the target stays null and the tutorial is removed.
						// Its key was already stored as 10 above, so show_tutorial will not spawn
						// it again.
						if(FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_nature").GetComponent<tutorial_imitate_item_xy_rot_scale>().target == null)
						{
							DestroyImmediate(FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial);
						}
					}

					// x|x|x - buildings
					if(name_last_used == "money_info_lista")
					{
						// GameObject.Find only sees active objects, so each highlighted button
						// must be active when its tutorial spawns.
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("button_purchace_shop").transform.Find("B3").transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					else if(name_last_used == "bazzar_otvorenie")
					{
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("button_shop").transform.Find("B1").transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					// x|x|x - quests
					else if(name_last_used == "quests_info" || name_last_used == "quests2_unlocked" || name_last_used == "quests3_unlocked")
					{
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("button_open_quests").transform.Find("B3").transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					// x|x|x - koleso
					else if(name_last_used == "koleso_otvorenie")
					{
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("button_koleso").transform.Find("B1").transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					else if(name_last_used == "koleso_otvorenie_info_new_spins")
					{
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("koleso_info").transform;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					
					// x|x|x - worldparts
					else if(name_last_used == "worldpart_klik_nan")
					{
						// Button.last_clicked_place picks which bg_ child of WORLD is highlighted.
						// Its sprite is copied so the highlight shows the same world part.
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("WORLD").transform.Find("bg_" + Button.last_clicked_place);
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<SpriteRenderer>().sprite = GameObject.Find("WORLD").transform.Find("bg_" + Button.last_clicked_place).GetComponent<SpriteRenderer>().sprite;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
					}
					else if(name_last_used == "worldpart_speed_up_build" || name_last_used == "worldpart_speed_up_build2")
					{
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().target = GameObject.Find("WORLD").transform.Find("bg_" + Button.last_clicked_place);
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<SpriteRenderer>().sprite = GameObject.Find("WORLD").transform.Find("bg_" + Button.last_clicked_place).GetComponent<SpriteRenderer>().sprite;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("tutorial_zvyrazdnenie").GetComponent<tutorial_imitate_item_xy_rot_scale>().tick();
						
						// Name and time texts are copied from BUILDING_INFO, so that panel must be
						// active in the scene.
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("txt_name").GetComponent<TextMesh>().text = GameObject.Find("BUILDING_INFO").transform.Find("txt").GetComponent<TextMesh>().text;
						FindObjectOfType<TUTORIAL_MANAGER>().last_tutorial.transform.Find("txt_time").GetComponent<TextMesh>().text = GameObject.Find("BUILDING_INFO").transform.Find("txt_time").GetComponent<TextMesh>().text;
					}
				}
			}
		}
	}

	/// <summary>
	/// Cyklicka kontrola / Cca 24 krat za sekundu .... bude.. HMM...
	/// </summary>
	public void FixedUpdate()
	{

		// WAITER
		if(
			wait_till_next_tutorial > 0
			&& !ultra_fast_checking)
		{
			// While ultra_fast_checking is set, this countdown does not advance.
			wait_till_next_tutorial--;

			// When the wait ends, one check runs on the next fixed step instead of waiting for the
			// timer to reach a multiple.
			if(wait_till_next_tutorial == 0)
			{
				// Po skonceni cakania sa hned spravi jedna kontrola
				one_next_check_instantly_when_ready = true;
			}
		}
		// Check
		else if(
			ultra_fast_checking // ultra fast itemy
				||

			(
				one_next_check_instantly_when_ready // instantly
					||
				ALL.timer % obnovovacia_frekvencia == 0 // normal check
			)
			&& !GameEngine.OPTIONS_OPENED // nie som v setupe
			&& GameObject.Find("BIG_BANG_INTRO") == null // Nepustil som big bang
		)
		{
			// Cleared before the check, so a check that sets a new wait does not also get an
			// instant rerun.
			one_next_check_instantly_when_ready = false;

			check_for_tutorial();
		}
	}

	/// <summary>
	/// Je to potrebne..
	/// </summary>
	public void Start()
	{
		// Counted in fixed steps. At Unity's default 0.02 s step, 120 is about 2.4 s before the
		// first check can show anything.
		wait_till_next_tutorial = 120;
	}

	/// <summary>
	/// Zobrazi tutorial travy_asteroid_klik a nastavi cakanie na dalsi tutorial
	/// </summary>
	public void travy_asteroid_klik()
	{
		// Phase 1 queues a new Invoke of this method on every check. The first one to fire cancels
		// the rest.
		CancelInvoke("travy_asteroid_klik");
		show_tutorial("travy_asteroid_klik");

		// Wait
		wait_till_next_tutorial = ALL.fps_current_1sec * 4;
	}

	/// <summary>
	/// Kazdych cca 24 krat za sekundu urci co sa ma udiat v game s tutorialovymi itemmi.
	/// </summary>
	public void check_for_tutorial()
	{
		if(wait_till_next_tutorial == 0 && FindObjectOfType<BIG_BANG_INTRO>() == null)// po intre tutorialy hned . prve sa neukazu uplne, iba zatmavia
		{
			if(!GameObject.Find("OPTIONS_OPENED_BG").GetComponent<BoxCollider>().enabled)
			{
				// FAZA HRY
				FAZA_HRY_najaktualnejsia = PlayerPrefs.GetInt("Faza hry");
				
				// x|x|x - Faza 0 (Title Welcome)
				if(FAZA_HRY_najaktualnejsia == 0)
				{
					// With WELCOME gone only the asteroids hint is shown. While WELCOME exists,
					// the enter button hint waits until the name is accepted and the button is not
					// hiding.
					if(GameObject.Find("WELCOME") == null) // Nepouzivam ho hned v astep risinovom inro
					{
						show_tutorial("asteroidy_klik"); // Ukaze iba asteroidy.. az potom klik tlacitko .. enter the game
						wait_till_next_tutorial = ALL.fps_current_1sec * 4;
					}
					else if(
						player_name_zadavanie_check.player_name_is_ok
						&& !GameObject.Find("button_enter_the_game").GetComponent<scale_by_state>().hide_faster_and_faster)
					{
						show_tutorial("enter_the_game_klik");	// Ukaze "klik sem" na enter the game
						wait_till_next_tutorial = ALL.fps_current_1sec * 5;
					}
				}
				// x|x|x - Faza 1 (Tutorial - Klik na asteroid na ktorym sa objavi zelena)
				else if(FAZA_HRY_najaktualnejsia == 1)
				{
					// Po case to zaktivuj (Je to chybajuca faza .. ak neni instantne ziadne trava, haluz)
					Invoke("travy_asteroid_klik", 2);

					// travy is a field and the loop breaks on the first match, so it only moves
					// from 0 to 1. Once grass is found, the scan is skipped on later checks.
					if(travy == 0)
					{
						for(int a = 0; a < 6; a++)
						{
							if(PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + a).Contains("Nature"))
							{
								travy++;
								break;
							}
						}
					}

					// Ak je vsetko dobre .. suu travy..
					if(travy != 0)
					{
						Invoke("trava_terraform_delayed", 0.5f);
					}
				}
				// x|x|x - Faza 2 - (Kod hry) (Por tutorialov)
				else if(FAZA_HRY_najaktualnejsia == 2)
				{
					// Zacni spawn zlata - ak uz neni period zlata v game engine
					// Len ak uz je falled 2x
					if(
						PlayerPrefs.GetInt("gold_asteroid_falled_count") < 2
						&& FindObjectsOfType<gold_and_dia_fall>().Length == 0
						&& PlayerPrefs.GetInt("first_money_asteroids_spawned") == 0)
					{
						// The flag makes this first gold drop one-shot across sessions. It is also
						// skipped after two recorded falls, or while any gold_and_dia_fall is
						// present.
						PlayerPrefs.SetInt("first_money_asteroids_spawned", 1);
						ALL.pom_obj = Instantiate(Camera.main.GetComponent<GameEngine>().gold_asteroids_prefab);
						ALL.pom_obj.transform.parent = GameObject.Find("WORLD_MAIN").transform;
						ALL.pom_obj.transform.localPosition = ALL.newVector3(0, 0, -61);
						ALL.pom_obj.transform.localScale = Vector3.one * 3;

						// With one fall already recorded, Gold_2 is removed so only one gold
						// asteroid remains.
						if(PlayerPrefs.GetInt("gold_asteroid_falled_count") == 1)
						{
							// Namiesto falled zlata v presmernom logu .. sa odstrani asteroid
							DestroyImmediate(GameObject.Find("Gold_2"));
						}
					}

					// Ak sa nasty pohyby opisane v textovom logu - ak je so score
					if(GameEngine.SCORE != 0)
					{
						// Ak nebol popup vykazany - vykaz
						if(PlayerPrefs.GetInt("TUTORIAL_money_info_lista") == 0)
						{
							// Vd show se da zapinat cez global da_se_vyvolat
							show_tutorial("money_info_lista");
						}

						// ODEMYKANIE vsetkych po der vasa
						if(
							PlayerPrefs.GetInt("TUTORIAL_money_info_lista") != 0 // Popup close
							&& PlayerPrefs.GetInt("button_koleso_unlocked") == 0) // Popup close
						{
							// Odomkni koleso
							PlayerPrefs.SetInt("button_koleso_unlocked", 1);
							BM_MANAGER.refreshni_fazu_hry_VISUAL();
						}
						// The key depends on PLAYER_LEVEL. At level 0 it is "Wheel_Rolled_0",
						// which odomkni_vsetko_az_po sets to 10.
						if(PlayerPrefs.GetInt("Wheel_Rolled_" + PlayerPrefs.GetInt("PLAYER_LEVEL")) >= 1)
						{
							// The quests button position is the signal here. Left of -0.75 it is
							// unlocked, right of it the info tutorial is shown, and at exactly
							// -0.75 neither happens.
							if(GameObject.Find("button_open_quests").transform.localPosition.x < -0.75f)
							{
								// Odomkni
								PlayerPrefs.SetInt("button_quests_unlocked", 1);
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
							}
							if(GameObject.Find("button_open_quests").transform.localPosition.x > -0.75f)
							{
								show_tutorial("quests_info");
							}

							// quests2_unlocked can only follow a stored quests_info, but
							// quests3_unlocked below does not depend on it.
							if(PlayerPrefs.GetInt("TUTORIAL_quests_info") != 0)
							{
								// Zobraz aktualnu otazku
								QUEST_MANAGER.refresh_quests();

								if(PlayerPrefs.GetInt("tutorial_1_quest_completed") != 0)
								{
									show_tutorial("quests2_unlocked");
								}
							}

							// Ak sa da ukazat quest 3 - pred tym sa ukaze quest 2-otvori sa goldove rotacie
							if(PlayerPrefs.GetInt("tutorial_2_quest_completed") != 0)
							{
								show_tutorial("quests3_unlocked");
							}
						}
					}

					// Start Gift/Diamond Asteroid falling
					if(
						PlayerPrefs.GetInt("TUTORIAL_quests2_unlocked") != 0// Quest 2 komplet ukazany (Nie zavrety)
						&& !ALL.GAMEENGINE_LINK.prebiehajuci_event_started // Ak neni event a asteroid sa vykonava

						// YEAH DEresovanie flge ktore sa neresetuje
						&& PlayerPrefs.GetInt("first_diamond_asteroids_spawned") == 0
					)
					{
						// Both flags are written before the spawn and are never cleared here, so
						// the diamond drop happens only once.
						PlayerPrefs.SetInt("first_diamond_asteroids_spawned", 1);
						PlayerPrefs.SetInt("purchace_shop_diamonds_visual_unlocked", 1); // DEresovanie flge ktore sa neresetuje

						ALL.pom_obj = Instantiate(Camera.main.GetComponent<GameEngine>().dia_asteroids_prefab);
						ALL.pom_obj.transform.parent = GameObject.Find("WORLD_MAIN").transform;
						ALL.pom_obj.transform.localScale = ALL.pom_obj.GetComponent<scale_by_state>().list_of_scales[0];

						// Ak zostal ukradnuty .. zmizne obrazenie prveho otvorenia .. prolem .. bola by ho viac potrebnuo znicit kazdy prvok systemu rotacnych itemov
						BM_MANAGER.refreshni_fazu_hry_VISUAL();
					}
					if(
						GameEngine.SCORE_DIAMONDS != 0
						&& !ALL.GAMEENGINE_LINK.prebiehajuci_event_started // Ak neni event a asteroid sa vykonava
						&& PlayerPrefs.GetInt("TUTORIAL_diamonds_info_lista") == 0) // Tento sa este nevykreslil
					{
						// Vykreslenie diamingu info listu
						show_tutorial("diamonds_info_lista");

						// Refreshni visual
						BM_MANAGER.refreshni_fazu_hry_VISUAL();

						// Schovaj buttony
						GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
						GameObject.Find("button_options").GetComponent<goTo2>().state = 1;
						GameObject.Find("button_open_quests").GetComponent<goTo2>().state = 1;

						// Cleared so the next phase's checks are not held back by a pending wait.
						wait_till_next_tutorial = 0;

						// Phase 3 is written on the same check that shows diamonds_info_lista.
						PlayerPrefs.SetInt("Faza hry", 3);
					}
				}
				// x|x|x - Faza 3 - (Kod hry) (Por tutorialov)
				else if(FAZA_HRY_najaktualnejsia == 3)
				{
					// Requires the camera's goTo2 state 0 and no running event whose name contains
					// "event".
					if(
						PlayerPrefs.GetInt("TUTORIAL_diamonds_info_lista") != 0 // Ukaz vyssie spomenutu info
						&& PlayerPrefs.GetInt("TUTORIAL_otvorenie_purchace_menu") == 0 // Nebola ukazana ako pokrocily tut
						&& !GameEngine.prebiehajuci_event.Contains("event") // Ak neni event a asteroid sa vykonava	
						&& Camera.main.GetComponent<goTo2>().state == 0) // Ak nepushol uplne dolu.. potom sa ukazu vsetky
					{
						// Blokovanie v tejto faze
						Button.ENABLE_ALL_BUTTONS = false;

						show_tutorial("otvorenie_purchace_menu");

						// Odblokovanie diamond shopu za diamants
						if(PlayerPrefs.GetInt("TUTORIAL_otvorenie_purchace_menu") != 0)
						{
							PlayerPrefs.SetInt("button_purchace_shop_unlocked", 1);
						}
					}

					// Az ked pojde top .. ukaz
					if(Camera.main.transform.position.y > 10.9f)
					{
						// An else-if chain: at most one diamond tutorial per check, each step
						// after the one before it.
						if(
							PlayerPrefs.GetInt("TUTORIAL_otvorenie_purchace_menu") != 0
							&& PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty") == 0)
						{
							Button.ENABLE_ALL_BUTTONS = false;
							show_tutorial("kupenie_rotacii_za_diamanty");
						}

						else if(PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty2") == 0)
						{
							Button.ENABLE_ALL_BUTTONS = false;
							show_tutorial("kupenie_rotacii_za_diamanty2");
						}

						else if(PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty3") == 0)
						{
							Button.ENABLE_ALL_BUTTONS = false;
							show_tutorial("kupenie_rotacii_za_diamanty3");
						}

						else if(PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty4") == 0)
						{
							Button.ENABLE_ALL_BUTTONS = false;
							show_tutorial("kupenie_rotacii_za_diamanty4");
						}
						else if(PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty5") == 0)
						{
							Button.ENABLE_ALL_BUTTONS = false;
							show_tutorial("kupenie_rotacii_za_diamanty5");
						}
						// Az ked nakupi .. ukajze sa
						else if(
							PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty6") == 0
						)
						{
							// The last step of the chain gives buttons back.
							Button.ENABLE_ALL_BUTTONS = true;
							show_tutorial("kupenie_rotacii_za_diamanty6");

							// Nove tutorialy su questovane cez quest, a questy su checkovane ked kolo zacne tocenie .. inak by mohoslo dojst to bugu, ze sa uz vytocil, stlaci si button, zacne sa vytas v yle kdenie (bugne ukazanie inej odpovedi)

							// Potom hned precisti fazu
							if(PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty6") != 0)
							{
								// Moving to phase 4 is what keeps the +3 spin gift from repeating
								// on later checks.
								PlayerPrefs.SetInt("Faza hry", 4);

								// +3 spin bonus gift
								ALL.notification_TEXT("+3 Bonus Max Spins Gift");
								ALL.spins_max_increase(3, transform.position, 0.6f);
								ALL.GAMEENGINE_LINK.SHOW_PLAYER_OWNED_SPINS_TOP_INFO();
							}
						}
					}
				}
				// x|x|x - Faza 4 - (Kod hry) (Por tutorialov)
				else if(FAZA_HRY_najaktualnejsia == 4 && GameEngine.prebiehajuci_event == "")
				{
					// Bazzar
					if(
						Camera.main.transform.position.y > -0.10f
						&& Camera.main.transform.position.y < 0.10f
						&& PlayerPrefs.GetInt("TUTORIAL_bazzar_otvorenie") == 0
					)
					{
						// Only with the camera within ±0.10 of y = 0 and the bazzar tutorial not
						// yet stored.
						PlayerPrefs.SetInt("button_bazzar_unlocked", 1);
						BM_MANAGER.refreshni_fazu_hry_VISUAL();
						// Snaps the shop button to its first listed position so the highlight
						// lines up with it.
						GameObject.Find("button_shop").GetComponent<goTo2>().transform.localPosition = GameObject.Find("button_shop").GetComponent<goTo2>().list_of_pos[0];

						show_tutorial("bazzar_otvorenie");
					}

					// Ak prvykrat otvorylbazzar
					if(Shop_HideShow.open && PlayerPrefs.GetInt("TUTORIAL_bazzar_kupa_in_itemu") == 0)
					{
						if(GameObject.Find("SHOP1_TOP_GUI").transform.localPosition.y > 3)
						{
							// Forced, so it spawns over any tutorial still open. The instance it
							// replaces in last_tutorial is no longer referenced by this class.
							show_tutorial("bazzar_kupa_in_itemu", true);
							Button.NEXT_BUTTON_TO_BE_PRESSED = "buy_bazzar_item";
						}
					}

					// Ak prvykrat otvorylbazzar
					if(GameObject.Find("currency_conversion_vnutorne_okno_spodne").transform.localPosition.y > -4)
					{
						// Not gated by a flag here, but the stored 10 from show_tutorial makes it
						// one-shot.
						show_tutorial("bazzar_item_in_pokladanie", true);
						Button.NEXT_BUTTON_TO_BE_PRESSED = "world choose ";
					}

					// x|x|x - worldpart fa
					// Klik na lupu
					if(PlayerPrefs.GetInt("TUTORIAL_bazzar_item_in_pokladanie") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_klik_nan") == 0)
					{
						PlayerPrefs.SetInt("worldpart_klik_unlocked", 1);

						show_tutorial("worldpart_klik_nan");

						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_klik_nan") != 0)
						{
							// bude len protip - ukaze sa assokoltvek ufm
							Button.min_time_to_press_any_button_again = 150;
						}
					}
					// BUILDING INFO - klik na button inspect building
					if(PlayerPrefs.GetInt("TUTORIAL_worldpart_klik_nan") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_speed_up_build") == 0)
					{
						show_tutorial("worldpart_speed_up_build");

						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_speed_up_build") != 0)
						{
							Button.NEXT_BUTTON_TO_BE_PRESSED = "tutorial item close";
						}
					}
					// x|x|x - speed up tlacitko build
					if(PlayerPrefs.GetInt("TUTORIAL_worldpart_speed_up_build") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_speed_up_build2") == 0)
					{
						show_tutorial("worldpart_speed_up_build2");

						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_speed_up_build2") != 0)
						{
							// Phase 5 is written only after speed_up_build2 is stored, so the
							// whole phase 4 chain runs first.
							ALL.notification_TEXT("Tapping on World Parts\nwill now open them");

							// Next phase - worldparts
							PlayerPrefs.SetInt("Faza hry", 5);
						}
					}
				}
				// x|x|x - Faza 5 - (Kod hry) (Por tutorialov)
				else if(FAZA_HRY_najaktualnejsia == 5)
				{
					// x|x|x - worldparts menu info
					// Nasledujuce items uz je mozne ukazat az keb je prikaz uvidis
					if(GameObject.Find("player_worldparts_info").transform.localPosition.y > 5.4f)
					{
						// eden by som neramaze disable buttons .. lapy nestacimi .. lebo je problem ked neovbracia ich ide bugne.. ale je to tam len intro ..
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_money_production") == 0)
						{
							show_tutorial("worldpart_money_production");
							Button.ENABLE_ALL_BUTTONS = false;
						}
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_money_production") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_move") == 0)
						{
							show_tutorial("worldpart_move");

							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_move") != 0)
							{
								PlayerPrefs.SetInt("worldpart_move_unlocked", 1); // resetuvane globalne
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}
						// Po close btn na museck
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_move") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft") == 0)
						{
							show_tutorial("worldpart_craft");

							// Odomkni - az ked zatvorime move okno .. lebo pokial je otvorene, button sa nezobrazi, nedalo by sa nan kliklknut, museli by sme cakat na zatovrenie zo strany hraca
							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft") != 0)
							{
								PlayerPrefs.SetInt("worldpart_craft_unlocked", 1);
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}

						// x|x|x - craft - otvorenie craft menu
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie") == 0)
						{
							show_tutorial("worldpart_craft_otvorenie");
							
							Button.ENABLE_ALL_BUTTONS = false;
						
							// Pri kliku na otvorenie sa menu schova .. a show butto sa spusti v tej obsluhe
							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie") != 0)
							{
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
							}
						}
					}

					// Craft steps only run while the craft panel is above y 9.8.
					if(GameObject.Find("player_worldparts_info_craft").transform.localPosition.y > 9.8f)
					{
						// x|x|x - craft - otvorenie craft menu 2
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie2") == 0)
						{
							show_tutorial("worldpart_craft_otvorenie2");
							
							// Pri kliku na otvorenie sa menu schova .. a show butto sa spusti v tej obsluhe
							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie2") != 0)
							{
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}

						// x|x|x - craft - speed up
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_otvorenie2") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up") == 0)
						{
							show_tutorial("worldpart_craft_speed_up");

							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up") != 0)
							{
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}

						// x|x|x - craft - speed_up2
						// Nechal som ho v povedomi
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up2") == 0)
						{
							show_tutorial("worldpart_craft_speed_up2");
							
							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up2") != 0)
							{
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}
						
						// x|x|x - cfraft - speed_up3
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up2") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up3") == 0)
						{
							show_tutorial("worldpart_craft_speed_up3");
							
							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up3") != 0)
							{
								BM_MANAGER.refreshni_fazu_hry_VISUAL();
								Button.ENABLE_ALL_BUTTONS = false;
							}
						}

						// x|x|x - cfraft - odznacenie
						if(PlayerPrefs.GetInt("TUTORIAL_worldpart_craft_speed_up3") != 0 && PlayerPrefs.GetInt("TUTORIAL_worldpart_odznacenie") == 0)
						{
							show_tutorial("worldpart_odznacenie");

							if(PlayerPrefs.GetInt("TUTORIAL_worldpart_odznacenie") != 0)
							{
								Button.ENABLE_ALL_BUTTONS = true;
								// Runs once, because odznacenie is stored as 10 and this block
								// needs it to be 0.
								ALL.BM_MANAGER_LINK.increase_bazzar_max_items(1);
								ALL.notification_TEXT("+1 Maximum Bazzar Slot");
							}
						}
					}
				}

				// x|x|x - kolo .. ukazane .. az ked tlacitko je dokonca vidiet na obrazovke
				// Nevytoceny crupier hracovi vyhral  So ked je uz Crupierova vyhras zpospanom pcerpytmi sa ukazu tu conditiony
				if(GameEngine.last_selected_vyhra != "")
				{
					// Buttons stay disabled until the shield button rises above -0.5, then the
					// tutorial is shown.
					if(GameEngine.last_selected_vyhra == "defense" && PlayerPrefs.GetInt("TUTORIAL_vytocenie_defense") == 0)
					{
						Button.ENABLE_ALL_BUTTONS = false; // Takze blokuj tuto fazu.. to je nutne

						if(GameObject.Find("button_shield_automaticaly").transform.localPosition.y > -0.5f)
						{
							// Scale to
							Button.ENABLE_ALL_BUTTONS = true;

							show_tutorial("vytocenie_defense");
						}
					}
					// D - A - A
					if(GameEngine.last_selected_vyhra == "attack" && PlayerPrefs.GetInt("TUTORIAL_vytocenie_attack") == 0)
					{
						Button.ENABLE_ALL_BUTTONS = false; // Takze blokuj tuto fazu.. nech je najskor na obrazovke

						// Waits until Attack_player_choose is scaled past 0.97 before showing
						// anything.
						if(GameObject.Find("Attack_player_choose").transform.localScale.x > 0.97f)
						{
							show_tutorial("vytocenie_attack");
							Button.ENABLE_ALL_BUTTONS = true;

							if(GameObject.Find("button_attack_automaticaly").transform.localPosition.y > 0.2f)
							{
								show_tutorial("vytocenie_attack2");
							}
						}
					}


					if(GameEngine.last_selected_vyhra == "steal" && PlayerPrefs.GetInt("TUTORIAL_vytocenie_steal") == 0)
					{
						Button.ENABLE_ALL_BUTTONS = false; // Takze blokuj tuto fazu.. nech je najskor na obrazovke

						if(GameObject.Find("Attack_player_choose").transform.localScale.x > 0.97f)
						{
							show_tutorial("vytocenie_steal");
							Button.ENABLE_ALL_BUTTONS = true;

							if(GameObject.Find("button_steal_automaticaly").transform.localPosition.y > 0.2f)
							{
								show_tutorial("vytocenie_steal2");
							}
						}
					}
				}


				// x|x|x - Tutorial Events
				if(GameEngine.prebiehajuci_event == "event0" && GameObject.Find("button_give_up").transform.localPosition.y > -1.2f)
				{
					// Forced, so each event tutorial shows over any open one. It is one-shot
					// through its stored flag.
					show_tutorial("vytocenie_event", true);
				}
				if(GameEngine.prebiehajuci_event == "event1" && GameObject.Find("button_give_up").transform.localPosition.y > -1.2f)
				{
					show_tutorial("vytocenie_event2", true);
				}
				if(GameEngine.prebiehajuci_event == "event2" && GameObject.Find("button_give_up").transform.localPosition.y > -1.2f)
				{
					show_tutorial("vytocenie_event3", true);
				}

				// x|x|x - Dalsie typy tutorialov
				if(
					GameEngine.last_selected_vyhra == ""
					&& Camera.main.GetComponent<goTo2>().state == 0)
				{
					// Ukazanie goldu
					if(GameObject.Find("Gold_1") != null && GameObject.Find("Gold_2") != null)
					{
						// money_asteroid_klik is never stored as seen. It repeats, four seconds
						// apart, while both Gold_1 and Gold_2 exist.
						show_tutorial("money_asteroid_klik");
						wait_till_next_tutorial = ALL.fps_current_1sec * 4;
					}

					if(GameObject.Find("Dia_1") != null)
					{
						// Repeats the same way while Dia_1 exists.
						show_tutorial("diamond_asteroid_klik");
						wait_till_next_tutorial = ALL.fps_current_1sec * 4;
					}
				}
			}
		}
	}

	/// <summary>
	/// Enunumeruj fumnkcionalitu cfaz hry.. a odomkni vsetko co pred tym hracovi ziska
	/// final_state - faza hry, ktoru ma hrac nastavit
	/// </summary>
	public void odomkni_vsetko_az_po(int final_state)
	{
		// Blocks are cumulative. For example, final_state 3 applies the >0, >1 and >2 blocks. This
		// method does not write "Faza hry" itself and never clears a flag.
		print("===> odomkni_vsetko_az_po " + final_state);

		// Prvu custom tutorial animaciu zatrac, urdi ju.. AJ to ze sa ma jeden zjavit => kontrolovane cez globalnu premennu = nerefreshuje sa = nezmenia sa grafiky
		if(final_state > 0)
		{
			PlayerPrefs.SetInt("TUTORIAL_asteroidy_klik", 10);
			PlayerPrefs.SetInt("TUTORIAL_enter_the_game_klik", 10);
		}

		// Ak sa pockam na intro..
		if(final_state > 1)
		{
			PlayerPrefs.SetInt("TUTORIAL_travy_asteroid_klik", 10);
			PlayerPrefs.SetInt("TUTORIAL_quests_info", 10);
		}

		// Druhy tutorial a iny tutorial
		if(final_state > 2)
		{
			PlayerPrefs.SetInt("tutorial_1_quest_completed", 1); // Quest
			PlayerPrefs.SetInt("TUTORIAL_money_info_lista", 10); // Tento understand how makes coins info info list
			// Matches the key read in phase 2 when PLAYER_LEVEL is 0.
			PlayerPrefs.SetInt("Wheel_Rolled_0", 10); // Necha textury odomknute..
			PlayerPrefs.SetInt("button_quests_unlocked", 1);
			PlayerPrefs.SetInt("button_koleso_unlocked", 1);
			
			// Nech sa spawne iba uplne prvy fall - vacsi balik
			PlayerPrefs.SetInt("first_money_asteroids_spawned", 1);

			// Seeds the score only if it is still zero, so an existing balance is kept.
			if(PlayerPrefs.GetInt("SCORE") == 0)
			{
				PlayerPrefs.SetInt("SCORE", 1000000);
			}
		}

		// Tretiu fazu.. a proste vsetko = .. f* > do kia
		if(final_state > 3)
		{
			// DIAMONDS FAZA
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty", 10);
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty2", 10);
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty3", 10);
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty4", 10);
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty5", 10);
			PlayerPrefs.SetInt("TUTORIAL_kupenie_rotacii_za_diamanty6", 10);

			// Odomkni
			PlayerPrefs.SetInt("button_purchace_shop_unlocked", 1);
			PlayerPrefs.SetInt("purchace_shop_diamonds_visual_unlocked", 1);

			PlayerPrefs.SetInt("TUTORIAL_quests2_unlocked", 10);

			// Same rule for diamonds: set to 5000 only when the balance is zero.
			if(PlayerPrefs.GetInt("SCORE_DIAMONDS") == 0)
			{
				PlayerPrefs.SetInt("SCORE_DIAMONDS", 5000);
			}
		}

		// Ciferky v pocte aj v score
		// Bazzar faza
		if(final_state > 4)
		{
			PlayerPrefs.SetInt("TUTORIAL_bazzar_otvorenie", 10);
			PlayerPrefs.SetInt("TUTORIAL_bazzar_kupa_in_itemu", 10);
			PlayerPrefs.SetInt("TUTORIAL_bazzar_item_in_pokladanie", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_klik_nan", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_speed_up_build", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_speed_up_build2", 10);

			PlayerPrefs.SetInt("button_bazzar_unlocked", 1);
			PlayerPrefs.SetInt("worldpart_klik_unlocked", 1);
		}

		// Worldparts phase
		if(final_state > 5)
		{
			PlayerPrefs.SetInt("TUTORIAL_worldpart_money_production", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_move", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft_otvorenie", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft_otvorenie2", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft_speed_up", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft_speed_up2", 10);
			PlayerPrefs.SetInt("TUTORIAL_worldpart_craft_speed_up3", 10);
			
			PlayerPrefs.SetInt("worldpart_move_unlocked", 1);
			PlayerPrefs.SetInt("worldpart_craft_unlocked", 1);
		}

		// Worldparts mehu info
		if(final_state > 6)
		{
			
		}
	}

	/// <summary>
	/// Oneskorene zobrazenie tutorialu trava_terraform
	/// </summary>
	public void trava_terraform_delayed()
	{
		// Phase 1 queues this again on each check while travy is non-zero. The first call cancels
		// the others, and after that the stored seen flag stops repeats.
		CancelInvoke("trava_terraform_delayed");
		show_tutorial("trava_terraform");
	}
}
