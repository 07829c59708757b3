/*
 * Partial MonoBehaviour holding the static and instance handlers that open and close the game's
 * windows, mostly by finding objects by name and setting the state of their goTo2,
 * fade_in_out_by_state or scale_by_state components. open_selected_mission reads field 7 of the
 * clicked mission's comma-separated record and then does one of three things: it fills the mission
 * detail window with how much of each required element the unused stock covers, it toggles a
 * speed-up button, or it rolls a win or a fail. The state of the goTo2 on Camera.main acts as a
 * shared gate. The shop openers run only when it is 0, the purchase shop sets it to 4, and the
 * options handler refuses to open while it is 4. Shop_HideShow.open is flipped rather than set, so
 * each toggle depends on the flag's current value. Opening options pauses time after a 0.2 second
 * delay, and close_options always restores the time scale to 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Button : MonoBehaviour
{

/// <summary>
/// Mission object most recently passed to open_selected_mission, stored before any branch runs.
/// </summary>
public static GameObject last_selected_mission;
public static string last_selected_mission_realy_used_elements = string.Empty;
/// <summary>
/// When true, TOTAL_OPEN_OPTIONS skips the options toggle and calls TOTAL_OPEN_MAIN instead.
/// </summary>
public static bool koleso_je_pouzivane;

/// <summary>
/// The record is looked up through the AdventureItemScript.mission_index on obj, so obj must carry
/// that component and a valid index into BM_MANAGER.current_missions_list, whose entries must have
/// at least eight comma-separated fields.
/// </summary>
public static void open_selected_mission (GameObject obj)
{
	last_selected_mission = obj;
	// Field 7 selects the branch: "@0" or "@1" opens the detail window, "@2" toggles speed-up,
	// "@3" resolves the mission, and any other value does nothing beyond recording
	// last_selected_mission.
	if (BM_MANAGER.current_missions_list[obj.GetComponent<AdventureItemScript>().mission_index].Split(','
		             ) [7] == "@0" || BM_MANAGER.current_missions_list[obj.GetComponent<AdventureItemScript>().mission_index].Split(','
		             ) [7] == "@1") {
		open_close_SHOP ();
		// A copy of elements_unused, so the deductions below only simulate spending and leave
		// WORLD_MANAGER's list untouched; two slots asking for the same element share the
		// shrinking copy.
		List<int> element_zasoba = new List<int>(GameObject.Find ("WORLD").GetComponent<WORLD_MANAGER> ().elements_unused);
		// Sum of all required units; it becomes the divisor of the percentage shown on the window.
		float pocitadlo_require_poziadavok = 0.0f;
		// Sum of required units the copied stock can cover.
		float total_poziadavok_splnenych = 0.0f;
		last_selected_mission_realy_used_elements = string.Empty;

		GameObject.Find ("CRAFTED_ELEMENTS").GetComponent<goTo2> ().state = 1;

		// Clears every slot of the detail window first, so slots the new mission doesn't use stay
		// empty.
		for (int i = 0; i < 4; i++) {
			GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite = null; // resetni elementy okna
			GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").GetComponent<TextMesh> ().text = string.Empty;
		}

		for (int i = 0; i < 4; i++) {
			if (obj.transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite != null) { // kedze ma misia 4 elementy + kamene, podivame sa na elementy, a ak je jeden z nich null, tak v misii BM_MANAGER hra nevyžaduje ten element.
				float real_req_for_element = 0.0f;
				// Maps the slot sprite back to its position in shop_item_elements_list; that index
				// also selects the text color and the stock entry.
				int source_req_element = find_element_index_by_sprite (obj.transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite);
				int req_for_element = int.Parse (obj.transform.Find ("elementy_" + i + "_txt").GetComponent<TextMesh> ().text);
				GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").GetComponent<TextMesh> ().color = ALL.element_text_colors [source_req_element];

				pocitadlo_require_poziadavok = pocitadlo_require_poziadavok + req_for_element;

				// Stock covers the whole requirement: deduct it, show the plain count at normal
				// size and copy the mission's own sprite.
				if (element_zasoba [source_req_element] >= req_for_element) {
					element_zasoba [source_req_element] -= req_for_element;

					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").transform.localScale = ALL.newVector3(0.074f,0.074f,0.074f); // bold or not to bold the text? in this case NOT
					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").GetComponent<TextMesh> ().text = string.Empty + req_for_element;

					total_poziadavok_splnenych = total_poziadavok_splnenych + req_for_element;
					real_req_for_element = real_req_for_element + req_for_element;

					// Appends one token per required unit, so a requirement of 3 adds three
					// tokens.
					for (int j = 0; j < req_for_element; j++) {
						last_selected_mission_realy_used_elements = last_selected_mission_realy_used_elements + GameEngine.premen_index_na_element(source_req_element);
					}
					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite = obj.transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite;

				} else {
					// Stock falls short: all remaining stock of this type counts as covered and
					// the entry drops to 0. For example, 1 unit in stock against 2 required adds 1
					// to the total and shows "1/2".
					total_poziadavok_splnenych = total_poziadavok_splnenych + element_zasoba [source_req_element];
					real_req_for_element = real_req_for_element + element_zasoba [source_req_element];
					element_zasoba [source_req_element] = 0;//dalsie elementy daneho typu su nulove

					// Here real_req_for_element equals only the stock that was available, so just
					// the covered units produce tokens.
					for (int j = 0; j < real_req_for_element; j++) {
						last_selected_mission_realy_used_elements = last_selected_mission_realy_used_elements + GameEngine.premen_index_na_element(source_req_element);
					}

					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").GetComponent<TextMesh> ().text = real_req_for_element + "/" + req_for_element;
					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i + "_txt").transform.localScale = ALL.newVector3(0.052f,0.052f,0.052f);
					// The slot takes the sprite six entries after the matched one in
					// shop_item_elements_list.
					GameObject.Find ("mission_window_inside").transform.Find ("elementy_" + i).GetComponent<SpriteRenderer> ().sprite = Camera.main.GetComponent<GameEngine>().shop_item_elements_list[source_req_element + 6];
				}
			}
		}

		// Set while the window is open; mission_window_DELAYED_COLIDER_OFF clears it again half a
		// second after TOTAL_CLOSE_DETAIL_OPENED_MISSION.
		itemScript.disable_itemScripty = true;

		// Shows the part of the item_name text after the first '~'.
		GameObject.Find ("mission_window_inside").transform.Find ("text_expiration_time").GetComponent<TextMesh> ().text = obj.transform.Find ("item_name").GetComponent<TextMesh> ().text.Split ('~') [1];
		// Floors the covered share. For example, requirements of 3 and 2 with stock of 3 and 1
		// give 4 / 5 * 100 = 80, shown as "80%".
		GameObject.Find ("mission_window_inside").transform.Find ("text_pravdepodobnost").GetComponent<TextMesh> ().text = Mathf.Floor (total_poziadavok_splnenych / pocitadlo_require_poziadavok * 100) + "%";
		GameObject.Find ("mission_window_inside").transform.Find ("text_mission_reward_icon").GetComponent<SpriteRenderer> ().sprite  = obj.transform.Find ("item").GetComponent<SpriteRenderer> ().sprite;
		GameObject.Find ("text_mission_reward_number").GetComponent<TextMesh> ().text = obj.transform.Find ("item_earn").GetComponent<TextMesh> ().text;
		// Any reward text containing "Upgrade" is replaced by the fixed label.
		if (GameObject.Find ("text_mission_reward_number").GetComponent<TextMesh> ().text.Contains ("Upgrade")) {
			GameObject.Find ("text_mission_reward_number").GetComponent<TextMesh> ().text = "Upgrade  ";
		}
		GameObject.Find ("mission_window_inside").GetComponent<goTo2> ().state = 1;
		GameObject.Find ("mission_stmavene_okraje").GetComponent<fade_in_out_by_state> ().state = 1;
		GameObject.Find ("mission_rotating_background").GetComponent<fade_in_out_by_state> ().state = 1;

		// Icons whose sprite name contains "Upgrade" get twice the base 0.88 scale.
		if (GameObject.Find ("mission_window_inside").transform.Find ("text_mission_reward_icon").GetComponent<SpriteRenderer> ().sprite.name.Contains ("Upgrade")) {
			GameObject.Find ("mission_window_inside").transform.Find ("text_mission_reward_icon").transform.localScale = Vector3.one * 0.88f * 2f; // kedze je to upgrade o velkosti 50px
		} else {
			GameObject.Find ("mission_window_inside").transform.Find ("text_mission_reward_icon").transform.localScale = Vector3.one * 0.88f;
		}


		// flare na START:
		if (GameObject.Find ("mission_window_inside").transform.Find ("text_pravdepodobnost").GetComponent<TextMesh> ().text == "0%") {
			// The START flare lights only at exactly "100%" and the CANCEL flare only at "0%";
			// every value in between turns both off.
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_CANCEL").GetComponent<scale_by_state> ().state = 1;
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_START").GetComponent<scale_by_state> ().state = 0;
		} else if (GameObject.Find ("mission_window_inside").transform.Find ("text_pravdepodobnost").GetComponent<TextMesh> ().text == "100%") {
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_START").GetComponent<scale_by_state> ().state = 1;
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_CANCEL").GetComponent<scale_by_state> ().state = 0;
		} else {
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_CANCEL").GetComponent<scale_by_state> ().state = 0;
			GameObject.Find ("mission_window_inside").transform.Find ("FLARE_START").GetComponent<scale_by_state> ().state = 0;
		}

	} else if (BM_MANAGER.current_missions_list [obj.GetComponent<AdventureItemScript>().mission_index].Split (','
		           ) [7] == "@2") { // speed up
		// Each click flips the speed-up button: the first click shows it, enables its collider and
		// prices it, and the next click hides it and disables the collider.
		if (obj.transform.Find ("button_speed_up").GetComponent<scale_by_state> ().state != 1) {
			obj.transform.Find ("button_speed_up").GetComponent<scale_by_state> ().state = 1;
			obj.transform.Find ("button_speed_up").GetComponent<BoxCollider> ().enabled = true;

			obj.transform.Find ("button_speed_up").transform.Find ("B1").GetComponent<SpriteRenderer> ().enabled = true;
			obj.transform.Find ("button_speed_up").transform.Find ("dia_cena").GetComponent<TextMesh> ().text = "44";
			// The price is based on the seconds still left: total_time_needed minus the whole
			// seconds since odpocet_plnenia_date. For example, 600 needed and 200 elapsed passes
			// 400.
			obj.transform.Find ("button_speed_up").transform.Find ("dia_cena").GetComponent<TextMesh> ().text = string.Empty + ALL.vypocitaj_dia_cenu_za_urychlenie_missie(obj.transform.GetComponent<AdventureItemScript>().total_time_needed - (int)(ALL.DATETIME_NOW - DateTime.Parse (obj.transform.GetComponent<AdventureItemScript> ().odpocet_plnenia_date)).TotalSeconds);

		} else {
			obj.transform.Find ("button_speed_up").GetComponent<scale_by_state> ().state = 0;
			obj.transform.Find ("button_speed_up").GetComponent<BoxCollider> ().enabled = false;

		}
	} else if (BM_MANAGER.current_missions_list [obj.GetComponent<AdventureItemScript>().mission_index].Split (','
		           ) [7] == "@3") { // fail/success missia

		// The status is changed to "4" before the outcome is rolled.
		BM_MANAGER.change_mission_status (obj.GetComponent<AdventureItemScript> ().mission_index, "4");
		open_close_SHOP ();

		print (BM_MANAGER.current_missions_list [obj.GetComponent<AdventureItemScript>().mission_index] + " "+BM_MANAGER.current_missions_list [obj.GetComponent<AdventureItemScript>().mission_index][9]);

		// The number before ':' in field 9 is scaled by 100. For example, "45:..." gives 4500.
		int zasiahnutie_vyhranej_missie = (int.Parse(BM_MANAGER.current_missions_list [obj.GetComponent<AdventureItemScript>().mission_index].Split (','
			)[9].Split(':')[0]))*100;
		// The integer overload excludes the upper bound, so the roll lies in 0..9999 and a value
		// of 4500 wins 45% of the time.
		int rando = UnityEngine.Random.Range(0,10000);

		if (rando < zasiahnutie_vyhranej_missie) { // uhadnutie vyhry
			ALL.SOUND_MANAGER_LINK.zvuk_missia_win = true;

			// On a win the second argument is the base percentage plus Random.Range(0, 100 -
			// base). With 45 that gives 45..99, and the third argument is 45.
			Camera.main.GetComponent<GameEngine> ().mission_rewarding(obj.GetComponent<AdventureItemScript>().mission_index, (zasiahnutie_vyhranej_missie/100) + UnityEngine.Random.Range(0,100-(zasiahnutie_vyhranej_missie/100)), (zasiahnutie_vyhranej_missie/100));

		} else { // neuhadnutie vyhru
			ALL.SOUND_MANAGER_LINK.zvuk_missia_fail = true;

			// On a fail the roll is at least the base times 100. With base 45 and a roll of 6000,
			// the second argument is -(100 - 60 - 45) = 5.
			Camera.main.GetComponent<GameEngine> ().mission_rewarding (obj.GetComponent<AdventureItemScript>().mission_index, 
				-(100-(rando/100)-(zasiahnutie_vyhranej_missie/100)), (zasiahnutie_vyhranej_missie/100));

		}


	}

}


/// <summary>
/// Returns the first of the first 12 entries of shop_item_elements_list that equals spr, or -1 when
/// none match; the list must hold at least 12 entries.
/// </summary>
public static int find_element_index_by_sprite (Sprite spr) {

	for (int i = 0; i < 12; i++) {
		if (Camera.main.GetComponent<GameEngine> ().shop_item_elements_list [i] == spr) {
			return i;
		}

	}
	return -1; // not found
}





/// <summary>
/// Lowers both inner currency-conversion windows and clears the bazaar item being bought before
/// calling GameEngine.vypni_tlacitka_okolo_planety.
/// </summary>
public void back_to_bazzar() {
    GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state = 0;
		GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state = 0;
	currently_buying_bazzar_item = string.Empty;

	GameEngine.vypni_tlacitka_okolo_planety ();

}

/// <summary>
/// Turns off every shield through ShieldManager, lowers the bottom shop bar and clears
/// GameEngine.last_selected_vyhra.
/// </summary>
public void close_the_defense_menu() {
		print("close_the_defense_menu");
    GameObject.Find("WORLD").GetComponent<ShieldManager>().turn_off_all_shields();
    GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
	GameEngine.last_selected_vyhra = string.Empty;
}

/// <summary>
/// Counterpart of the disable set in open_selected_mission, run through Invoke so the closing click
/// can't reach item scripts underneath.
/// </summary>
public void mission_window_DELAYED_COLIDER_OFF() {
	itemScript.disable_itemScripty = false;
}

public void delayed_roztoc_koleso() {
	Camera.main.GetComponent<GameEngine>().roztoc_koleso();
}

public void delayed_button_koleso_DOWN() {
	GameObject.Find("button_koleso_BFB").GetComponent<goTo2>().state = 1;

}



/// <summary>
/// Fades in koleso_bg, moves the camera to state 3 and shows the solar-system button while hiding
/// the NEBULA button.
/// </summary>
public void TOTAL_SHOW_KOLESO_WINDOW () {
		GameObject.Find ("koleso_bg").GetComponent<fade_in_out_by_state> ().state = 1;

		Camera.main.GetComponent<goTo2> ().state = 3;
		GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2> ().state = 1;
		GameObject.Find ("button_NEBULA").GetComponent<goTo2> ().state = 0;
		GameObject.Find ("button_solar_system").GetComponent<goTo2> ().state = 1;
}

/// <summary>
/// Puts the camera, KOLESO, button_UP and the bottom shop bar back to state 0 and fades out
/// koleso_bg.
/// </summary>
public void delayed_open_main() {
		Camera.main.GetComponent<goTo2> ().state = 0;
		GameObject.Find("KOLESO").GetComponent<goTo2>().state = 0;
		GameObject.Find("button_UP").GetComponent<goTo2>().state = 0;
		GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
		GameObject.Find ("koleso_bg").GetComponent<fade_in_out_by_state>().state = 0;
}

/// <summary>
/// Same as delayed_open_main except that the bottom shop bar goes to state 1 and the NEBULA button
/// is lowered.
/// </summary>
public void animhide_most_GUI() {
	Camera.main.GetComponent<goTo2> ().state = 0;
	GameObject.Find("KOLESO").GetComponent<goTo2>().state = 0;
	GameObject.Find("button_UP").GetComponent<goTo2>().state = 0;
	GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
	GameObject.Find ("koleso_bg").GetComponent<fade_in_out_by_state>().state = 0;
	GameObject.Find ("button_NEBULA").GetComponent<goTo2> ().state = 0;
}

/// <summary>
/// Reverse of animhide_most_GUI: camera state 3, KOLESO and its buttons raised, give-up and
/// auto-shield buttons lowered.
/// </summary>
public void animshow_most_GUI() {
	Camera.main.GetComponent<goTo2> ().state = 3;
	GameObject.Find("KOLESO").GetComponent<goTo2>().state = 1;
	GameObject.Find("button_UP").GetComponent<goTo2>().state = 1;
	GameObject.Find("button_koleso_BFB").GetComponent<goTo2>().state = 1;
	GameObject.Find("button_give_up").GetComponent<goTo2>().state = 0;
	GameObject.Find ("koleso_bg").GetComponent<fade_in_out_by_state> ().state = 1;
	GameObject.Find ("button_shield_automaticaly").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
}



/// <summary>
/// Re-enables item scripts after 0.5 seconds, hides the mission window and its overlays, then tries
/// to reopen the missions shop, which only happens if the camera state is 0.
/// </summary>
public void TOTAL_CLOSE_DETAIL_OPENED_MISSION() {
	Invoke ("mission_window_DELAYED_COLIDER_OFF", 0.5f);
	GameObject.Find ("mission_window_inside").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("mission_stmavene_okraje").GetComponent<fade_in_out_by_state> ().state = 0;
	GameObject.Find ("mission_rotating_background").GetComponent<fade_in_out_by_state> ().state = 0;
	delayed_open_shop_left ();

}

/// <summary>
/// Fades out the conversion overlay, lowers the upper inner window and disables the window's
/// collider so it stops catching clicks.
/// </summary>
public void TOTAL_CLOSE_CURRENCY_USAGE_ITEM_PLACEMENT() {
    GameObject.Find("currency_conversion_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 0;
	GameObject.Find ("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2> ().state = 0;
    GameObject.Find("CURRENCY_CONVERSION_WINDOW").GetComponent<BoxCollider>().enabled = false;
  }

public void TOTAL_BACK_TO_BAZZAR() {
	// Clears the recorded quick-click position and its timer before the windows close.
	SystemZaznamenaniaKliknutia2.click_down_and_up_fast = Vector2.zero;
	SystemZaznamenaniaKliknutia2.click_down_and_up_fast_timer = 0;
	GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state = 0;
	GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state = 0;
    GameObject.Find("currency_conversion_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 0;
	back_to_bazzar ();
	// Unlike TOTAL_BACK_TO_BAZZAR_but_not_open_it, this also reopens the bazaar, which only
	// happens if the camera state is 0 at this point.
	delayed_open_shop_right ();

}
public void TOTAL_BACK_TO_BAZZAR_but_not_open_it() {
	SystemZaznamenaniaKliknutia2.click_down_and_up_fast = Vector2.zero;
	SystemZaznamenaniaKliknutia2.click_down_and_up_fast_timer = 0;
	GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state = 0;
	GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state = 0;
	GameObject.Find("currency_conversion_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 0;
	back_to_bazzar ();
}

public static void TOTAL_OPEN_PURCHACE_SHOP () {
	// Camera state 4 marks the purchase shop as open; TOTAL_OPEN_OPTIONS checks for it and refuses
	// to open the options.
	Camera.main.GetComponent<goTo2>().state = 4;
	GameObject.Find ("purchace_shop_stmavene_okraje").GetComponent<fade_in_out_by_state> ().state = 1;
	GameObject.Find ("purchace_shop_stmavene_okraje2").GetComponent<fade_in_out_by_state> ().state = 1;
	GameObject.Find ("PURCHACE_SHOP_INSIDE").GetComponent<goTo2> ().state = 1;
	GameObject.Find ("button_return_from_purchace").GetComponent<goTo2> ().state = 1;
	// Enables the second overlay's collider so it catches clicks while the shop is open;
	// TOTAL_CLOSE_PURCHACE_SHOP disables it again.
	GameObject.Find ("purchace_shop_stmavene_okraje2").GetComponent<BoxCollider> ().enabled = true;
	GameObject.Find ("button_NEBULA").GetComponent<goTo2> ().state = 0;

	GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2> ().state = 1;
	GameObject.Find ("button_options").GetComponent<goTo2> ().state = 1;


	TOTAL_CLOSE_MAIN_LEFT_TOP ();
}
/// <summary>
/// Reverses TOTAL_OPEN_PURCHACE_SHOP, also lowering the purchase info bar and OWNED_SPINS, then
/// restores the main view through TOTAL_OPEN_MAIN.
/// </summary>
public static void TOTAL_CLOSE_PURCHACE_SHOP () {
	Camera.main.GetComponent<goTo2>().state = 0;
	GameObject.Find ("purchace_shop_stmavene_okraje").GetComponent<fade_in_out_by_state> ().state = 0;
	GameObject.Find ("purchace_shop_stmavene_okraje2").GetComponent<fade_in_out_by_state> ().state = 0;
	GameObject.Find ("PURCHACE_SHOP_INSIDE").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("button_return_from_purchace").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("purchace_shop_stmavene_okraje2").GetComponent<BoxCollider> ().enabled = false;
	GameObject.Find ("SHOPY_SPODNE").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("purchase_info_lista").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("button_options").GetComponent<goTo2> ().state = 0;
	GameObject.Find ("OWNED_SPINS").GetComponent<goTo2> ().state = 0;



	TOTAL_OPEN_MAIN();
}

public static void SHOW_SOLAR_SYSTEM_BUTTON() {
	print("SHOW_SOLAR_SYSTEM_BUTTON");
	// The solar-system button is raised only while the current warp is the player's planet.
	if (WARP_MANAGER.current_warp_is_player_planet) {
		GameObject.Find ("button_solar_system").GetComponent<goTo2> ().state = 1;
	} else {
		GameObject.Find ("button_solar_system").GetComponent<goTo2> ().state = 0;
	}

}


/// <summary>
/// The static context reaches the instance method through ALL.BUTTON_LINK. TOTAL_OPEN_MAIN resets
/// the camera to 0, then open_close_SHOP flips the shop flag and sets the camera from it again.
/// </summary>
public static void TOTAL_CLOSE_SHOPS () {
	ALL.BUTTON_LINK.tutorial_item_close ();
	TOTAL_OPEN_MAIN ();
	open_close_SHOP ();
}

/// <summary>
/// Destroys the last tutorial object and restores normal time scale.
/// </summary>
public void tutorial_item_close() {
	Destroy (ALL.TUTORIAL_MANAGER_LINK.last_tutorial);
	Time.timeScale = 1;
}

public static void close_player_identity() {
	setAllButtonsInMainHangarActive ("PLAYER_IDENTITY", false);
}

public static  void TOTAL_CLOSE_MAIN_RIGHT_TOP() {
	GameObject.Find("button_purchace_shop").GetComponent<goTo2>().state = 1;
}

public static  void TOTAL_OPEN_MAIN_RIGHT_TOP () {
	GameObject.Find("button_purchace_shop").GetComponent<goTo2>().state = 0;
}



/// <summary>
/// The states of button_open_quests come in pairs, 0/1 and 2/3. Hiding moves 0 to 1 and 2 to 3, and
/// TOTAL_OPEN_MAIN_LEFT_TOP moves them back, so the variant the button was in survives a hide/show
/// cycle; any other state is left unchanged.
/// </summary>
public static void TOTAL_CLOSE_MAIN_LEFT_TOP() {
	GameObject.Find("button_options").GetComponent<goTo2>().state = 1;
	if (GameObject.Find ("button_open_quests").GetComponent<goTo2>().state == 0) {
		GameObject.Find ("button_open_quests").GetComponent<goTo2>().state = 1;
	} else if (GameObject.Find ("button_open_quests").GetComponent<goTo2>().state == 2) {
		GameObject.Find ("button_open_quests").GetComponent<goTo2>().state = 3;
	}
}

public static void TOTAL_OPEN_MAIN_LEFT_TOP() {
	GameObject.Find("button_options").GetComponent<goTo2>().state = 0;
	if (GameObject.Find("button_open_quests").GetComponent<goTo2>().state == 1) {
		GameObject.Find("button_open_quests").GetComponent<goTo2>().state = 0;
	} else if (GameObject.Find("button_open_quests").GetComponent<goTo2>().state == 3) {
		GameObject.Find("button_open_quests").GetComponent<goTo2>().state = 2;
	}
}

public static void TOTAL_OPEN_MAIN()
{
	// Clearing world_chosen_pokladanie also lets TOTAL_OPEN_OPTIONS and the shop openers proceed,
	// since they require it to be empty.
	world_chosen_pokladanie = string.Empty;
	Camera.main.GetComponent<goTo2> ().state = 0;
	GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
	// Disables the goTo2, pos_restraint and SPACESHIP_BUILD_MANAGER components on the spaceship
	// window rather than changing their states.
	GameObject.Find("ALL_SPACESHIP_WINDOW_MAIN").GetComponent<goTo2>().enabled = false;
	GameObject.Find("ALL_SPACESHIP_WINDOW_MAIN").GetComponent<pos_restraint>().enabled = false;
	GameObject.Find("ALL_SPACESHIP_WINDOW_MAIN").GetComponent<SPACESHIP_BUILD_MANAGER>().enabled = false;
	GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 0;

	TOTAL_OPEN_MAIN_LEFT_TOP ();
	TOTAL_OPEN_MAIN_RIGHT_TOP ();

}




public void TOTAL_OPEN_OPTIONS()
{
	// Options toggle only when button_options is right of x = -0.85, nothing is being placed, the
	// purchase shop (camera state 4) is closed and koleso_je_pouzivane is false; otherwise the
	// main view is restored.
	if (GameObject.Find("button_options").transform.localPosition.x > -0.85f && world_chosen_pokladanie == string.Empty && Camera.main.GetComponent<goTo2>().state != 4 && !koleso_je_pouzivane) {
		// The enabled state of that renderer decides between opening the options and closing them.
		if (!GameObject.Find ("button_music_mute").transform.Find ("btn_small_bg").GetComponent<SpriteRenderer>().enabled)
		{
			// The pause is deferred 0.2 seconds, and delayed_timescale checks OPTIONS_OPENED, so
			// options closed within that time never freeze the game.
			Invoke("delayed_timescale",0.2f);
			setAllButtonsInMainHangarActive("button_close_options",true);
			setAllButtonsInMainHangarActive("button_rate_game_btn",true);
			setAllButtonsInMainHangarActive("OPTIONS_OPENED_BG",true);

			setAllButtonsInMainHangarActive("button_music_mute",true);
			setAllButtonsInMainHangarActive("button_sounds_mute",true);
			setAllButtonsInMainHangarActive("button_music_vibration",true);
			setAllButtonsInMainHangarActive("button_shop_store",true);
			setAllButtonsInMainHangarActive("button_player_stats",true);
			setAllButtonsInMainHangarActive("button_credits",true);
			setAllButtonsInMainHangarActive("button_facebook",true);
			setAllButtonsInMainHangarActive("button_restart_Q",true);

			// Each B2 indicator follows its PlayerPrefs value. GetInt returns 0 for a missing key,
			// so fresh settings count as value 0.
			if (PlayerPrefs.GetInt("OPTIONS_sounds") == 1)
			{
			} else
			{
				GameObject.Find ("button_sounds_mute").transform.Find ("B2").GetComponent<SpriteRenderer>().enabled = false;
			}

			if (PlayerPrefs.GetInt("OPTIONS_music") == 1)
			{
				GameObject.Find ("button_music_mute").transform.Find ("B2").GetComponent<SpriteRenderer>().enabled = true;
			} else
			{
				GameObject.Find ("button_music_mute").transform.Find ("B2").GetComponent<SpriteRenderer>().enabled = false;
			}

			if (PlayerPrefs.GetInt("OPTIONS_vibration") == 0)
			{
				GameObject.Find ("button_music_vibration").transform.Find ("B2").GetComponent<SpriteRenderer>().enabled = false;
			}  else
			{
				GameObject.Find ("button_music_vibration").transform.Find ("B2").GetComponent<SpriteRenderer>().enabled = true;
			}
			GameEngine.OPTIONS_OPENED = true;

		}  else
		{
			ALL.SOUND_MANAGER_LINK.zvuk_close = true;
			close_options ();
		}
	} else {
		TOTAL_OPEN_MAIN ();
	}
}

/// <summary>
/// Pauses the game only if the options are still open when the Invoke fires.
/// </summary>
public void delayed_timescale() {
	if (GameEngine.OPTIONS_OPENED) {
		Time.timeScale = 0;
	}
}

/// <summary>
/// Hides every options button and always restores the time scale to 1, undoing the pause from
/// delayed_timescale.
/// </summary>
public static void close_options() {
	setAllButtonsInMainHangarActive("button_close_options",false);
	setAllButtonsInMainHangarActive("button_rate_game_btn",false);
	setAllButtonsInMainHangarActive("OPTIONS_OPENED_BG",false);

	setAllButtonsInMainHangarActive("button_music_mute",false);
	setAllButtonsInMainHangarActive("button_sounds_mute",false);
	setAllButtonsInMainHangarActive("button_music_vibration",false);
	setAllButtonsInMainHangarActive("button_shop_store",false);
	setAllButtonsInMainHangarActive("button_player_stats",false);
	setAllButtonsInMainHangarActive("button_credits",false);
	setAllButtonsInMainHangarActive("button_facebook",false);
	setAllButtonsInMainHangarActive("button_restart_Q",false);

	GameEngine.OPTIONS_OPENED = false;
	Time.timeScale = 1;
}

public static void setup_sounds_by_PP() {
	// A stored 1 means muted, so a missing key (GetInt returns 0) leaves both audio sources
	// enabled.
	ALL.SOUND_MANAGER_LINK.GetComponent<AudioSource>().enabled = PlayerPrefs.GetInt("OPTIONS_sounds") != 1;
	ALL.SOUNDTRACK_LINK.GetComponent<AudioSource>().enabled = PlayerPrefs.GetInt("OPTIONS_music") != 1;
}

public static void setup_vibration_by_PP() {
	// As with sound, only a stored 1 turns vibration off.
	GameEngine.vibration = PlayerPrefs.GetInt("OPTIONS_vibration") != 1;
}




// The shop on the right side (DOWN)
public void delayed_open_shop_right()
{
	// Any camera state other than 0 means another view is open, so nothing happens.
	if(Camera.main.GetComponent<goTo2>().state != 0)		// otvorenie shopu len, kedze sa nic ine neotvorilo
		return;

	world_chosen_pokladanie = string.Empty;
	GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
	GameObject.Find("SHOP1_TOP_GUI").GetComponent<goTo2>().state = 1;
	GameObject.Find("SHOP1_TOP_GUI").transform.Find ("sr_nadpis").GetComponent<SpriteRenderer> ().sprite = ALL.GAMEENGINE_LINK.sr_nadpis_bazzar;
	Camera.main.GetComponent<goTo2>().state = 1;
	GameEngine.last_opened_shoplist_is_right = true;
	GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 1;
	// Sets the item script's purchase block timer to 20 as the list is rebuilt.
	itemScript.unable_to_buy_timer = 20;
	// SpawnBazzar fills the list first; the scroller is then reset to the bottom and given the
	// bazaar scroll height.
	Camera.main.GetComponent<GameEngine>().SpawnBazzar();
	GameObject.Find("shop_items").GetComponent<Posuvnik>().resetniPoziciuNadol();


	GameObject.Find("button_shop").transform.Find("B1").GetComponent<SpriteRenderer>().color = Color.white;
	GameObject.Find ("button_shop").transform.Find ("B2").GetComponent<SpriteRenderer> ().color = Color.white;

	// Flips the flag instead of setting it to true, like open_close_SHOP does.
	Shop_HideShow.open = !Shop_HideShow.open;
	GameObject.Find("shop_items").GetComponent<Posuvnik>().change_to_bazzar_posun_vysku();

	// Clears the new-item flag of the right shop now that it has been opened.
	BM_MANAGER.NEW_ITEM_IN_RIGHT_SHOP = false;

	GameObject.Find ("button_NEBULA").GetComponent<goTo2> ().state = 0;
}

// The shop on the left side (missions)
public void delayed_open_shop_left()
{
	// Mirror of delayed_open_shop_right for the missions list: SpawnShop, the missions heading and
	// scroll height, the left button, and the left new-item flag.
	if(Camera.main.GetComponent<goTo2>().state != 0)		// otvorenie shopu len, kedze sa nic ine neotvorilo
		return;

	world_chosen_pokladanie = string.Empty;
	GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 1;
	GameObject.Find("SHOP1_TOP_GUI").GetComponent<goTo2>().state = 1;
	GameObject.Find("SHOP1_TOP_GUI").transform.Find ("sr_nadpis").GetComponent<SpriteRenderer> ().sprite = ALL.GAMEENGINE_LINK.sr_nadpis_missions;
	Camera.main.GetComponent<goTo2>().state = 1;
	GameEngine.last_opened_shoplist_is_right = false;
	GameObject.Find("LOCATION_BACKGROUND_FX").GetComponent<particles_size_by_state>().state = 1;
	itemScript.unable_to_buy_timer = 20;
	Camera.main.GetComponent<GameEngine>().SpawnShop();
	GameObject.Find("shop_items").GetComponent<Posuvnik>().resetniPoziciuNadol();


	GameObject.Find("button_shop_lavy").transform.Find("B1").GetComponent<SpriteRenderer>().color = Color.white;
	GameObject.Find ("button_shop_lavy").transform.Find ("B2").GetComponent<SpriteRenderer> ().color = Color.white;

	Shop_HideShow.open = !Shop_HideShow.open;
	GameObject.Find("shop_items").GetComponent<Posuvnik>().change_to_missions_posun_vysku();

	BM_MANAGER.NEW_ITEM_IN_LEFT_SHOP = false;

	GameObject.Find ("button_NEBULA").GetComponent<goTo2> ().state = 0;
}

/// <summary>
/// Flips Shop_HideShow.open and drives SHOP1_TOP_GUI and the camera to 1 when it is now open and to
/// 0 when it is now closed. Callers that need a particular result must know the flag's current
/// value.
/// </summary>
public static void open_close_SHOP() {
	Shop_HideShow.open = !Shop_HideShow.open;
	if (Shop_HideShow.open) {
		GameObject.Find("SHOP1_TOP_GUI").GetComponent<goTo2>().state = 1;
		Camera.main.GetComponent<goTo2>().state = 1;
	} else {
		GameObject.Find("SHOP1_TOP_GUI").GetComponent<goTo2>().state = 0;
		Camera.main.GetComponent<goTo2>().state = 0;
	}
}

/// <summary>
/// Turns the B3 child's renderer, Pulzovanie3 and goTo2 on or off together, with goTo2 state 1 when
/// on and 0 when off.
/// </summary>
public void set_blikanie(bool blikaj) {
	transform.Find("B3").GetComponent<SpriteRenderer>().enabled = blikaj;
	transform.Find("B3").GetComponent<Pulzovanie3>().enabled = blikaj;
	transform.Find("B3").GetComponent<goTo2>().enabled = blikaj;
	transform.Find("B3").GetComponent<goTo2>().state = blikaj ? 1 : 0;
}

}
