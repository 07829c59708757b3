/*
 * Runs GameEngine's per-physics-tick work and the reward wheel. FixedUpdate calls its FU_ helpers
 * in a fixed order (score display and saving, shop camera, countdowns and vibration, honey check,
 * periodic checks), re-lays out the planet buttons when the world moves, and watches the running
 * event. Events are tracked by the shared prebiehajuci_event string ("event0" to "event2")
 * together with prebiehajuci_event_started and end_event; event_give_up tears an event down and
 * delayed_event_destroy removes its objects a second later. The wheel runs in two calls:
 * roztoc_koleso picks a prize and spin angle and stores it in last_selected_vyhra, and
 * ziskaj_vyhru_ukaz_fx later reads it to grant the reward.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public partial class GameEngine : MonoBehaviour {
	
	#region FIXED_UPDATE

	/// <summary>
	/// Keyboard shortcuts. Most keys use GetKeyDown or GetKeyUp and so act once per press; F1 to F7
	/// use GetKey, so they fire on every tick the key is held, and only in debug builds.
	/// </summary>
	public void FU_keyboard_keys(){

		if (Input.GetKeyDown (KeyCode.J)) {
			for(int index=0; index<10; ++index){
				// Ten coin effects. Only the last one gets money_dorovnanie_na_sto set.
				obj = Instantiate(coin_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
				obj.GetComponent<TWEENER>().money_increase = 2;
				if(index==9){
					obj.GetComponent<TWEENER>().money_dorovnanie_na_sto = true;
				}
			}
		}

		if (Input.GetKeyDown (KeyCode.K)) {
			// Adds 10 to the Wheel_Rolled counter of the current PLAYER_LEVEL, then has BM_MANAGER
			// reload spins so the change shows at once.
			PlayerPrefs.SetInt ("Wheel_Rolled_" + UnityEngine.PlayerPrefs.GetInt ("PLAYER_LEVEL"), PlayerPrefs.GetInt ("Wheel_Rolled_" + UnityEngine.PlayerPrefs.GetInt ("PLAYER_LEVEL")) +10);
			ALL.BM_MANAGER_LINK.reload_current_spins();
		}

		if (Input.GetKeyDown (KeyCode.F)) {

			// Spawns the same three honey micro events that the honey-pot wheel event creates.
			create_microEVENT("honey_X");
			create_microEVENT("honey_Y");
			create_microEVENT("honey_Z");

		}
        

		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F1)) {
			hack_player_level_load(1);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F2)) {
			hack_player_level_load(2);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F3)) {
			hack_player_level_load(3);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F4)) {
			hack_player_level_load(4);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F5)) {
			hack_player_level_load(5);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F6)) {
			hack_player_level_load(6);
		}
		if (Debug.isDebugBuild && Input.GetKey (KeyCode.F7)) {
			hack_player_level_load(7);
		}
		
		if (Debug.isDebugBuild && Input.GetKeyDown (KeyCode.F8)) {

			// Wipes every saved preference, then rebuilds a state: twelve item slots for the
			// current world (0 to 5 from bazzar item 1, 6 to 11 from a fixed string), large
			// scores, every unlock flag, and the tutorial stages.
			PlayerPrefs.DeleteAll ();
			for (int index = 0; index <6; index ++) {
				PlayerPrefs.SetString ("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index,((BM_MANAGER)Camera.main.GetComponent (typeof(BM_MANAGER))).get_bazzar_item (1));
			}
			for (int index = 6; index <12; index ++) {
				PlayerPrefs.SetString ("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index,"Grander,ND,out,,1,1500");
			}
			
			PlayerPrefs.SetInt("SCORE",9000000);
			PlayerPrefs.SetInt("SCORE_DIAMONDS",9900);
			
			PlayerPrefs.SetString("Player start play datetime",ALL.DATETIME_NOW.ToString());
			PlayerPrefs.SetInt("Faza hry",10);
			// RELOAD_SCENE returns normally, so the PlayerPrefs writes below it still run within
			// this call.
			RELOAD_SCENE(true);
			
			PlayerPrefs.SetString("PLAYER_NAME","full");
			
			PlayerPrefs.SetString("nebula_way_unlocked_0","");
			PlayerPrefs.SetString("nebula_way_unlocked_11","");
			PlayerPrefs.SetString("nebula_way_unlocked_12","");
			PlayerPrefs.SetString("nebula_way_unlocked_21","");
			PlayerPrefs.SetString("nebula_way_unlocked_22","");
			PlayerPrefs.SetString("nebula_way_unlocked_23","");
			PlayerPrefs.SetString("nebula_way_unlocked_31","");
			PlayerPrefs.SetString("nebula_way_unlocked_32","");
			PlayerPrefs.SetString("nebula_way_unlocked_41","");
			PlayerPrefs.SetString("nebula_way_unlocked_42","");
			PlayerPrefs.SetString("nebula_way_unlocked_51","");
			PlayerPrefs.SetString("nebula_way_unlocked_52","");
			PlayerPrefs.SetString("nebula_way_unlocked_53","");

			PlayerPrefs.SetInt("worldpart_upgrade_unlocked",1);
			PlayerPrefs.SetInt("worldpart_craft_unlocked",1);
			PlayerPrefs.SetInt("worldpart_move_unlocked",1);
			PlayerPrefs.SetInt("worldpart_klik_unlocked",1);
			PlayerPrefs.SetInt("button_purchace_shop_unlocked",1);
			PlayerPrefs.SetInt("button_spaceship_unlocked",1);
			PlayerPrefs.SetInt("button_nebula_travel_unlocked",1);
			PlayerPrefs.SetInt("button_solar_system_unlocked",1);
			PlayerPrefs.SetInt("button_quests_unlocked",1);
			PlayerPrefs.SetInt("button_bazzar_unlocked",1);
			PlayerPrefs.SetInt("button_missions_unlocked",1);
			PlayerPrefs.SetInt("button_koleso_unlocked",1);

			PlayerPrefs.SetInt("tutorial_1_quest_completed",1);
			PlayerPrefs.SetInt("TUTORIAL_money_info_lista",10);
			PlayerPrefs.SetInt("TUTORIAL_quests2_unlocked",10);
			PlayerPrefs.SetInt("TUTORIAL_bazzar_otvorenie",10);
			PlayerPrefs.SetInt("TUTORIAL_quests_info",10);

			PlayerPrefs.SetInt("Wheel_Rolled_0",10);
			PlayerPrefs.SetInt("button_quests_unlocked",1);
			PlayerPrefs.SetInt("button_bazzar_unlocked",1);
			PlayerPrefs.SetInt("button_koleso_unlocked",1);

		}
		
		if (Input.GetKeyDown (KeyCode.B)) {
			
			all_event_destroy();

		}

		if (Input.GetKeyDown (KeyCode.N)) {
			NIEJE_NIC_OTVORENE();
		}
		
		if (Input.GetKeyUp (KeyCode.I)) {
			// Only a timer above 5 is cut, and always by 200, so a timer at 150 ends at -50.
			if(goldball_timer > 5){
				goldball_timer -=200;
			}
		}

		if (Input.GetKeyUp (KeyCode.O)) {
			
			if(ballrain_timer > 5){
				ballrain_timer -=200;
			}

		}

	}

	public void delete_missions(){
		// Assigns a new empty list rather than clearing the old one, so any other reference to the
		// previous list keeps its contents.
		missions_WAITING = new List<string>();		
	}

	/// <summary>
	/// Per-tick countdowns and one-shot vibration requests.
	/// </summary>
	public void FU_rozne_pocitadla(){
		
		if (itemScript.unable_to_buy_timer > 0) {
			itemScript.unable_to_buy_timer --;
		}
		
		if (exit_countdown > 0) {
			exit_countdown --;
			
			// Only the tick that brings exit_countdown from 1 to 0 closes the exit confirmation.
			// It disables its colliders and button scripts and sets the dimmed background and
			// bottom window to state 0.
			if (exit_countdown == 0) {
				
				Button.setAllCollidersActive("exit_confirmation", false);
				Button.setAllButtonScriptsActive("exit_confirmation", false);
				
				GameObject.Find("bg_exit_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 0;
				GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state = 0;
			}
		}
		
		if (vibration) {
			// Each flag is cleared as it is consumed, so setting it once gives one pulse (25 for
			// normal, 100 for strong). Nothing pulses while vibration is off.
			if (tick_vibration) {
				tick_vibration = false;
				Vibration.Vibrate(25);
			}
			
			if (tick_strong_vibration) {
				tick_strong_vibration = false;
				Vibration.Vibrate(100);
			}
		}
		
	}

	/// <summary>
	/// Static, so it reads spin counts from the BM_MANAGER on the main camera. It writes "current /
	/// max" to one label and the bare values to four others.
	/// </summary>
	public static void refresh_spins_info(){
		GameObject.Find("spins_text").GetComponent<TextMesh>().text = string.Empty+Camera.main.GetComponent<BM_MANAGER>().current_spins +" / " +Camera.main.GetComponent<BM_MANAGER>().current_spins_max;
		GameObject.Find("spins_current_txt").GetComponent<TextMesh>().text = string.Empty+Camera.main.GetComponent<BM_MANAGER>().current_spins;
		GameObject.Find("spins_current_txt2").GetComponent<TextMesh>().text = string.Empty+Camera.main.GetComponent<BM_MANAGER>().current_spins;
		GameObject.Find("spins_maximum_txt").GetComponent<TextMesh>().text = string.Empty+Camera.main.GetComponent<BM_MANAGER>().current_spins_max;
		GameObject.Find("spins_maximum_txt2").GetComponent<TextMesh>().text = string.Empty+Camera.main.GetComponent<BM_MANAGER>().current_spins_max;
	}

	public void FU_misc_checks_every_1_sec(){

		// Runs on ticks where ALL.timer is a multiple of ALL.fps. The spin labels are rewritten
		// only when current_spins differs from the value seen at the previous check.
		if (ALL.timer % (ALL.fps*1) == 0) {
			if(Camera.main.GetComponent<BM_MANAGER>().current_spins != current_spins_old){
				current_spins_old = Camera.main.GetComponent<BM_MANAGER>().current_spins;
				refresh_spins_info();
			}

			skontroluj_ci_je_nieco_nove_v_shopoch();

			set_background_automatically_by_situation();


		}
	}

	public void FU_misc_checks_every_XYZ_sec(){
		
		// The period comes from the saved reconnecting_timer value. Setting VYPNI_INTERNET to
		// "OFF" turns the whole check off.
		if (ALL.timer % (ALL.fps*PlayerPrefs.GetInt("reconnecting_timer")) == 0 && PlayerPrefs.GetString("VYPNI_INTERNET") != "OFF") {

			if(Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork && Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork){

				// Offline with no DisConnected object on screen: the counter is reset and the
				// scene reloaded, which presumably brings up the offline screen.
				if(GameObject.Find("DisConnected") == null){
					PlayerPrefs.SetInt("reconnecting_counter",0);
					RELOAD_SCENE(true);
				}else{

					// Offline with the indicator shown: each check bumps the counter and cycles
					// the sprite through disconnected_list entries 1 to 4 by counter mod 4 (0
					// gives 1, 1 gives 2, 2 gives 3, 3 gives 4). A counter of 6 gives 6 % 4 = 2,
					// so entry 3.
					PlayerPrefs.SetInt("reconnecting_counter",PlayerPrefs.GetInt("reconnecting_counter") +1);
					int rec = PlayerPrefs.GetInt("reconnecting_counter");
					GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.disconnected_list[1];
					if(rec % 4 == 1){ GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.disconnected_list[2]; }
					else if(rec % 4 == 2){ GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.disconnected_list[3]; }
					else if(rec % 4 == 3){ GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.disconnected_list[4]; }
				}
				
			}else{
				
				// A non-zero counter means the game was offline at a previous check, so coming
				// back online reloads the scene once and resets the counter.
				if(PlayerPrefs.GetInt("reconnecting_counter") != 0){
					PlayerPrefs.SetInt("reconnecting_counter",0);
					RELOAD_SCENE(true);
				}
				
			}
		}
	}

	public void RELOAD_SCENE(bool znovu){
		// The flag is ignored; this always loads scene index 0.
		Application.LoadLevel(0);
	}

	public void delay_honey_end(){
		// end_event is raised after 2 seconds, and FixedUpdate then calls event_give_up while an
		// event is marked started.
		Invoke("delay_honey_end2",2f);
	}

	public void delay_honey_end2(){
		end_event = true;
	}

	public void event_give_up(bool result=false){
		
		// Counted for every event, so the check for a count of 1 below fires on the first event
		// ever ended, if that event is the rainbow one.
		PlayerPrefs.SetInt("PLAYER_events_completed",PlayerPrefs.GetInt("PLAYER_events_completed")+1);

		if (prebiehajuci_event == "event0") {//rainbow event
			// Stops the repeating cloud spawners before the remaining clouds and rainbows are sent
			// away.
			CancelInvoke ("create_microBONUS_OBLAKY");
			CancelInvoke ("create_microBONUS_OBLAKY_BIG");
			
			foreach (BallClickButton ball in FindObjectsOfType(typeof(BallClickButton))) {
				if(ball.gameObject.GetComponent<middleBallMagnet>() != null){
					
					if(ball.oblak || ball.oblak_big){
						// Clouds get their magnet pull reversed to -40 and health 50. Rainbows get
						// health 50, timeToLive 41 and no explosion prefab.
						ball.gameObject.GetComponent<middleBallMagnet>().inverse = -40;
						ball.health = 50;
					}
					if(ball.rainbow){
						ball.health = 50;
						ball.timeToLive = 41;
						ball.explo_prefab = null;
					}
				}
			}

			// Only the rainbow branch clears prebiehajuci_event_started and turns off the
			// lightning particle emission.
			prebiehajuci_event_started = false;
			FX_lightning_obj_ref.GetComponent<ParticleSystem>().enableEmission = false;

			if(PlayerPrefs.GetInt("PLAYER_events_completed") == 1){
				ALL.notification_TEXT("+2 Bonus Max Spins Gift");
				ALL.spins_max_increase (2,GameObject.Find ("WORLD").transform.position,0.6f);
				SHOW_PLAYER_OWNED_SPINS_TOP_INFO();
			}
			
		}//end rainbow event
		
		if (prebiehajuci_event == "event1") {//honey pots event
			
			foreach (BallClickButton ball in FindObjectsOfType(typeof(BallClickButton))) {
				if(ball.honey){
					// Honey balls are expired at once by setting timeToLive to 0.
					ball.timeToLive = 0;
				}
			}
			
		}//end honey pots event
		
		if (prebiehajuci_event == "event2") {//nature event

			foreach (BallClickButton ball in FindObjectsOfType(typeof(BallClickButton))) {
				if(ball.nature){
					ball.health = 50;
					ball.explo_prefab = null;
				}
				if(ball.nature_ruza){
					ball.health = 50;
					ball.explo_prefab = null;
				}
				// Applies to every BallClickButton, not only nature ones.
				ball.timeToLive = 200;
			}

			foreach (GameObject obj in GameObject.FindGameObjectsWithTag("event2")) {
				if(obj.GetComponent<middleBallMagnet>()!=null){
					// Tagged nature objects with a magnet are pushed outward, with their inverse
					// value tripled.
					obj.GetComponent<middleBallMagnet>().move_out = true;
					obj.GetComponent<middleBallMagnet>().inverse *= 3;
				}
			}

		}//end nature event



		//zrus antiworld_coliders
		GameObject.Find("antiworld_collision").GetComponent<BoxCollider>().enabled = false;
		// Shared teardown for all events. It resets end_event so FixedUpdate does not call this
		// again, clears the event name, and destroys the event objects one second later.
		end_event = false;
		ALL.SOUNDTRACK_LINK.event_speed_up = false;
		prebiehajuci_event = string.Empty;

		//vymaz eventove buble
		Invoke ("delayed_event_destroy", 1.0f);

		// Brings back the GUI hidden when the event started and raises the bottom shops.
		GameObject.Find("button_options").GetComponent<Button>().animshow_most_GUI();
		GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;

	}



	/// <summary>
	/// Removes rainbow and cloud objects (tag event0) and nature objects (tag event2) at once, then
	/// zeroes their static counts so the FixedUpdate checks on those counts see an empty field.
	/// </summary>
	public void delayed_event_destroy(){
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("event0")) {
			if(obj.GetComponent<BallClickButton>()!=null){
				if(obj.GetComponent<BallClickButton>().rainbow){
					// should_end_event is cleared on rainbows before they are destroyed, since
					// create_microBONUS_RAINBOW sets it to true.
					obj.GetComponent<BallClickButton>().should_end_event = false;
				}


			}
			DestroyImmediate (obj);
		}
		BallClickButton.oblak_count = 0;
		BallClickButton.rainbow_count = 0;
		foreach (GameObject obj in GameObject.FindGameObjectsWithTag("event2")) {
			DestroyImmediate (obj);
		}
		BallClickButton.nature_count = 0;

		// After event_give_up the name is already empty, so this sets end_event only when called
		// while event2 is still current, e.g. through all_event_destroy.
		if (prebiehajuci_event == "event2") {
			end_event = true;
		}

		prebiehajuci_event = string.Empty;
	}

	/// <summary>
	/// Does the same cleanup as delayed_event_destroy, then also destroys honey balls and zeroes
	/// their count.
	/// </summary>
	public void all_event_destroy(){
		delayed_event_destroy();
		foreach (BallClickButton ball in FindObjectsOfType(typeof(BallClickButton))) {
			if(ball.honey){
				DestroyImmediate (ball.gameObject);
			}
		}
		BallClickButton.honey_count = 0;
	}

	public void create_microBONUS_RAINBOW(){
		obj = Instantiate(microEvent_rainbow);
		// The 0 to 360 value goes straight into Mathf.Sin and Mathf.Cos, which take radians. X and
		// Y each draw their own radius of 200 to 299 divided by 20, that is 10 to 14.95 units, so
		// the spawn point is not on a fixed circle.
		uhol = UnityEngine.Random.Range(0f, 360f);
		obj.transform.position = ALL.WORLD_LINK.position + newVector3(Mathf.Sin(uhol) * (UnityEngine.Random.Range(200,300) / 20.0f), Mathf.Cos(uhol) * (UnityEngine.Random.Range(200,300) / 20.0f), -14.4f);
		obj.GetComponent<BallClickButton>().rainbow = true;
		obj.GetComponent<BallClickButton>().should_end_event = true;
	}

	/// <summary>
	/// Turns the shop camera off a set number of ticks after the shop closes.
	/// </summary>
	public void FU_optimalizacie_shop_camery() {

		if (!Shop_HideShow.open) {
			// Starting from a timeout of 5, ticks take it 4, 3, 2, 1, 0, and the camera is
			// disabled at 0. The next tick moves it to -1, after which the countdown stops.
			if (shop_camera_timeout >= 0) {
				shop_camera_timeout--;

				if(shop_camera_timeout == 0){
					GameObject.Find("shop_camera").GetComponent<Camera>().enabled = false;

				}

			}
		} else {

			// A timeout below max means the camera may have been disabled, so it is re-enabled
			// before the reset.
			if(shop_camera_timeout != shop_camera_timeout_max){
				GameObject.Find("shop_camera").GetComponent<Camera>().enabled = true;
			}

			shop_camera_timeout = shop_camera_timeout_max;
		}

	}

	public void FU_CHECKS_WHEN_SCORE_CHANGES(){
		if (SCORE_old != SCORE) {
			// Text changes at once when SCORE changes. A change only to diamonds waits for the
			// save below.
			link_SCORE.text = pridaj_ciarky(SCORE);
			link_SCORE_DIAMONDS.text = string.Empty+SCORE_DIAMONDS;
		}

		// Saves to PlayerPrefs on every sixth tick at most. The _old values are updated only here,
		// so the text above is rewritten on each tick until the save.
		if (ALL.timer % (6) == 0) {
			if (SCORE_old != SCORE || SCORE_DIAMONDS_old != SCORE_DIAMONDS) {
				
				PlayerPrefs.SetInt ("SCORE", SCORE);
				PlayerPrefs.SetInt ("SCORE_DIAMONDS", SCORE_DIAMONDS);
				
				SCORE_old = SCORE;
				SCORE_DIAMONDS_old = SCORE_DIAMONDS;
				link_SCORE.text = pridaj_ciarky(SCORE);
				link_SCORE_DIAMONDS.text = string.Empty+SCORE_DIAMONDS;
			}
		}
	}

	/// <summary>
	/// Adds thousands separators for non-negative values. For 1234567 the length is 7, so (7-1)/3 =
	/// 2 commas. A comma goes in at 4 ("1234,567"), then at 1 ("1,234,567"). Going right to left
	/// keeps the earlier positions valid.
	/// </summary>
	public string pridaj_ciarky(int skore){
		cislo = string.Empty + skore;
		pocet_ciariek = (cislo.Length - 1) / 3;
		vtext = cislo;
		for (int i = 1; i <= pocet_ciariek; i++) {
			vtext = vtext.Insert(cislo.Length - 3 * i, ",");
		}
		return vtext;
	}

	public void FixedUpdate() {

		FU_CHECKS_WHEN_SCORE_CHANGES();
		FU_optimalizacie_shop_camery();
		FU_rozne_pocitadla();
		FU_honey_check();
		FU_misc_checks_every_1_sec();
		FU_misc_checks_every_XYZ_sec();
		
		// Buttons around the planet are re-placed only when the world moved more than 0.001, using
		// the last layout chosen (in, out or mid).
		if (Vector3.Distance (world_pos_old, ALL.WORLD_LINK.transform.position) > 0.001f) {
			
			if(posledne_umiestnenie_chooseov == "in"){
				umiestni_tlacitka_okolo_planety_in();
			}else if(posledne_umiestnenie_chooseov == "out"){
				umiestni_tlacitka_okolo_planety_out();
			}else if(posledne_umiestnenie_chooseov == "mid"){
				umiestni_tlacitka_okolo_planety_mid();
			}
		}
		world_pos_old = ALL.WORLD_LINK.transform.position;
		
		
		if (prebiehajuci_event_started) {
			// End requested: tear down now. Otherwise the rainbow event spawns a new rainbow
			// whenever no cloud or rainbow is left, and the nature event ends once no nature
			// object remains.
			if(end_event){
				
				event_give_up(true);
			}else{
				
				if (prebiehajuci_event == "event0" ) {//rainbow
					
					if(BallClickButton.oblak_count == 0 && BallClickButton.rainbow_count == 0){
						create_microBONUS_RAINBOW();
					}
					
				} else if(prebiehajuci_event == "event2"){
					if(BallClickButton.nature_count == 0){
						end_event = true;
					}
				}
				
			}
		}
		
	}

	#endregion FIXED_UPDATE

	public void roztoc_koleso(){
		
		// The chosen prize fixes the angle, and the angle call also records the prize for
		// ziskaj_vyhru_ukaz_fx.
		KOLESO_obj.GetComponent<KOLESO_ROTATION_SCRIPT>().startSpinningToRot(urci_uhol_podla_vyhry(urci_vyhru_v_kolese()));
	}

	public string urci_vyhru_v_kolese(){
		
		// A held keypad key 1 to 8 forces the matching prize.
		if(Input.GetKey(KeyCode.Keypad1)){
			return "money_common";
		}
		if(Input.GetKey(KeyCode.Keypad2)){
			return "money_rare";
		}
		if(Input.GetKey(KeyCode.Keypad3)){
			return "money_epic";
		}
		if(Input.GetKey(KeyCode.Keypad4)){
			return "event";
		}
		if(Input.GetKey(KeyCode.Keypad5)){
			return "attack";
		}
		if(Input.GetKey(KeyCode.Keypad6)){
			return "defense";
		}
		if(Input.GetKey(KeyCode.Keypad7)){
			return "steal";
		}
		if(Input.GetKey(KeyCode.Keypad8)){
			return "resources";
		}
		
		int i = UnityEngine.Random.Range(0, 1000);
		
		// If this world has a saved comma-separated script, prizes follow it in order while the
		// saved index is within it, and after that come as random entries from it. The list
		// "event,money_common" gives event, then money_common, then random picks. The index is
		// advanced on every call.
		if(UnityEngine.PlayerPrefs.GetString("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_list") != string.Empty){
			int rolling_index = UnityEngine.PlayerPrefs.GetInt("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_index");
			UnityEngine.PlayerPrefs.SetInt("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_index",rolling_index+1);
			int rolling_count = UnityEngine.PlayerPrefs.GetString("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_list").Split(new Char[]{','}).Length;
			if(rolling_index >= rolling_count){
				return UnityEngine.PlayerPrefs.GetString("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_list").Split(new Char[]{','})[UnityEngine.Random.Range(0,rolling_count)];
			}
			return UnityEngine.PlayerPrefs.GetString("LEVEL_"+WORLD_MANAGER.CURRENT_WORLD+"wheel_rolling_list").Split(new Char[]{','})[rolling_index % rolling_count];
		}
		
		// Random.Range(0, 1000) gives 0 to 999, so the weights per thousand are 350 common, 150
		// rare, 50 epic, 80 event, 120 attack, 120 defense, 80 steal and 50 resources (950 to
		// 999). The "undefined" fallback is reached only for values outside 0 to 1000.
		if (i >= 0 && i <350) {
			return "money_common";
		} else if (i >= 350 && i <500) {
			return "money_rare";
		} else if (i >= 500 && i <550) {
			return "money_epic";
		} else if (i >= 550 && i <630) {
			return "event";
		} else if (i >= 630 && i <750) {
			return "attack";
		} else if (i >= 750 && i <870) {
			return "defense";
		} else if (i >= 870 && i <950) {
			return "steal";
		} else if (i >= 950 && i <= 1000) {
			return "resources";
		}
		
		UnityEngine.MonoBehaviour.print ("koleso problem");
		return "undefined";
		
	}

	public float urci_uhol_podla_vyhry(string vyhra){
		
		UnityEngine.MonoBehaviour.print("koleso roztocenie = "+vyhra);
		
		// Stored before the angle is chosen, so any prize string, even one with no sector, becomes
		// the pending reward.
		last_selected_vyhra = vyhra;
		
		// Each prize owns a 45 degree sector starting at the base angle below. A float offset of
		// 15 to 41 keeps the stop at least 4 degrees from both edges; money_rare with offset 20
		// stops at 110.
		float i = UnityEngine.Random.Range(15f, 41f);
		
		if (vyhra == "resources") {
			return 135+i;
		} else if (vyhra == "event") {
			return 45+i;
		} else if (vyhra == "money_common") {
			return 270+i;
		} else if (vyhra == "steal") {
			return 0+i;
		} else if (vyhra == "attack") {
			return 225+i;
		} else if (vyhra == "money_rare") {
			return 90+i;
		} else if (vyhra == "defense") {
			return 315+i;
		} else if (vyhra == "money_epic") {
			return 180+i;
		} 
		
		return 0;
		
	}

	public void ziskaj_vyhru_ukaz_fx(){
		// Effects spawn midway between the wheel and its arrow.
		Vector3 koleso_pos = (GameObject.Find("koleso").transform.position + GameObject.Find("koleso_sipka").transform.position)/2;
		if (last_selected_vyhra == "money_common") {
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_money = true;
			Instantiate(FX_level_up,koleso_pos,Quaternion.identity);
			// Common gives 25 coins at 4 each. Rare gives 41 at 6 plus one at 4. Epic gives 50 at
			// 30. Resources give one slow diamond.
			for(int index=0; index<25; ++index){
				obj = Instantiate(coin_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
				obj.GetComponent<TWEENER>().money_increase = 4;
			}
			GameObject.Find("button_UP").GetComponent<goTo2>().state = 1;
		}
		else if (last_selected_vyhra == "money_rare") {
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_money = true;
			Instantiate(FX_level_up,koleso_pos,Quaternion.identity);
			for(int index=0; index<41; ++index){
				obj = Instantiate(coin_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
				obj.GetComponent<TWEENER>().money_increase = 6;
			}
			obj = Instantiate(coin_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
			obj.GetComponent<TWEENER>().money_increase = 4;
			GameObject.Find("button_UP").GetComponent<goTo2>().state = 1;
		}
		else if (last_selected_vyhra == "money_epic") {
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_money = true;
			Instantiate(FX_level_up,koleso_pos,Quaternion.identity);
			for(int index=0; index<50; ++index){
				obj = Instantiate(coin_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
				obj.GetComponent<TWEENER>().money_increase = 30;
			}
			GameObject.Find("button_UP").GetComponent<goTo2>().state = 1;
		}
		else if (last_selected_vyhra == "resources") {
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_dia = true;
			Instantiate(reward_FX2_blue,koleso_pos,Quaternion.identity);
			for(int index=0; index<1; ++index){
				obj = Instantiate(dia_fx_prefab,ALL.newVector3(0, -3.8f, -80),Quaternion.identity);
				obj.GetComponent<TWEENER>().dia_increase = 1;
				obj.GetComponent<TWEENER>().multiply_hybnost = 0.5f;
				obj.GetComponent<TWEENER>().speed *= 0.1f;
			}
			GameObject.Find("button_UP").GetComponent<goTo2>().state = 1;
		}
		
		if (last_selected_vyhra == "event") {
			
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_event = true;
			
			int r = UnityEngine.Random.Range(0, 3);
			
			// A repeat of the last event is re-rolled only once, so the same event can still come
			// twice in a row.
			if(r == UnityEngine.PlayerPrefs.GetInt("last_event")){
				r = UnityEngine.Random.Range(0, 3);
			} 
			
			
			// The very first wheel event is always 0, the rainbow event.
			if(UnityEngine.PlayerPrefs.GetString("first_event") == string.Empty){
				UnityEngine.PlayerPrefs.SetString("first_event","done");
				r = 0;
			}
			
			UnityEngine.PlayerPrefs.SetInt("last_event",r);
			
			// This name is what event_give_up and FixedUpdate match against; r 1 is the honey-pot
			// event.
			prebiehajuci_event  = "event"+r;
			UnityEngine.MonoBehaviour.print("vyhra "+prebiehajuci_event);
			
			if(r ==0){
				Instantiate(reward_FX2_blue,koleso_pos,Quaternion.identity);
			}
			if(r ==1){
				Instantiate(reward_FX2_orange,koleso_pos,Quaternion.identity);
				create_microEVENT("honey_X");
				create_microEVENT("honey_Y");
				create_microEVENT("honey_Z");
			}
			if(r ==2){
				Instantiate(reward_FX2_green,koleso_pos,Quaternion.identity);
			}

			GameObject.Find("button_give_up").GetComponent<goTo2>().state = 1;
			GameObject.Find("button_options").GetComponent<Button>().animhide_most_GUI();

			// The event start is delayed 0.3 seconds, after the give-up button is raised and the
			// GUI hidden.
			Invoke("delayed_event_start",0.3f);
			
		}
		
		
		if (last_selected_vyhra == "attack") {
			
			// Attack and steal do the same thing here: hide the GUI, disable all buttons, close
			// both top menus, and call PLAYER_HAS_ATTACK 0.75 seconds later. They differ only in
			// the sound flag.
			GameObject.Find("button_options").GetComponent<Button>().animhide_most_GUI();
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_attack = true;

			Button.ENABLE_ALL_BUTTONS = false;
			Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
			Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();			

			//odlozene pre to zvukove show up
			Invoke("PLAYER_HAS_ATTACK",0.75f);
			
		} else if (last_selected_vyhra == "steal") {
			
			GameObject.Find("button_options").GetComponent<Button>().animhide_most_GUI();
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_steal = true;

			Button.ENABLE_ALL_BUTTONS = false;
			Button.TOTAL_CLOSE_MAIN_LEFT_TOP();
			Button.TOTAL_CLOSE_MAIN_RIGHT_TOP();			
			
			//odlozene pre to zvukove show up
			Invoke("PLAYER_HAS_ATTACK",0.75f);
			
		} else if (last_selected_vyhra == "defense") {
			ALL.SOUND_MANAGER_LINK.zvuk_koleso_reward_defend = true;
			// Defense shows the shield buttons around the planet and places shields automatically
			// before its delayed screen.
			zapni_tlacitka_okolo_planety("shields");			
			last_selected_vyhra = "defense";
			
			ALL.WORLD_auto_sizer_LINK.set_shields_automaticaly();
			
			GameObject.Find("button_options").GetComponent<Button>().animhide_most_GUI();
			GameObject.Find("button_shield_automaticaly").GetComponent<goTo2>().state = 1;
			Invoke("delayed_defense_show",0.8f);

		}else{
			// Every prize other than attack, steal and defense clears the pending prize here,
			// since its reward is already granted.
			last_selected_vyhra = string.Empty;
		}

		// Frees the wheel for use again and raises its button 0.2 seconds later.
		Button.koleso_je_pouzivane = false;
		Invoke("delayed_button_koleso_UP",0.2f);

	}

}
