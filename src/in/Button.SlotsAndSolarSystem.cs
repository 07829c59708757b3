/*
 * Handles the slot machine's spin payment, the sound/music/vibration options, the closing of the
 * rating and daily-bonus windows, the display of store prices, and the solar-system world browser.
 * The browser keeps its state in the static fields below. open_solar_system seeds them from
 * WORLD_MANAGER.CURRENT_WORLD. solar_system_planets_move steps the shown index and retargets
 * WORLD_MAIN. return_to_planet_from_solar_system writes the index back and saves it. Most other
 * data is read from and written to PlayerPrefs and scene objects found by name, so every one of
 * those names must exist in the loaded scene.
 */
using UnityEngine;

public partial class Button : MonoBehaviour {

	/// <summary>
	/// Index of the world shown in the browser. Moving left stops once it reaches -1 and moving
	/// right stops at solar_system_max_world_index, so it stays in -1..19 after any moves. -1 is
	/// the blackened background state with no world drawn.
	/// </summary>
	public static int CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD;
	/// <summary>
	/// Local x given to WORLD_VISUAL_mid on opening, equal to -index*30. For example, world 4 gives
	/// -120, with mid2 at -90 and the sun at -170.
	/// </summary>
	public static int solar_system_posuv;
	/// <summary>
	/// World index at the moment the browser opened. WORLD_MAIN's target x is measured from it as
	/// (this - shown index) * 5.226.
	/// </summary>
	public static int solar_system_posuv_count;
	/// <summary>
	/// Upper bound of the browsable index. The next button hides at or above it, and moving right
	/// does nothing once it is reached.
	/// </summary>
	public static int solar_system_max_world_index = 19;
	/// <summary>
	/// Cleared at the start of every move and set only when the shown index becomes -1.
	/// </summary>
	public static bool solar_system_bg_blackened;
	/// <summary>
	/// The nearer of the two world visuals to the origin on x/y, reassigned by
	/// solar_system_planets_repositioning. It is null until that method first runs.
	/// </summary>
	public static GameObject current_visual_world_mid;
	/// <summary>
	/// The other world visual, which solar_system_planets_move draws the newly reached world into.
	/// </summary>
	public static GameObject current_visual_world_mid2;

	/// <summary>
	/// Casts PurchaseType to PurchaseWithMarket, so the pack must be a market purchase or the cast
	/// throws. When the store's formatted price string is null or empty, the numeric Price is shown
	/// in fixed-point format of the current culture, for example 0.99 becomes "0.99".
	/// </summary>
	public void zisti_cenu_purchase_produktu(string id, TextMesh tm) {
		Soomla.Store.VirtualCurrencyPack pd = PaymentsScript.Instance.GetVirtualCurrencyPackByProductId(id);
		
		string final = "";
		if (string.IsNullOrEmpty(((Soomla.Store.PurchaseWithMarket)pd.PurchaseType).MarketItem.MarketPriceAndCurrency))
			final = ((Soomla.Store.PurchaseWithMarket)pd.PurchaseType).MarketItem.Price.ToString("F");
		else
			final = ((Soomla.Store.PurchaseWithMarket)pd.PurchaseType).MarketItem.MarketPriceAndCurrency;
		tm.text = "" + final;
	}

	public void delayed_daily_bonus_hide() {
		// Cancelling first makes repeated calls restart the 0.75 s timer instead of queueing
		// several hides.
		CancelInvoke ("delayed_daily_bonus_hide2");
		Invoke ("delayed_daily_bonus_hide2", 0.75f);
	}
	public void delayed_daily_bonus_hide2() {
		// goTo2.state indexes its list_of_pos, as return_to_planet_from_solar_system shows, so 0
		// sends the window back to its first listed position.
		GameObject.Find ("daily_bonus_window").GetComponent<goTo2>().state = 0;
	}


	/// <summary>
	/// Turning off the five star colliders and antibutton's collider stops any further rating taps
	/// from registering.
	/// </summary>
	public static void disable_star_rate_buttons() {
		GameObject.Find ("star1").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("star2").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("star3").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("star4").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("star5").GetComponent<BoxCollider> ().enabled = false;

		GameObject.Find ("antibutton").GetComponent<BoxCollider> ().enabled = false;
	}
	public void delayed_rate_game_up() {
		// Speed is raised before state 0 is set so the window moves back quickly, and the visual
		// is reset 1.5 s later after it has left, using the same cancel-then-invoke restart as the
		// daily bonus.
		GameObject.Find ("rate_game_window").GetComponent<goTo2>().speed = 40;
		GameObject.Find ("rate_game_window").GetComponent<goTo2>().state = 0;
		CancelInvoke ("delayed_rate_game_up2");
		Invoke ("delayed_rate_game_up2", 1.5f);
	}
	public void delayed_rate_game_up2() {
		RATE_GAME_SCRIPT.set_default_visual ();
	}
	
	public static void refresh_options_visual() {
		// For sounds and music, a stored 0 shows the B2 overlay sprite. Vibration is inverted, and
		// a stored 0 hides it. A missing key reads as 0, so a fresh install shows B2 on sounds and
		// music and not on vibration.
		if (PlayerPrefs.GetInt("sounds")==0)
		GameObject.Find ("button_sounds_mute").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=true;
		else
		GameObject.Find ("button_sounds_mute").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=false;
		
		if (PlayerPrefs.GetInt("music")==0)
		GameObject.Find ("button_music_mute").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=true;
		else
		GameObject.Find ("button_music_mute").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=false;
		
		if (PlayerPrefs.GetInt("vibration")==0)
		GameObject.Find ("button_music_vibration").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=false;
		else
		GameObject.Find ("button_music_vibration").transform.Find("B2").GetComponent<SpriteRenderer>().enabled=true;
	}
	public static void setAllButtonsInMainHangarActive(GameObject parent, bool active) {
		// GetComponentsInChildren includes the parent itself but skips inactive children, so
		// components under inactive objects keep their state.
		foreach (SpriteRenderer sr in parent.GetComponentsInChildren<SpriteRenderer>())
			sr.enabled = active;
		foreach (MeshRenderer mr in parent.GetComponentsInChildren<MeshRenderer>())
			mr.enabled = active;
		foreach (BoxCollider col in parent.GetComponentsInChildren<BoxCollider>())
			col.enabled = active;
		foreach (SphereCollider col2 in parent.GetComponentsInChildren<SphereCollider>())
			col2.enabled = active;
	}
	public static void setAllButtonsInMainHangarActive(string parent, bool active) {
		// Name-based overload; the named object must be active for GameObject.Find to see it.
		setAllButtonsInMainHangarActive(GameObject.Find(parent), active);
	}
	public static void setAllCollidersActive(string parent, bool active) {
		// Only colliders are switched here, so renderers stay visible while input is blocked.
		foreach (BoxCollider col in GameObject.Find(parent).GetComponentsInChildren<BoxCollider>())
			col.enabled = active;
		foreach (SphereCollider col2 in GameObject.Find(parent).GetComponentsInChildren<SphereCollider>())
			col2.enabled = active;
	}
	public static void setAllButtonScriptsActive(string parent, bool active) {
		// Toggles the Button behaviours themselves and leaves renderers and colliders alone.
		foreach (Button b in GameObject.Find(parent).GetComponentsInChildren<Button>())
			b.enabled = active;
	}

	public static void refresh_options() {
			
			// Sounds drive the main camera's AudioSource and music drives the "music" object's
			// AudioSource. Vibration is only reflected visually by refresh_options_visual.
			if (PlayerPrefs.GetInt("sounds")==0)
			Camera.main.GetComponent<AudioSource>().enabled=false; else
			Camera.main.GetComponent<AudioSource>().enabled=true;
			
			
			if (PlayerPrefs.GetInt("music")==0)
			GameObject.Find("music").GetComponent<AudioSource>().enabled=false; else
			GameObject.Find("music").GetComponent<AudioSource>().enabled=true;
			
			
			
			refresh_options_visual();			
	}
	
	public static void total_start_spin() {
		// Prevents a second spin from starting and charging while the reels are still running.
		if (SLOTS.spinning_in_progress==false)
			total_start_spin2 ();
	}
	
	public static void total_start_spin2() {
			
		
			
				
			// Takes the third space-separated word of the bet label as the total bet, for example
			// "a b 250" gives 250. It throws if the label has fewer than three words or that word
			// is not an integer.
			int integer_total_bet = int.Parse (GameObject.Find ("txt_total_bet").GetComponent<TextMesh>().text.Split(' ')[2]);
		
		// ked sa da zaplatit za rolu
		if (PlayerPrefs.GetInt("money")>=integer_total_bet || PlayerPrefs.GetInt("free_spins") > 0) {
			// 1. mozno sa da zaplati
			
			// sa neda zaplatit? - free spins
			if (PlayerPrefs.GetInt("free_spins")==0) {
			// odcitanie free spinov atd.
			SLOTS.adtime--;
			// Reached only when no free spins remain. When free spins exist they are used first
			// even if money would cover the bet, and the ad counter above drops only on paid
			// spins.
			PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")-integer_total_bet);
			
			// Counts paid spins only; free spins leave it unchanged.
			PlayerPrefs.SetInt("spin_counter", PlayerPrefs.GetInt("spin_counter")+1);
				
				SLOTS.refresh_money();
				
				// jackpot neustale rastie a ked je velky dolezie preskoci na nove cislo pri stopnuti
				PlayerPrefs.SetInt("jackpot",PlayerPrefs.GetInt("jackpot")+Mathf.Max (1,integer_total_bet/10));
				// Random.Range with ints excludes the upper bound, so 5000..9999 is removed. For
				// example, 20010 drops to between 10011 and 15010.
				if (PlayerPrefs.GetInt("jackpot")>20000) {
					PlayerPrefs.SetInt("jackpot", PlayerPrefs.GetInt("jackpot")-Random.Range (5000,10000));
				}
				SLOTS.refresh_jackpot();
			
			
		} else {
		// A free spin costs one free spin and no money, and it skips the jackpot and spin counter.
		PlayerPrefs.SetInt("free_spins",PlayerPrefs.GetInt("free_spins")-1);
		SLOTS.refresh_free_spins();
		}
		// Runs for both paid and free spins once payment is settled.
		SLOTS.start_spinning();
		}
		else // ked sa neda zaplatit za rolu
		{
			// With too little money and no free spins, it drops to one line and bet index 1, then
			// retries through total_start_spin. If lines already reads 1, nothing happens and no
			// spin starts.
			if (PlayerPrefs.GetInt("lines")!=1) {
				print ("|||||||||||||| dosli peniaze, skusam znizit pocet linii o 1");
				Camera.main.GetComponent<SLOTS>().set_lines(1);
				SLOTS.set_bet (1); // bet.index to je index cez index v poli dostupnych stavok
			SLOTS.refresh_money();
			total_start_spin();
			}
		}
	}
	
	public static void open_solar_system() {
	
		// Opening is ignored while the camera's goTo2 is anywhere but state 0.
		if (Camera.main.GetComponent<goTo2>().state!=0) {
			return;
		}

		for (int i=0;i<5;i++) // kvoli disable na 4. a 5. stavy cheat engine package open
        GameEngine.STEP_BACK(false);
		
		// Progress display is deactivated while browsing, and return_to_planet_from_solar_system
		// reactivates it. Both then call CHECK_PROGRESS_AND_SHOW(true).
		WPI_MANAGER.activated = false;
		WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);
		
			ALL.WORLD_MANAGER_LINK.pohupovanie = false;

        // Incremented here and decremented on return, so each open must be paired with one return
        // or the quest button's state drifts.
        GameObject.Find("button_open_quests").GetComponent<goTo2>().state++;
		GameObject.Find("button_open_quests").GetComponent<goTo2>().GetComponent<BoxCollider>().enabled = false;
		
		GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<swipe_worlds_in_solar_system>().enabled = true;
			ALL.WORLD_auto_sizer_LINK.solar_system = true;
		
		// These panels move to state 1 together, and return_to_planet_from_solar_system sets every
		// one of them back to 0.
		GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
        GameObject.Find("button_solar_system").GetComponent<goTo2>().state = 1;
        GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<goTo2>().state = 1;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<goTo2>().state = 1;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<goTo2>().state = 1;
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().state = 1;
        // The same current world seeds both the shown index and the reference count used for
        // WORLD_MAIN's offsets.
        CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD = WORLD_MANAGER.CURRENT_WORLD;
			
			
			solar_system_posuv = -CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD*30;
			solar_system_posuv_count = CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD;
			
			GameObject.Find("WORLD_VISUAL_mid").transform.localPosition = ALL.newVector3(solar_system_posuv,0,GameObject.Find("WORLD_VISUAL_mid").transform.localPosition.z);
			// mid2 sits one 30-unit slot to the right of mid and holds the next world.
			GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition = ALL.newVector3(solar_system_posuv+30,0,GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition.z);
			
			GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 1;
			GameObject.Find("FX_SUN_WHOLE").transform.localPosition = ALL.newVector3(solar_system_posuv-50,0.9f,0);
			// Parenting the sun to WORLD_MAIN makes it travel with the browser. Return moves it to
			// its grandparent, which undoes this only once per open.
			GameObject.Find("FX_SUN_WHOLE").transform.parent = GameObject.Find ("WORLD_MAIN").transform;
			
			ALL.GAMEENGINE_LINK.set_background_automatically_by_situation();

		print ("WORLD_MANAGER.CURRENT_WORLD "+WORLD_MANAGER.CURRENT_WORLD);
		// The name comes from planet_names_<index> and is empty if never stored. txt2 is then
		// copied from txt1 so both show the same name.
		GameObject.Find("solar_system_planet_naming").transform.Find("txt1").GetComponent<TextMesh>().text = PlayerPrefs.GetString("planet_names_"+WORLD_MANAGER.CURRENT_WORLD);
		GameObject.Find("solar_system_planet_naming").transform.Find("txt2").GetComponent<TextMesh>().text = GameObject.Find("solar_system_planet_naming").transform.Find("txt1").GetComponent<TextMesh>().text;
		GameObject.Find("solar_system_planet_naming").GetComponent<scale_by_state>().state = 1;

        // Must run before the label code below, because it assigns current_visual_world_mid and
        // mid2, which are null before the first call.
        solar_system_planets_repositioning();

        // Worlds up to PLAYER_LEVEL are drawn white with no label. Later ones get (4*black +
        // white)/5 = (0.2, 0.2, 0.2, 1) and a "?".
        if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD <= PlayerPrefs.GetInt("PLAYER_LEVEL")) {
            ALL.pom_color = Color.white;
            current_visual_world_mid.transform.Find("txt").GetComponent<TextMesh>().text = "";
        }
        else {
            ALL.pom_color = (Color.black * 4 + Color.white) / 5;
            current_visual_world_mid.transform.Find("txt").GetComponent<TextMesh>().text = "?";
        }
			ALL.WORLD_MANAGER_LINK.set_world_visual(GameObject.Find("WORLD_VISUAL_mid"),CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD, ALL.pom_color, true);

        // Same unlock rule for the following world, index+1, shown in the second visual.
        if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD + 1 <= PlayerPrefs.GetInt("PLAYER_LEVEL")) {
            ALL.pom_color = Color.white;
            current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "";
        }
        else {
            ALL.pom_color = (Color.black * 4 + Color.white) / 5;
            current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "?";
        }
			ALL.WORLD_MANAGER_LINK.set_world_visual(GameObject.Find("WORLD_VISUAL_mid2"),CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD + 1, ALL.pom_color, true);
			
	}
	
	public static void return_to_planet_from_solar_system() {

        print("return_to_planet_from_solar_system");
			
			// Commits the browsed index as the current world, and it is saved under
			// player_CURRENT_WORLD further down.
			WORLD_MANAGER.CURRENT_WORLD = CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD;
			
			WPI_MANAGER.activated = true;
			WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);
		
		ALL.WORLD_MANAGER_LINK.pohupovanie = true;

        // Mirrors the increment in open_solar_system.
        GameObject.Find("button_open_quests").GetComponent<goTo2>().state--;
		GameObject.Find("button_open_quests").GetComponent<goTo2>().GetComponent<BoxCollider>().enabled = true;

		GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<swipe_worlds_in_solar_system>().enabled = false;

			ALL.WORLD_auto_sizer_LINK.solar_system = false;
			ALL.WORLD_auto_sizer_LINK.set_shields_automaticaly();

		GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
        GameObject.Find("button_solar_system").GetComponent<goTo2>().state = 0;
        GameObject.Find("SOLAR_SYSTEM_BUTTONS").GetComponent<goTo2>().state = 0;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<goTo2>().state = 0;
		GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<goTo2>().state = 0;
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().state = 0;
			// Snaps WORLD_MAIN straight to list_of_pos[0] instead of waiting for goTo2 to move it
			// there.
			GameObject.Find ("WORLD_MAIN").transform.position = 
			GameObject.Find ("WORLD_MAIN").GetComponent<goTo2> ().list_of_pos [GameObject.Find ("WORLD_MAIN").GetComponent<goTo2> ().state];
		
		GameObject.Find("WORLD").GetComponent<goTo2>().enabled = true;
		
		GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 0;
		// The particle resize waits ALL.fps_current_1sec before taking effect.
		GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().delay = ALL.fps_current_1sec;
		
			GameObject.Find("button_enter_selected_world").GetComponent<Button>().enabled = false;
		GameObject.Find ("button_enter_selected_world").GetComponent<scale_by_state>().state = 0;
		
		// Local (1000, 1000, 1000) is set while still under WORLD_MAIN. Setting Transform.parent
		// keeps the world position, so the sun stays off-screen after moving up one level.
		GameObject.Find("FX_SUN_WHOLE").transform.localPosition = Vector3.one*1000;
		GameObject.Find("FX_SUN_WHOLE").transform.parent = GameObject.Find("FX_SUN_WHOLE").transform.parent.parent;
		
			GameObject.Find("solar_system_planet_naming").GetComponent<scale_by_state>().state = 0;
		
		// Parks both visuals far off to the left, keeping their z.
		GameObject.Find("WORLD_VISUAL_mid").transform.localPosition = ALL.newVector3(-1000000,0,GameObject.Find("WORLD_VISUAL_mid").transform.localPosition.z);
		GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition = ALL.newVector3(-1000000,0,GameObject.Find("WORLD_VISUAL_mid2").transform.localPosition.z);
		
		PlayerPrefs.SetInt("player_CURRENT_WORLD",WORLD_MANAGER.CURRENT_WORLD);
		ALL.WORLD_MANAGER_LINK.refresh_current_world_visual();
		
	}

    public void solar_system_planets_move(int direction) {
        min_time_to_press_any_button_again = 20;
        // State 1 makes goTo2 head for list_of_pos[1], which is overwritten below with the new
        // target.
        GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().state = 1;
        solar_system_bg_blackened = false;

		if (direction == -1) { // doprava
			// Steps left only down to -1.
			if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD >= 0) {
				CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD--; 

					// For example, opened at world 4 and now at 3 gives a target x of (4-3)*5.226
					// = 5.226.
					GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().list_of_pos[1] = 
					ALL.newVector3( ( solar_system_posuv_count - CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD )*5.226f,0.5f,0); 
				
				// At -1 the background is flagged as blackened and the lens particles stop
				// emitting.
				if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD==-1) {
					solar_system_bg_blackened = true;
					
					GameObject.Find("FX_planet_bg_lens").GetComponent<ParticleSystem>().enableEmission = false;
				}
			}
			
			// Nothing is drawn for -1; otherwise the reached world goes into mid2 with the same
			// white/dark and "?" rule used on opening.
			if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD!=-1) {
                if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD <= PlayerPrefs.GetInt("PLAYER_LEVEL")) {
                    ALL.pom_color = Color.white;
                    current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "";
                }
                else {
                    ALL.pom_color = (Color.black * 4 + Color.white) / 5;
                    current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "?";
                }
				ALL.WORLD_MANAGER_LINK.set_world_visual(current_visual_world_mid2
					,CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD,ALL.pom_color,true);
			}
			
			
			
		} else if (direction == 1) {
			
			// Steps right only up to solar_system_max_world_index. Lens emission is turned back on
			// in case the browser is returning from -1.
			if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD < solar_system_max_world_index) {
				CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD++;

					GameObject.Find("WORLD_MAIN").GetComponent<goTo2>().list_of_pos[1] = 
					ALL.newVector3((solar_system_posuv_count - CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD)*5.226f,0.5f,0);
				
				GameObject.Find("FX_planet_bg_lens").GetComponent<ParticleSystem>().enableEmission = true;
				
                if (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD <= PlayerPrefs.GetInt("PLAYER_LEVEL")) {
                    ALL.pom_color = Color.white;
                    current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "";
                }
                else {
                    ALL.pom_color = (Color.black * 4 + Color.white) / 5;
                    current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text = "?";
                }
				ALL.WORLD_MANAGER_LINK.set_world_visual(current_visual_world_mid2,CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD,ALL.pom_color,true);
			}
		}
		
		
		// Runs for any direction value, including -1, which reads the key planet_names_-1. A
		// direction other than ±1 only refreshes the name and buttons.
		GameObject.Find("solar_system_planet_naming").transform.Find("txt1").GetComponent<TextMesh>().text = PlayerPrefs.GetString("planet_names_"+CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD);
		GameObject.Find("solar_system_planet_naming").transform.Find("txt2").GetComponent<TextMesh>().text = GameObject.Find("solar_system_planet_naming").transform.Find("txt1").GetComponent<TextMesh>().text;
		
			checkset_visual_buttons_left_right (CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD);
	}							

	public void checkset_visual_buttons_left_right(int index) {
			// Below 0, prev is hidden entirely. Otherwise it is enabled and only B1 is shown, with
			// B2 left in whatever state it had.
			if (index<0) {
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<Button>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").transform.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
			} else {
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<Button>().enabled = true;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
			}

			// Same rule for next at or above the maximum index.
			if (index>=solar_system_max_world_index) {
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<Button>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").transform.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
			} else {
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<Button>().enabled = true;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").GetComponent<BoxCollider>().enabled = true;
			GameObject.Find("SOLAR_SYSTEM_BUTTONS_next").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
			}
	}

	public static void solar_system_planets_repositioning() {
		// The two visuals leapfrog by 60 local units, two slots. When both lie left of x = -0.5,
		// mid2 jumps right. When mid is right of 0.5 and mid2 is above -0.5, mid2 jumps left.
		if (current_visual_world_mid != null) {
			if (current_visual_world_mid.transform.position.x + 0.5f < 0)
				if (current_visual_world_mid2.transform.position.x + 0.5f < 0) {
				current_visual_world_mid2.transform.localPosition = ALL.newVector3(
					current_visual_world_mid2.transform.localPosition.x+60,
					0,
					current_visual_world_mid2.transform.localPosition.z
					);
			}
			if (current_visual_world_mid.transform.position.x - 0.5f > 0)
				if (current_visual_world_mid2.transform.position.x + 0.5f > 0) {
				current_visual_world_mid2.transform.localPosition = ALL.newVector3(
					current_visual_world_mid2.transform.localPosition.x-60,
					0,
					current_visual_world_mid2.transform.localPosition.z
					);
			}
		}
		
		// Distances drop z, so the nearer of the two on x/y becomes current_visual_world_mid.
		if (Vector2.Distance(ALL.newVector2(GameObject.Find("WORLD_VISUAL_mid").transform.position.x,GameObject.Find("WORLD_VISUAL_mid").transform.position.y),Vector2.zero)
			< Vector2.Distance(ALL.newVector2(GameObject.Find("WORLD_VISUAL_mid2").transform.position.x,GameObject.Find("WORLD_VISUAL_mid2").transform.position.y),Vector2.zero)) { 
			current_visual_world_mid = GameObject.Find("WORLD_VISUAL_mid");
			current_visual_world_mid2 = GameObject.Find("WORLD_VISUAL_mid2");
		}
		else {
			current_visual_world_mid = GameObject.Find("WORLD_VISUAL_mid2");
			current_visual_world_mid2 = GameObject.Find("WORLD_VISUAL_mid");
		}
		
		// The nearer visual is lifted to y 50 when its local x is at or left of 0.1 -
		// (count+1)*30, which is -149.9 for count 4, or when it lies within 0.2 of WORLD.
		// Otherwise it sits at y 0.
		if (
			current_visual_world_mid.transform.localPosition.x <=
			0.1f - (solar_system_posuv_count+1)*30
			|| Vector2.Distance(current_visual_world_mid.transform.position,GameObject.Find("WORLD").transform.position) < 0.2f
			)
		current_visual_world_mid.transform.localPosition = ALL.newVector3(current_visual_world_mid.transform.localPosition.x,50,current_visual_world_mid.transform.localPosition.z);
		else
		current_visual_world_mid.transform.localPosition = ALL.newVector3(current_visual_world_mid.transform.localPosition.x,0,current_visual_world_mid.transform.localPosition.z);
		
		// Every repositioning also refreshes the enter button.
		solar_system_enter_planet_button_showing ();
	}

	
	public static void solar_system_enter_planet_button_showing() {
		// Entering is offered only when the shown index equals PLAYER_LEVEL exactly; both lower
		// and higher worlds hide it.
		if (PlayerPrefs.GetInt ("PLAYER_LEVEL") != CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD) {
			GameObject.Find ("button_enter_selected_world").GetComponent<Button>().enabled = false;
			GameObject.Find ("button_enter_selected_world").GetComponent<scale_by_state>().state = 0;
		} else {
			GameObject.Find ("button_enter_selected_world").GetComponent<Button>().enabled = true;
			GameObject.Find ("button_enter_selected_world").GetComponent<scale_by_state>().state = 1;
		}
	}

	public void mimize_worlds(GameObject a, GameObject b) {
		// Copies b's bg_13 local rotation onto a's, and does nothing if either lacks that child.
		if (a.transform.Find("bg_13") != null && b.transform.Find ("bg_13") != null) {
		a.transform.Find("bg_13").transform.localEulerAngles = b.transform.Find("bg_13").transform.localEulerAngles;
		}
	}
	
	public void complete_collect_crafted_element(Transform pos = null) {
			
			// zvuk
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_collect = true;
			print ("crafted_elements_button_where_showed_collect "+crafted_elements_button_where_showed_collect);
			// The element type comes from the shown sprite, and the amount is parsed from
			// element_txt, which throws if the text is not an integer.
			ALL.pom_int = GameEngine.premen_element_sprite_na_index (
						crafted_elements_button_where_showed_collect.parent.transform.Find("element").GetComponent<SpriteRenderer>().sprite
						);
			ALL.pom_int2 = int.Parse (crafted_elements_button_where_showed_collect.parent.transform.Find("element_txt").GetComponent<TextMesh>().text);

			// With a target transform, the collect effect starts there. Otherwise a reward effect
			// appears at worldparts_info_txt_odpocet and the effect starts from the element
			// sprite.
			if (pos != null) {

				ALL.spawn_collect_element (ALL.pom_int2, ALL.pom_int, 
					pos.transform.position
					, 0.5f
					);

			}else{


					Instantiate (ALL.GAMEENGINE_LINK.reward_FX_optimized,GameObject.Find("worldparts_info_txt_odpocet").transform.position,new Quaternion());

					ALL.spawn_collect_element (ALL.pom_int2, ALL.pom_int, 
						crafted_elements_button_where_showed_collect.parent.transform.Find("element").transform.position
								, 0.5f
						);

			}

			// Clears this part's craft slot for the current world, for example
			// player_world_2_index_5_CRAFT_ENDING_DATETIME becomes empty and the matching
			// CRAFT_INDEX becomes -1. The refresh calls then redraw it as idle.
			PlayerPrefs.SetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index_of_last_clicked_worldpart+"_CRAFT_ENDING_DATETIME",string.Empty);
			PlayerPrefs.SetInt("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index_of_last_clicked_worldpart+"_CRAFT_INDEX",-1);
			worldparts_craft_refresh();
			WPI_MANAGER.CHECK_PROGRESS_AND_SHOW(true);
    }
}
