/*
 * Seeds and repairs the game's saved state in PlayerPrefs. At Start it checks two groups of
 * tutorial step flags and clears a group that is left part-way done. new_game_setup runs only
 * while no player name is stored, and it writes the whole default save: counters, unlock flags,
 * spaceship and nebula strings, planet names, fixed worlds, and one hundred random worlds numbered
 * 2000–2099. get_any_randomized_planet_index returns an index from that same range.
 */
using UnityEngine;
using System;

public class SAVE_MANAGER:MonoBehaviour {
	/// <summary>
	/// Holds -1 until get_any_randomized_planet_index is first called, then the last index it
	/// returned.
	/// </summary>
	public static int last_randomized_planet_index = -1;

	public void Start () {
	  
		// A reset happens when any of the six flags is 10 while any of flags 2–6 is still 0. The
		// first flag is not in the inner test, so if flags 2–6 are all 10 nothing changes,
		// whatever the first flag holds.
		if ( 	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty") == 10  ||
		     	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty2") == 10  ||
		     	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty3") == 10 ||
			 	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty4") == 10 ||
			 	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty5") == 10 ||
		    	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty6") == 10  ) {
				if( 	PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty2") == 0 ||
					PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty3") == 0 ||
					PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty4") == 0 ||
					PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty5") == 0 ||
					PlayerPrefs.GetInt ("TUTORIAL_kupenie_rotacii_za_diamanty6") == 0  ) {
				// Besides clearing the steps, the reset unlocks the purchase shop button and
				// clears the shop-opening tutorial flag.
				PlayerPrefs.SetInt ("button_purchace_shop_unlocked", 1);
				PlayerPrefs.SetInt ("TUTORIAL_otvorenie_purchace_menu", 0);
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty", 0);
				
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty2", 0);
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty3", 0);
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty4", 0);
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty5", 0);
				PlayerPrefs.SetInt ("TUTORIAL_kupenie_rotacii_za_diamanty6", 0);
			}
		}
		
		//vradi oblast oznamuje o craft worldparte a o speed up workshopu
		if (	PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_otvorenie") == 10 ||
		 		PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_otvorenie2") == 10 ||
		 		PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up") == 10 || 
		  		PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up2") == 10 ||
		    	PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up3") == 10 ) {
			// Here all five flags take part in both tests, so a reset needs at least one flag at
			// 10 and one at 0. A group that is all 0 or all 10 is left alone.
			if ( 	PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_otvorenie") == 0 ||
				PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_otvorenie2") == 0 ||
				PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up") == 0 ||
				PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up2") == 0 ||
				PlayerPrefs.GetInt ("TUTORIAL_worldpart_craft_speed_up3") == 0 ) {				
				PlayerPrefs.SetInt ("TUTORIAL_worldpart_craft_otvorenie", 0);
				PlayerPrefs.SetInt ("TUTORIAL_worldpart_craft_otvorenie2", 0);
				PlayerPrefs.SetInt ("TUTORIAL_worldpart_craft_speed_up", 0);
				PlayerPrefs.SetInt ("TUTORIAL_worldpart_craft_speed_up2", 0);
				PlayerPrefs.SetInt ("TUTORIAL_worldpart_craft_speed_up3", 0);
			}
		}//konec pomocniciek
	}

	/// <summary>
	/// Writes defaults only when PLAYER_NAME is empty, which is also what GetString returns for a
	/// missing key; once a name is saved, calls change nothing. ALL.BM_MANAGER_LINK must be
	/// assigned, since the world slots are filled from it.
	/// </summary>
	public static void new_game_setup(){
		if( PlayerPrefs.GetString ("PLAYER_NAME") == string.Empty ){
			print ("<< defaultny SAVELOAD >>");
			PlayerPrefs.SetInt ("player_bazzar_max_items", 2);
			PlayerPrefs.SetInt ("player_missions_max_items", 0);
			PlayerPrefs.SetString ("Player start play datetime", ALL.DATETIME_NOW.ToString ());
			PlayerPrefs.SetInt ("player_SPINS", 0);
			PlayerPrefs.SetInt ("player_SPINS_MAX", 10);

			// Each nebula_way_unlocked key gets a fixed letter string, stored exactly as written;
			// key 0 gets an empty string.
			PlayerPrefs.SetString ("nebula_way_unlocked_0", string.Empty);
			PlayerPrefs.SetString ("nebula_way_unlocked_11", "nnnnnddddd");
			PlayerPrefs.SetString ("nebula_way_unlocked_12", "nnnnnnnnnndddddddddd");
			PlayerPrefs.SetString ("nebula_way_unlocked_13", "nnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");
			PlayerPrefs.SetString ("nebula_way_unlocked_14", "nnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");
			PlayerPrefs.SetString ("nebula_way_unlocked_21", "ffffffffffdddddttttt");
			PlayerPrefs.SetString ("nebula_way_unlocked_22", "ffffffffffffffffffffddddddddddtttttttttt");
			PlayerPrefs.SetString ("nebula_way_unlocked_23", "ffffffffffffffffffffffffffffffdddddddddddddddttttttttttttttt");
			PlayerPrefs.SetString ("nebula_way_unlocked_31", "lllllllllllllllllllltttttttttddddd");
			PlayerPrefs.SetString ("nebula_way_unlocked_32", "llllllllllllllllllllllllllllllllllllllllttttttttttttttttttdddddddddd");
			PlayerPrefs.SetString ("nebula_way_unlocked_41", "ttttttttttffffffffffnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");
			PlayerPrefs.SetString ("nebula_way_unlocked_42", "ssssssssssssssssssssssssssssssssssssssssttttttttttttttttttttttllllllllllllllllllll");
			PlayerPrefs.SetString ("nebula_way_unlocked_51", "ffffffffffnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");
			PlayerPrefs.SetString ("nebula_way_unlocked_52", "ddddddddddddddddddddddddddddddddddddddddttttttttttttttttttttffffffffffffffffffff");
			PlayerPrefs.SetString ("nebula_way_unlocked_53", "nnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnnn");

			// Spaceship parts likewise get one letter string per part name, with Energy Reactor
			// left empty.
			PlayerPrefs.SetString ("spaceship_Energy Reactor", string.Empty);
			PlayerPrefs.SetString ("spaceship_Hull Framework", "nnd");
			PlayerPrefs.SetString ("spaceship_Navigation Deck", "ttt");
			PlayerPrefs.SetString ("spaceship_Core Systems", "ts");
			PlayerPrefs.SetString ("spaceship_Life Support", "nnll");
			PlayerPrefs.SetString ("spaceship_Dock Hangar", "ddff");
			PlayerPrefs.SetString ("spaceship_Warp Engine", "ffflll");

			// Fills worlds 1–9 in full; the worlds below use other keys, so the order of these
			// blocks does not matter.
			vytvor_levelup_svety();

			// Index 12 of worlds 101–103 holds a comma-separated descriptor. Slots 0–5 of worlds
			// 101 and 103 alternate between get_bazzar_item(0) and an empty string, while world
			// 102 fills slots 0–2 and leaves 3–5 empty.
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 12, "Nebula Asteroid Field,,out,,1,1500");
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 0, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 1, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 2, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 3, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 4, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 5, string.Empty);

			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 12, "Nebula Asteroid Field,,out,,1,1500");
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 0, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 1, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 2, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 3, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 4, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 101 + "_index_" + 5, string.Empty);

			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 12, "Nebula Ice Field,,out,,1,1500");
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 0, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 1, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 2, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 3, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 4, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 102 + "_index_" + 5, string.Empty);

			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 12, "Nebula Toxic Giant,,out,,1,1500");
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 0, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 1, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 2, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 3, string.Empty);
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 4, ALL.BM_MANAGER_LINK.get_bazzar_item(0));
			PlayerPrefs.SetString ("player_world_" + 103 + "_index_" + 5, string.Empty);

			// Every feature and menu button starts locked at 0.
			PlayerPrefs.SetInt ("worldpart_upgrade_unlocked", 0);
			PlayerPrefs.SetInt ("worldpart_craft_unlocked", 0);
			PlayerPrefs.SetInt ("worldpart_move_unlocked", 0);
			PlayerPrefs.SetInt ("worldpart_klik_unlocked", 0);
			PlayerPrefs.SetInt ("purchace_shop_diamonds_visual_unlocked", 0);
			PlayerPrefs.SetInt ("button_purchace_shop_unlocked", 0);
			PlayerPrefs.SetInt ("button_spaceship_unlocked", 0);
			PlayerPrefs.SetInt ("button_nebula_travel_unlocked", 0);
			PlayerPrefs.SetInt ("button_solar_system_unlocked", 0);
			PlayerPrefs.SetInt ("button_quests_unlocked", 0);
			PlayerPrefs.SetInt ("button_bazzar_unlocked", 0);
			PlayerPrefs.SetInt ("button_missions_unlocked", 0);
			PlayerPrefs.SetInt ("button_koleso_unlocked", 0);

			// Planet names are keyed from -1 to 19, with -1 holding the star system entry.
			PlayerPrefs.SetString ("planet_names_-1", "Star System");
			PlayerPrefs.SetString ("planet_names_0", "Planet Alpha");
			PlayerPrefs.SetString ("planet_names_1", "Planet Dune");
			PlayerPrefs.SetString ("planet_names_2", "Planet Zero");
			PlayerPrefs.SetString ("planet_names_3", "Planet Magma");
			PlayerPrefs.SetString ("planet_names_4", "Planet Techtonix");
			PlayerPrefs.SetString ("planet_names_5", "Planet X");
			PlayerPrefs.SetString ("planet_names_6", "Nova");
			PlayerPrefs.SetString ("planet_names_7", "Delta Prime");
			PlayerPrefs.SetString ("planet_names_8", "Hyperion");
			PlayerPrefs.SetString ("planet_names_9", "Thalassa");
			PlayerPrefs.SetString ("planet_names_10", "Extinction");
			PlayerPrefs.SetString ("planet_names_11", "Aegaeon Moons");
			PlayerPrefs.SetString ("planet_names_12", "Giant Ultreus");
			PlayerPrefs.SetString ("planet_names_13", "Yoni Dwarf");
			PlayerPrefs.SetString ("planet_names_14", "Outer fields");
			PlayerPrefs.SetString ("planet_names_15", "Protogrowth");
			PlayerPrefs.SetString ("planet_names_16", "Hellius");
			PlayerPrefs.SetString ("planet_names_17", "Orbital Belt");
			PlayerPrefs.SetString ("planet_names_18", "Implexium");
			PlayerPrefs.SetString ("planet_names_19", "Spectre");

			//nahodne planety 2000-2099
			for(int planeta=0; planeta<100; planeta++){
				// Each of the 100 random worlds gets 12 slots: 0–5 from items picked for "in" and
				// 6–11 for "out", 1200 writes in all.
				for(int slot=0; slot<6; slot++){
					PlayerPrefs.SetString ("player_world_" + (2000+planeta) + "_index_" + slot, ALL.BM_MANAGER_LINK.FOR_RANDOM_get_bazzar_item( BM_MANAGER.nahodny_index_itemu_ktory_je_mozne_postavit("in") ));
				}
				for(int slot=6; slot<12; slot++){
					PlayerPrefs.SetString ("player_world_" + (2000+planeta) + "_index_" + slot, ALL.BM_MANAGER_LINK.FOR_RANDOM_get_bazzar_item( BM_MANAGER.nahodny_index_itemu_ktory_je_mozne_postavit("out") ));
				}
			}

			// Starts on world 0, both in the static WORLD_MANAGER.CURRENT_WORLD and in the saved
			// copy, at player level 0.
			WORLD_MANAGER.CURRENT_WORLD = 0;
			PlayerPrefs.SetInt ("PLAYER_LEVEL", 0);
			PlayerPrefs.SetInt ("player_CURRENT_WORLD", 0);
			// Level 0's wheel is a comma-separated list of thirty slot types.
			PlayerPrefs.SetString ("LEVEL_" + 0 + "wheel_rolling_list", "money_common,money_rare,defense,money_common,money_epic,defense,attack,money_epic,defense,event,money_common,money_rare,defense,defense,money_common,event,money_common,defense,attack,money_common,defense,money_epic,money_rare,defense,event,money_rare,money_rare,attack,defense,attack");
		}
	}

	/// <summary>
	/// Worlds 1–4 each get their own descriptor. Worlds 5–9 reuse world 4's text, with the last
	/// field 1000 instead of 2000.
	/// </summary>
	public static void vytvor_levelup_svety(){
		set_whole_world_with (1, "Sand Desert,D,in,cccD,1,1100");
		set_whole_world_with (2, "Frost Spikes,F,in,ccF,2,1300");
		set_whole_world_with (3, "Molted Core,L,in,cccL,3,1500");
		set_whole_world_with (4, "Primal wood,T,in,ccmT,4,2000");
		for(int i=5; i<10; i++){
			set_whole_world_with (i, "Primal wood,T,in,ccmT,4,1000");
		}
	}

	/// <summary>
	/// Copies one descriptor into slots 0–5 of world i; slots from 6 up, and index 12, keep
	/// whatever they held.
	/// </summary>
	public static void set_whole_world_with(int i, string item_in_txt){
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 0, item_in_txt);
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 1, item_in_txt);
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 2, item_in_txt);
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 3, item_in_txt);
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 4, item_in_txt);
		PlayerPrefs.SetString ("player_world_" + i + "_index_" + 5, item_in_txt);
	}

	/// <summary>
	/// The upper bound 2100 is excluded, so the result is 2000–2099, the same worlds new_game_setup
	/// fills with random items. The result is also kept in last_randomized_planet_index.
	/// </summary>
	public static int get_any_randomized_planet_index(){
		last_randomized_planet_index = UnityEngine.Random.Range (2000, 2100);
		return last_randomized_planet_index;
	}
}
