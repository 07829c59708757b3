/*
 * Drives three parts of the Button UI: the craft panel for the last clicked world part, closing
 * the darkened world-item overlay, and paying for and placing a bazaar item. They share state
 * through the static fields below and through PlayerPrefs keys built as "player_world_" +
 * CURRENT_WORLD + "_index_" + slot plus a suffix. worldparts_craft_refresh and
 * off_worlditems_stmavenie read index_of_last_clicked_worldpart, so it must hold a valid slot
 * before they run. confirm_item_build reads currently_buying_bazzar_item, polozenie_itemu_index,
 * zvysna_cena and dia_doplatok, which must be filled in first.
 */
using System;
using UnityEngine;

public partial class Button : MonoBehaviour
{
	/// <summary>
	/// Slot index of the selected world part; -1 means none, and off_worlditems_stmavenie puts it
	/// back to -1 when it closes the overlay.
	/// </summary>
	public static int index_of_last_clicked_worldpart = -1;

	/// <summary>
	/// Set to the bg_dark transform of the craft slot that shows "Collect" once a craft has
	/// finished.
	/// </summary>
	public static Transform crafted_elements_button_where_showed_collect;

	/// <summary>
	/// While this equals "poloz bazzar item", off_worlditems_stmavenie leaves the overlay open.
	/// </summary>
	public static string world_chosen_pokladanie = string.Empty;

	public static string currently_buying_bazzar_item = string.Empty;

	/// <summary>
	/// One-based placement slot; the stored key index is this minus one plus a 0 or 6 offset.
	/// </summary>
	public static int polozenie_itemu_index;

	/// <summary>
	/// Coin price checked against GameEngine.SCORE in confirm_item_build.
	/// </summary>
	public static int zvysna_cena;

	/// <summary>
	/// Diamond price checked against GameEngine.SCORE_DIAMONDS in confirm_item_build.
	/// </summary>
	public static int dia_doplatok;

	public static void worldparts_craft_refresh()
	{
		// Resets the panel before filling it: countdown text, crafted-elements info, and the
		// speed-up button's state, scale, position, texts and sprite.
		GameObject.Find("worldparts_info_txt_odpocet").GetComponent<TextMesh>().text = string.Empty;
		ALL.WORLD_MANAGER_LINK.visual_update_CRAFTED_ELEMENTS_INFO("CRAFTED_ELEMENTS", 1.12f);
		GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 1;
		GameObject.Find("tlacitko_elements_speed_up").GetComponent<scale_by_state>().state = 0;
		GameObject.Find("tlacitko_elements_speed_up").transform.localScale = GameObject.Find("tlacitko_elements_speed_up").GetComponent<scale_by_state>().list_of_scales[0];
		GameObject.Find("tlacitko_elements_speed_up").GetComponent<goTo2>().state = 0;
		GameObject.Find("tlacitko_elements_speed_up").transform.localPosition = GameObject.Find("tlacitko_elements_speed_up").GetComponent<goTo2>().list_of_pos[0];
		GameObject.Find("tlacitko_elements_speed_up_txt").GetComponent<TextMesh>().text = string.Empty;
		GameObject.Find("tlacitko_elements_speed_up_txt2").GetComponent<TextMesh>().text = string.Empty;
		GameObject.Find("tlacitko_elements_speed_up").GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.tlacitko_elements_speed_up;
		// ALL.pom_string holds the part's element string here and is reused later for the craft
		// end date, so this order of reads matters.
		ALL.pom_string = BM_MANAGER.get_all_elements_of_item_plus_bought_upgrades(index_of_last_clicked_worldpart);
		// Hides all six option slots first, so slots not filled below stay blank and unclickable.
		for (int i = 1; i <= 6; i++)
		{
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("txt_time")
				.GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("txt_cost")
				.GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("txt_cost2")
				.GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("element_txt")
				.GetComponent<TextMesh>().text = string.Empty;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("element")
				.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("bg").GetComponent<SpriteRenderer>()
				.enabled = false;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("button")
				.GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("bg_dark").GetComponent<SpriteRenderer>()
				.enabled = false;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("minca")
				.GetComponent<SpriteRenderer>().enabled = false;
			GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + i).transform.Find("bg_dark")
				.GetComponent<SpriteRenderer>().color = ALL.BLACK_ALPHA_ALMOST;
		}
		// Options are packed: cislo_volby only advances for elements that occur, so slot number
		// and element index can differ.
		int cislo_volby = 1;
		for (int j = 0; j < 6; j++)
		{
			// Counts how often element j occurs via Split; e.g. three occurrences give 4 pieces,
			// so a count of 3.
			ALL.pom_int = ALL.pom_string.Split(GameEngine.premen_index_na_element(j)).Length - 1;
			if (ALL.pom_int > 0)
			{
				// Time and cost scale with the count: with element_time_cost[j] = 60 and a count
				// of 3, the slot shows and stores 180 seconds.
				PlayerPrefs.SetInt("volba_" + cislo_volby, ALL.element_time_cost[j] * ALL.pom_int);
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("txt_time")
					.GetComponent<TextMesh>().text = string.Empty + ALL.GAMEENGINE_LINK.time_prepocet(ALL.element_time_cost[j] * ALL.pom_int);
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("txt_cost")
					.GetComponent<TextMesh>().text = string.Empty + ALL.element_build_cost[j] * ALL.pom_int;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("txt_cost2")
					.GetComponent<TextMesh>().text = GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("txt_cost")
					.GetComponent<TextMesh>().text;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("element_txt")
					.GetComponent<TextMesh>().text = string.Empty + ALL.pom_int;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("element")
					.GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("bg")
					.GetComponent<SpriteRenderer>().enabled = true;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("element")
					.GetComponent<SpriteRenderer>().sprite = ALL.GAMEENGINE_LINK.shop_item_elements_list[j];
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("button")
					.GetComponent<BoxCollider>().enabled = true;
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + cislo_volby).transform.Find("minca")
					.GetComponent<SpriteRenderer>().enabled = true;
				cislo_volby++;
			}
		}
		// A non-empty end date means a craft was started for this part; an empty one means nothing
		// is crafting.
		ALL.pom_string = PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_ENDING_DATETIME");
		if (ALL.pom_string != string.Empty)
		{
			// Seconds since the craft end time; a negative value means the craft is still running.
			ALL.pom_int2 = (int)(ALL.DATETIME_NOW - DateTime.Parse(PlayerPrefs.GetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_ENDING_DATETIME"))).TotalSeconds;
			// Darkens every visible option while a craft exists, so only the active one gets
			// further treatment.
			for (int k = 1; k <= 6; k++)
			{
				if (GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + k).transform.Find("bg")
					.GetComponent<SpriteRenderer>().enabled)
				{
					GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + k).transform.Find("bg_dark").GetComponent<SpriteRenderer>()
						.enabled = true;
				}
			}
			// CRAFT_INDEX is zero-based, hence the +1 to name the slot; the countdown text sits
			// 0.3 right and 0.18 below that slot.
			GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition = ALL.newVector3(GameObject.Find("volba_" + (1 + PlayerPrefs.GetInt("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_INDEX"))).transform.localPosition.x + 0.3f, GameObject.Find("volba_" + (1 + PlayerPrefs.GetInt("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_INDEX"))).transform.localPosition.y - 0.18f, GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition.z);
			// Still crafting: show the speed-up button and start the live countdown.
			if (ALL.pom_int2 < 0)
			{
				GameObject.Find("tlacitko_elements_speed_up").GetComponent<scale_by_state>().state = 1;
				WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu_METODA();
				WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu = true;
				GameObject.Find("tlacitko_elements_speed_up").GetComponent<SpriteRenderer>().enabled = true;
			}
			else
			{
				// Finished: the active slot is lightened, labelled "Collect", its transform is
				// remembered, and the countdown and speed-up button are turned off.
				GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + (1 + PlayerPrefs.GetInt("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_INDEX"))).transform.Find("bg_dark")
					.GetComponent<SpriteRenderer>().color = ALL.WHITE_ALPHA_ALMOST;
				GameObject.Find("worldparts_info_txt_odpocet").GetComponent<TextMesh>().text = "Collect";
				GameObject.Find("worldparts_info_txt_odpocet2").GetComponent<TextMesh>().text = "Collect";
				Button.crafted_elements_button_where_showed_collect = GameObject.Find("player_worldparts_info_craft").transform.Find("volba_" + (1 + PlayerPrefs.GetInt("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + index_of_last_clicked_worldpart + "_CRAFT_INDEX"))).transform.Find("bg_dark").transform;
				WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
				GameObject.Find("tlacitko_elements_speed_up").GetComponent<SpriteRenderer>().enabled = false;
				GameObject.Find("tlacitko_elements_speed_up_txt").GetComponent<TextMesh>().text = string.Empty;
			}
		}
		else
		{
			// No craft: the countdown text is moved to x = 1000 to put it out of view.
			WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
			GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition = ALL.newVector3(1000f, 0f, GameObject.Find("worldparts_info_txt_odpocet").transform.localPosition.z);
		}
		// Switches from the general info panel to the craft panel.
		GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state = 0;
		GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state = 1;
	}

	/// <summary>
	/// Handles a tap on the darkening overlay: it either collects money from the selected part or
	/// closes every world-part panel.
	/// </summary>
	public void off_worlditems_stmavenie()
	{
		// ALL.pom_bool marks whether closing may go ahead; a money collect clears it, so that tap
		// only collects.
		ALL.pom_bool = true;
		// Money is pending only when the part's money_collect marker shows the collect sprite and
		// is enabled; the object name uses the index plus one.
		if (GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().sprite == ALL.WPI_MANAGER_LINK.money_collect_sprite && GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_money_collect").GetComponent<SpriteRenderer>().enabled)
		{
			WPI_MANAGER.collect_money_from_worlditem(index_of_last_clicked_worldpart, GameObject.Find("bg_" + (index_of_last_clicked_worldpart + 1) + "_placement").transform.position);
			ALL.pom_bool = false;
		}
		// Closing is also skipped while the shop is open or a bazaar item is being placed.
		if (ALL.pom_bool && !Shop_HideShow.open && world_chosen_pokladanie != "poloz bazzar item")
		{
			ALL.WORLD_auto_sizer_LINK.end_zoom();
			UnityEngine.Object.FindObjectOfType<VsetkoStmavovac>().zapni = false;
			UnityEngine.Object.FindObjectOfType<VsetkoStmavovac>().ignore_object = null;
			GameObject.Find("stmavovacie_tlacitko_off").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state = 0;
			GameObject.Find("player_worldparts_info_upgrade").GetComponent<goTo2>().state = 0;
			GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state = 0;
			GameObject.Find("CRAFTED_ELEMENTS").GetComponent<goTo2>().state = 0;
			GameObject.Find("STORED_UPGRADES").GetComponent<goTo2>().state = 0;
			WPI_MANAGER.zapni_odpocitavanie_aktualneho_craftenia_worlditemu = false;
			// Clears the selection so later panel code sees that no part is chosen.
			index_of_last_clicked_worldpart = -1;
			GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state = 0;
			GameObject.Find("BUILDING_INFO").GetComponent<goTo2>().state = 0;
		}
	}

	/// <summary>
	/// Charges coins and diamonds for the pending bazaar item and, if both suffice, writes it into
	/// the world as a new building.
	/// </summary>
	public void confirm_item_build()
	{
		// Both balances must cover their prices; otherwise the player gets a diamond message and
		// is sent to the purchase shop with no charge.
		if (!(GameEngine.SCORE >= Button.zvysna_cena && GameEngine.SCORE_DIAMONDS >= Button.dia_doplatok))
		{
			ALL.notification_TEXT("You Need " + Button.dia_doplatok + " Diamonds");
			TOTAL_CLOSE_CURRENCY_USAGE_ITEM_PLACEMENT();
			TOTAL_BACK_TO_BAZZAR();
			TOTAL_CLOSE_SHOPS();
			TOTAL_OPEN_PURCHACE_SHOP();
		}
		else
		{
			GameEngine.SCORE -= Button.zvysna_cena;
			GameEngine.SCORE_DIAMONDS -= Button.dia_doplatok;
			GameObject.Find("currency_conversion_stmavene_okraje").GetComponent<fade_in_out_by_state>().state = 0;
			GameObject.Find("CURRENCY_CONVERSION_WINDOW").GetComponent<BoxCollider>().enabled = false;
			GameObject.Find("currency_conversion_vnutorne_okno_spodne").GetComponent<goTo2>().state = 0;
			GameObject.Find("currency_conversion_vnutorne_okno_horne").GetComponent<goTo2>().state = 0;
			// Replace swaps every occurrence of field 7's text in the record for "@1", and the
			// changed record is what gets saved and looked up below.
			Button.currently_buying_bazzar_item = Button.currently_buying_bazzar_item.Replace(Button.currently_buying_bazzar_item.Split(',')[7], "@1");
			// "in" keeps offset 0; "out" and "mid" add 6; any other value also keeps 0. E.g. slot
			// 3 with "out" is saved under index 3 - 1 + 6 = 8.
			int posun_indexu = 0;
			if (Button.currently_buying_bazzar_item.Split(',')[2] == "in")
			{
			}
			else if (Button.currently_buying_bazzar_item.Split(',')[2] == "out")
			{
				posun_indexu = 6;
			}
			else if (Button.currently_buying_bazzar_item.Split(',')[2] == "mid")
			{
				posun_indexu = 6;
			}
			PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu), Button.currently_buying_bazzar_item);
			// A new building starts with no craft: empty end date and CRAFT_INDEX -1, the values
			// worldparts_craft_refresh treats as idle.
			PlayerPrefs.SetString("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu) + "_CRAFT_ENDING_DATETIME", string.Empty);
			PlayerPrefs.SetInt("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu) + "_CRAFT_INDEX", -1);
			// Money collection and building start both begin now; construction ends 600 seconds
			// later.
			ALL.save_date("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu) + "_MONEY_COLLECTION_DATE", ALL.DATETIME_NOW);
			ALL.save_date("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu) + "_BUILDING_START_DATETIME", ALL.DATETIME_NOW);
			ALL.save_date("player_world_" + WORLD_MANAGER.CURRENT_WORLD + "_index_" + (Button.polozenie_itemu_index - 1 + posun_indexu) + "_BUILDING_END_DATETIME", ALL.DATETIME_NOW.AddSeconds(600.0));
			// Redraws the world so the new building shows before the reward effect appears.
			GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();
			// The reward effect spawns at the chosen slot's button, shifted 10 units along z.
			UnityEngine.Object.Instantiate(Camera.main.GetComponent<GameEngine>().reward_FX, GameObject.Find("button_world_choose_" + Button.polozenie_itemu_index).transform.position + ALL.newVector3(0f, 0f, 10f), base.transform.rotation);
			// Marks the bazaar entry as status "2", looked up by the record already rewritten with
			// "@1".
			BM_MANAGER.change_bazzar_status(BM_MANAGER.current_bazzar_itemlist.IndexOf(Button.currently_buying_bazzar_item), "2");
			Camera.main.GetComponent<BM_MANAGER>().refreshni_fazu_hry();
			TOTAL_CLOSE_CURRENCY_USAGE_ITEM_PLACEMENT();
			TOTAL_BACK_TO_BAZZAR_but_not_open_it();
			TOTAL_OPEN_MAIN();
		}
	}

	/// <summary>
	/// Diamonds needed to cover a coin shortfall at 500 coins each, rounded up with +499: price
	/// 1200 and score 100 give (1100 + 499) / 500 = 3.
	/// </summary>
	public static int kolko_chyba_diamantov(int cena)
	{
		// Integer division truncates toward zero, so a surplus under 999 coins returns 0 and a
		// larger one returns a negative number.
		return (cena - GameEngine.SCORE + 499) / 500;
	}
}
