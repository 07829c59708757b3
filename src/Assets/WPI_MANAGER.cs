/*
 * Drives the overlay icons for the 13 world item slots. On each pass it works out how much money
 * each occupied slot has earned since its last collection, and whether a build, upgrade or craft
 * is running there. It then sets icon sprites, scale states and progress bars to match. All state
 * lives in static fields, so FixedUpdate and outside callers share it. CHECK_PROGRESS_AND_SHOW is
 * the hub: the collect and finish methods change saved dates and then call it again. The flags in
 * nieco_sa_deje_indexes decide which slots get their busy check on the next pass.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WPI_MANAGER : MonoBehaviour {



	/// <summary>
	/// Set on a slot icon when its earned money is high enough to show; craft_collect_sprite
	/// replaces it once a craft's end time has passed.
	/// </summary>
	public Sprite money_collect_sprite;
	public Sprite craft_collect_sprite;

	/// <summary>
	/// Shown on a slot whose building end time has passed, until finish_building clears the dates.
	/// </summary>
	public Sprite finish_building_sprite;
	public Sprite finish_upgrade_sprite;

	/// <summary>
	/// Indexed in parallel: a craft's CRAFT_ELEMENT_TYPE_INDEX picks one background and one bar,
	/// and a running building always uses entry 7, so both arrays need at least eight entries and
	/// one for each element type index in use.
	/// </summary>
	public Sprite[] loading_bgs;
	public Sprite[] loading_bars;

	/// <summary>
	/// One flag per slot, 13 in all, filled in Start; only flagged slots get the build, upgrade and
	/// craft check, and that check writes back whether anything was still happening there.
	/// </summary>
	public   static List <bool> nieco_sa_deje_indexes;
	/// <summary>
	/// Scratch result of the busy check for the slot being processed; copied into
	/// nieco_sa_deje_indexes at the end of that slot's check.
	/// </summary>
	public   static bool nieco_sa_dialo;

	/// <summary>
	/// Seconds left on the craft shown in the info panel, as end time minus now; read when pricing
	/// the speed-up.
	/// </summary>
	public static int aktualne_odpocitavanie_craftenia_sec;

	/// <summary>
	/// Throttles the money calculation: after a pass computes money, periodic refreshes skip it
	/// until FixedUpdate has counted this counter back to zero (five seconds' worth of ticks),
	/// unless the caller passes money_override true.
	/// </summary>
	public static int peniaze_kontroluj_max_raz_za_kolko_tickov_max = ALL.fps * 5;
		public static int peniaze_kontroluj_max_raz_za_kolko_tickov_counter = 0;
	/// <summary>
	/// FixedUpdate calls CHECK_PROGRESS_AND_SHOW(false) whenever ALL.timer is a multiple of this.
	/// </summary>
	public static int obnovovacia_frekvencia_tickov = 60;
	
	/// <summary>
	/// The collect icon appears when earnings exceed 250 or reach 75% of the slot's cap; with a cap
	/// of 100, earning 75 already shows it.
	/// </summary>
	public static int min_suma_pre_show = 250;
	public static float min_suma_pre_show_perc = 0.75f;
	
	public static int jeden_penazny_tick_kazdych_x_sekund = 20;
	/// <summary>
	/// Share of the slot's price (field 5 of its saved string) that becomes its earning cap: a
	/// price of 2000 gives a cap of 100.
	/// </summary>
	public static float penazna_odmena_kazdeho_ticku_je_castinou_ceny = 0.05f;
	/// <summary>
	/// These three rates are read only by postupne_zarabanie3.
	/// </summary>
	public static float rychlost_zarabania__prve_dve_minuty = 0.5f;
	public static float rychlost_zarabania__od_dvoch_do_pat_minut = 0.75f;
	public static float rychlost_zarabania__zvysny_cas = 1f;

	/// <summary>
	/// When false, every pass hides all icons and bars.
	/// </summary>
	public static bool activated = true;
	
	/// <summary>
	/// Both hold the figures for the last slot processed by CHECK_PROGRESS_AND_SHOW.
	/// </summary>
	public static int money;
	public static int time_in_sec;
	
	/// <summary>
	/// Set true to let FixedUpdate update the craft countdown; the countdown clears it once the
	/// time runs out.
	/// </summary>
	public static bool   zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
	
	/// <summary>
	/// The list must exist before any CHECK_PROGRESS_AND_SHOW pass indexes it, and every slot
	/// starts flagged so the first pass checks all of them.
	/// </summary>
	private void Start(){
		
		nieco_sa_deje_indexes = new List <bool>(); 
		for (int i=0;i<13;i++){
			nieco_sa_deje_indexes.Add (true);
		}
		
		// The first full refresh runs 0.1 seconds later through _start, with money_override at its
		// default true, so money is computed regardless of the throttle counter.
		Invoke("_start",0.1f);

	}
	public void _start(){
		CHECK_PROGRESS_AND_SHOW ();
	}
	
	private void FixedUpdate() {
				
		if (peniaze_kontroluj_max_raz_za_kolko_tickov_counter>0){
			peniaze_kontroluj_max_raz_za_kolko_tickov_counter--;
		}

		// Periodic refresh with money_override false: money is recomputed only once the throttle
		// counter is zero, while flagged slots still update their bars.
		if (ALL.timer % obnovovacia_frekvencia_tickov == 0){
			CHECK_PROGRESS_AND_SHOW(false);
		}
		
		
		
		// Keeps each visible icon's parent object at its slot's placement position every tick;
		// slot i uses objects named with i+1, so names run bg_1 to bg_13.
		for (int i=0;i<=12;i++){
			if (GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().enabled){
				GameObject.Find("bg_"+(i+1)+"_money_collect_main").transform.position = GameObject.Find("bg_"+(i+1)+"_placement").transform.position;
			}
		}
		
		// While the flag is on, the countdown text refreshes every fps/6 ticks.
		if (ALL.timer %  (ALL.fps/6) == 0 && zapni_odpocitavanie_aktualneho_craftenia_worlditemu){
			zapni_odpocitavanie_aktualneho_craftenia_worlditemu_METODA();
		}		

	}	
	
	/// <summary>
	/// Updates the countdown for the craft of the last clicked slot. It places the text next to the
	/// chosen option, writes the remaining time and refreshes the speed-up price. Once time runs
	/// out it refreshes the craft panel and turns itself off.
	/// </summary>
	public static void 	zapni_odpocitavanie_aktualneho_craftenia_worlditemu_METODA(){
		
		// The saved craft index plus one names the option object the countdown sits beside, so
		// index 0 means volba_1.
		ALL.pom_int = 1 + PlayerPrefs.GetInt("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+Button.index_of_last_clicked_worldpart+"_CRAFT_INDEX");
		
		GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition = ALL.newVector3(GameObject.Find("volba_"+ALL.pom_int).transform.localPosition.x + 0.3f, 
		                                                                                    GameObject.Find("volba_"+ALL.pom_int).transform.localPosition.y - 0.18f + 0.22f,
		                                                                                    GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition.z);
		
		// Elapsed time is negated, so the result is seconds remaining: an end time 90 s ahead
		// gives 90, and one already passed gives a negative value.
		ALL.pom_int2 = (int)-(ALL.DATETIME_NOW - DateTime.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+Button.index_of_last_clicked_worldpart+"_CRAFT_ENDING_DATETIME"))).TotalSeconds;
		
		aktualne_odpocitavanie_craftenia_sec = ALL.pom_int2;
		
		GameObject.Find("worldparts_info_txt_odpocet").GetComponent<TextMesh>().text = "" + ALL.GAMEENGINE_LINK.time_prepocet(ALL.pom_int2);
		
		GameObject.Find("worldparts_info_txt_odpocet2").GetComponent<TextMesh>().text = "";
		
		craft_elements_aktualizuj_cenu_za_urychlenie();
		
		// Zero or below ends the countdown until the flag is set again.
		if (ALL.pom_int2 <= 0){
			Button.worldparts_craft_refresh();
			zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
		}		
		

	}
	
	/// <summary>
	/// Recomputes the price from the stored remaining seconds only when the speed-up button's state
	/// is 1; the second text copies the first.
	/// </summary>
	public static void craft_elements_aktualizuj_cenu_za_urychlenie(){
		
		if (GameObject.Find("tlacitko_elements_speed_up").GetComponent<scale_by_state>().state == 1){
			
			GameObject.Find("tlacitko_elements_speed_up_txt").GetComponent<TextMesh>().text = ""+ALL.vypocitaj_dia_cenu_za_urychlenie_craftenia_elementu(aktualne_odpocitavanie_craftenia_sec);
			GameObject.Find("tlacitko_elements_speed_up_txt2").GetComponent<TextMesh>().text = GameObject.Find("tlacitko_elements_speed_up_txt").GetComponent<TextMesh>().text;
		}
		
		
	}
	
	/// <summary>
	/// The amount always comes from cm_money, which CHECK_PROGRESS_AND_SHOW fills only for
	/// Button.index_of_last_clicked_worldpart; the index argument only picks whose collection date
	/// is reset.
	/// </summary>
	public static void collect_money_from_worlditem (int index, Vector3 pos){
		
		ALL.SOUND_MANAGER_LINK.zvuk_collect = true;

		// Forces a fresh money figure into cm_money before it is read.
		CHECK_PROGRESS_AND_SHOW(true);
		
		// An empty text means nothing to collect, because a zero amount is written as "".
		if (GameObject.Find("cm_money").GetComponent<TextMesh>().text != ""){
			
			// Vector3.zero stands for no position given, so the coins start at the amount text.
			if (pos == Vector3.zero){
				pos = GameObject.Find("cm_money").transform.position;
			}
			
			ALL.spawn_money(int.Parse(GameObject.Find("cm_money").GetComponent<TextMesh>().text), pos, 0.3f);
			
			ALL.GAMEENGINE_LINK.FX_TEXT_ADV_VPREDU("+"+GameObject.Find("cm_money").GetComponent<TextMesh>().text, pos);
	
			// Resetting the collection date to now restarts earning from zero. The second refresh
			// then computes 0, which blanks the text and switches the button sprites off.
			ALL.save_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index+"_MONEY_COLLECTION_DATE", ALL.DATETIME_NOW);
			
			CHECK_PROGRESS_AND_SHOW(true);
			
		}
		
	}
	
	/// <summary>
	/// Clears the saved start and end times so the next busy check no longer sees a building, then
	/// plays the text and reward effects and refreshes.
	/// </summary>
	public static void finish_building (int index, Vector3 pos){
		
		ALL.GAMEENGINE_LINK.FX_TEXT_ADV_VPREDU("Finished", GameObject.Find("bg_"+(index+1)+"_money_collect").transform.position);
		
		GameObject.Find("bg_"+(index+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = null;
		
		ALL.vymaz_date_save("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index+"_BUILDING_START_DATETIME");
		ALL.vymaz_date_save("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index+"_BUILDING_END_DATETIME");
		
		// The reward effect is placed at pos offset by -10 on z.
		MonoBehaviour.Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, pos+ ALL.newVector3(0,0,-10),new Quaternion());
		
		CHECK_PROGRESS_AND_SHOW(true);
		
	}	
	
	/// <summary>
	/// Same steps as finish_building, using the UPGRADING start and end keys.
	/// </summary>
	public static void finish_upgrading (int index, Vector3 pos){
		
		ALL.GAMEENGINE_LINK.FX_TEXT_ADV_VPREDU("Upgraded", GameObject.Find("bg_"+(index+1)+"_money_collect").transform.position);
		
		GameObject.Find("bg_"+(index+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = null;
		
		ALL.vymaz_date_save("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index+"_UPGRADING_START_DATETIME");
		ALL.vymaz_date_save("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+index+"_UPGRADING_END_DATETIME");
		
		MonoBehaviour.Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX_optimized, pos+ ALL.newVector3(0,0,-10),new Quaternion());
		
		CHECK_PROGRESS_AND_SHOW(true);
		
	}
	
	/// <summary>
	/// Piecewise growth with no cap applied. The first 120 s run at a rate that reaches 50, the
	/// next 600 s add up to 75, and after that it adds 100 per hour. For 900 s: 50 + 75 +
	/// 180*100/3600 = 130.
	/// </summary>
	public static int postupne_zarabanie3(float cas_v_sekundach, int max){
		
		float cas0 = 0;
		

		cas0 += Mathf.Min(cas_v_sekundach,120)*(rychlost_zarabania__prve_dve_minuty*100/120);
		
		if (cas_v_sekundach>120){
			cas_v_sekundach -= 120;
			cas0 +=  Mathf.Min(cas_v_sekundach,600)*(rychlost_zarabania__od_dvoch_do_pat_minut*100/600);
			
			if (cas_v_sekundach>600){
				cas_v_sekundach -= 600;
				cas0 +=  cas_v_sekundach *(rychlost_zarabania__zvysny_cas*100/3600);
			}
		}
		

		
		
		return (int)cas0;
	}

	
	/// <summary>
	/// Earnings used by CHECK_PROGRESS_AND_SHOW. The first 600 s add 1/12 per second, reaching 50;
	/// after that it adds 1/144 per second, or 25 per hour. For 1800 s: 50 + 1200/144 = 58.3.
	/// </summary>
	public static int postupne_zarabanie2(float cas_v_sekundach, int max){
		
		float cas0 = 0;
		float cas1 = Mathf.Min(cas_v_sekundach, 600);
		cas0 += cas1*0.16666666666666666f/2;
		
		if (cas_v_sekundach>600){
			cas_v_sekundach -= cas1;
			cas0 += cas_v_sekundach*0.027777777777777777f*(0.75f/3);
		}
		
		// Capped at max, so with max as the slot's cap the ratio test in CHECK_PROGRESS_AND_SHOW
		// never exceeds 1; the 58.3 example becomes 58 unless max is lower.
		return (int)Mathf.Min(cas0, max);
	}
	
	/// <summary>
	/// Runs two stages for each slot. The money stage sets the collect icon and, for the clicked
	/// slot, the amount text and collect button. The busy stage comes after it, so its build or
	/// craft visuals override the money icon. money_override true skips the throttle.
	/// </summary>
	public static void CHECK_PROGRESS_AND_SHOW(bool money_override = true){
		
		// Any of these conditions hides every icon and bar, and neither money nor busy state is
		// computed.
		if (!activated || GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state == 1 || !WARP_MANAGER.current_warp_is_player_planet ||  PlayerPrefs.GetInt("worldpart_klik_unlocked") == 0) {
			for (int i=0;i<=12;i++){
				GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 0;
				GameObject.Find("bg_"+(i+1)+"_money_collect_main").GetComponent<Pulzovanie3>().enabled = true;
				
				GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().sprite = null;
				
			}
		} else {
			
			if (activated){
				
				// Evaluated once before the loop, so when true every occupied slot is computed in
				// this pass, even though the counter is reset inside the loop.
				bool peniaze_kontroluj = peniaze_kontroluj_max_raz_za_kolko_tickov_counter == 0 || money_override;
				for (int i=0;i<=12;i++){
					
					//		ZISTOVANIE  NAZARABANIE FINANCII
					
					if (PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i) == "" || PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Contains("Asteroid")){
						
					} else 	if (peniaze_kontroluj) {
						
						// Restarts the throttle window.
						peniaze_kontroluj_max_raz_za_kolko_tickov_counter = peniaze_kontroluj_max_raz_za_kolko_tickov_max;
						
						// A slot with no collection date starts earning from now.
						if (ALL.je_load_date_nenastaveny("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_MONEY_COLLECTION_DATE")){
							ALL.save_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_MONEY_COLLECTION_DATE",ALL.DATETIME_NOW);
						} 
						
						TimeSpan diff2 = ALL.DATETIME_NOW - ALL.load_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_MONEY_COLLECTION_DATE");
						
						time_in_sec = (int)diff2.TotalSeconds;
						
						
						
						// The cap is field 5 of the comma-separated slot string, parsed as a float
						// and times 0.05; seconds since the last collection feed
						// postupne_zarabanie2.
						money = postupne_zarabanie2(time_in_sec, (int)(float.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Split (',')[5])*penazna_odmena_kazdeho_ticku_je_castinou_ceny));
						
						// Two show rules: more than min_suma_pre_show in absolute terms, or at
						// least min_suma_pre_show_perc of the cap.
						if (money > min_suma_pre_show || money/(float.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Split (',')[5])*penazna_odmena_kazdeho_ticku_je_castinou_ceny) >= min_suma_pre_show_perc){
							GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 1;
							
							GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.money_collect_sprite;
							
						} else {
							GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 0;
						}
						
						
						// Only the clicked slot's amount reaches the info panel; cm_money2 mirrors
						// cm_money.
						if (Button.index_of_last_clicked_worldpart == i) {
							
							GameObject.Find("cm_money").GetComponent<TextMesh>().text = ""+money;
							GameObject.Find("cm_money2").GetComponent<TextMesh>().text = GameObject.Find("cm_money").GetComponent<TextMesh>().text;
							
							// A zero amount is blanked and the button switched off, which is what
							// collect_money_from_worlditem checks for.
							if (GameObject.Find("cm_money").GetComponent<TextMesh>().text == "0"){
								
								GameObject.Find("button_collect_money").transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.money_collect_prefab_off;
								GameObject.Find("button_collect_money").transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.money_collect_prefab_off;
								
								GameObject.Find("cm_money").GetComponent<TextMesh>().text = ""; 
								GameObject.Find("cm_money2").GetComponent<TextMesh>().text = ""; 
							} else {
								
								GameObject.Find("button_collect_money").transform.Find("B1").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.money_collect_prefab_on;
								GameObject.Find("button_collect_money").transform.Find("B2").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.money_collect_prefab_on;
							}
							
							
							
						}
						
						
					}
					
					//		ZISTOVANIE CI SA NEDEJE NEJAKE CRAFTENIE, UPGRADE ALEBO STAVANIE BUDOVY
					
					
					
					if (nieco_sa_deje_indexes[i]){
						
						// Stays false unless a building, upgrade or craft branch below is taken.
						nieco_sa_dialo = false;
						
						GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().enabled = false;
						GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().sprite = null;
						
						// Empty or asteroid slots drop their collection date, so earning restarts
						// from scratch when the slot is filled.
						if (PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i) == "" || PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i).Contains("Asteroid")){
							ALL.vymaz_date_save("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_MONEY_COLLECTION_DATE");
						} else {
							
							// Checked in order, building, then upgrade, then craft; only the first
							// one found is shown.
							if (ALL.je_load_date_nastaveny("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_BUILDING_END_DATETIME")) {
								
								TimeSpan diff = ALL.DATETIME_NOW - ALL.load_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_BUILDING_END_DATETIME");
								
								time_in_sec = (int)diff.TotalSeconds;
								
								// Scale state 1 when _zoom_na_item is -1, otherwise 2.
								if (GameObject.Find("WORLD_MAIN").GetComponent<WORLD_auto_sizer>()._zoom_na_item == -1){
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 1;
								} else {
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 2;
								}
								
								// Negative elapsed time means the building end is still ahead.
								if (time_in_sec < 0) {
									
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().enabled = true;
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().enabled = true;
									
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.loading_bgs[7];
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.loading_bars[7];
									
									TimeSpan diffuplne = ALL.load_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_BUILDING_START_DATETIME") - ALL.load_date("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_BUILDING_END_DATETIME");
									ALL.pom_int3 = (int)diffuplne.TotalSeconds;
									GameObject.Find("bg_"+(i+1)+"_money_collect_main").GetComponent<Pulzovanie3>().enabled = false;
									
									// Start minus end and the elapsed time are both negative, so
									// their ratio is the share of time left, and the bar length
									// runs from 0 to 4. A 100 s build with 25 s left gives ratio
									// 0.25, value 3 and x scale 148.5.
									ALL.pom_float = (1f-Mathf.Min(1, (float)time_in_sec/(float)ALL.pom_int3))*4;
									
									GameObject.Find("bg_"+(i+1)+"_cd").transform.localScale = ALL.newVector3(ALL.pom_float*49.5f, 0.9f, 1f);
									GameObject.Find("bg_"+(i+1)+"_cd").transform.localPosition = ALL.newVector3(ALL.pom_float*0.245f -1.3f+0.272f, -0.218f, -0.2f);
									
								} else {
									
									// Once the end time passes, the finish icon pulses until
									// finish_building clears the dates.
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().enabled = true;
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.finish_building_sprite;
									
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().enabled = false;
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().sprite = null;
									GameObject.Find("bg_"+(i+1)+"_money_collect_main").GetComponent<Pulzovanie3>().enabled = true;
								}
								
								nieco_sa_dialo = true;
								
							} else if  (ALL.je_load_date_nastaveny("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_UPGRADING_DATETIME")) {
								
								// An upgrade in progress only keeps the slot flagged; no icon or
								// bar is changed.
								nieco_sa_dialo = true;
								
							} else if (PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_CRAFT_ENDING_DATETIME") != "" ) {
								
								TimeSpan diff = ALL.DATETIME_NOW - DateTime.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_CRAFT_ENDING_DATETIME"));
								
								ALL.pom_int2 = (int)diff.TotalSeconds;
								
								// Craft end reached: show the craft collect icon instead of a bar.
								if (ALL.pom_int2 >= 0) {
									
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.craft_collect_sprite;
									
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 1;
								} else {
									
									
									// Uses the same progress method as buildings, but the bar
									// sprites come from the craft's element type index, and the
									// bar's x offset is 0.3 higher than the building bar's.
									ALL.pom_int3 = (int)(DateTime.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_CRAFT_START_DATETIME")) - DateTime.Parse(PlayerPrefs.GetString("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_CRAFT_ENDING_DATETIME"))).TotalSeconds;
									
									GameObject.Find("bg_"+(i+1)+"_money_collect_main").GetComponent<Pulzovanie3>().enabled = false;
									
									if (GameObject.Find("WORLD_MAIN").GetComponent<WORLD_auto_sizer>()._zoom_na_item == -1){
										GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 1;
									} else {
										GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<scale_by_state>().state = 2;
									}
									
									
									ALL.pom_int4 = PlayerPrefs.GetInt("player_world_"+WORLD_MANAGER.CURRENT_WORLD+"_index_"+i+"_CRAFT_ELEMENT_TYPE_INDEX");
									
									GameObject.Find("bg_"+(i+1)+"_money_collect").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.loading_bgs[ALL.pom_int4];
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().sprite = ALL.WPI_MANAGER_LINK.loading_bars[ALL.pom_int4];
									ALL.pom_float = (1f-Mathf.Min(1, (float)ALL.pom_int2/(float)ALL.pom_int3))*4;
									
									GameObject.Find("bg_"+(i+1)+"_cd").transform.localScale = ALL.newVector3(ALL.pom_float*49.5f, 0.9f, 1f);
									GameObject.Find("bg_"+(i+1)+"_cd").transform.localPosition = ALL.newVector3(ALL.pom_float*0.245f -1f+0.272f, -0.218f, -0.2f);
									
									GameObject.Find("bg_"+(i+1)+"_cd").GetComponent<SpriteRenderer>().enabled = true;
								}
								
								nieco_sa_dialo = true;
								
							}
							
						}
						
						// Idle slots go false and are skipped on later passes until
						// nieco_sa_mohlo_udiat_vsade or nieco_sa_mohlo_udiat_na_indexe flags them
						// again.
						nieco_sa_deje_indexes[i] = nieco_sa_dialo;
						
					}
					
				}
				
			}
		}
	}
	
	/// <summary>
	/// Marks all 13 slots for the next busy check.
	/// </summary>
	public static void nieco_sa_mohlo_udiat_vsade(){
		for (int i=0;i<13;i++){
			nieco_sa_deje_indexes[i]=true;
		}
	}
	
	/// <summary>
	/// Marks one slot for the next busy check; index must be 0 to 12.
	/// </summary>
	public static void nieco_sa_mohlo_udiat_na_indexe(int index){
		nieco_sa_deje_indexes[index]=true;
	}
	

}	
