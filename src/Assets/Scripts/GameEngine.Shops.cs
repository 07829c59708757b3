/*
 * Builds the two shop screens under the "shop_items" object: a two-column bazaar grid from
 * current_shoplist and a one-column mission list from BM_MANAGER.current_missions_list. Each entry
 * is a comma-separated string, and fixed field positions decide its sprites, texts, cost, timers
 * and status. Row objects come from the pooling lists, new ones are instantiated only when a pool
 * runs short, and each spawn method hides the other screen's pool. The spawn methods share the
 * fields obj, pom_stringlist and vyska_itemov_shopu (the running content height), and after the
 * last row they place their header and call a timer method. That timer method turns a date saved
 * in PlayerPrefs into a countdown to the next entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public partial class GameEngine : MonoBehaviour
{
	
	// shopping

    public void SpawnBazzar()
    {
        ALL.WORLD_MANAGER_LINK.refresh_player_elements();
        GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();

        // current_shoplist is read only after these calls and actualize_shoplist_RIGHT_BAZZAR, so
        // the grid is built from whatever state they leave.
        Camera.main.GetComponent<BM_MANAGER>().reload_current_bazzar_itemlist();
        Camera.main.GetComponent<BM_MANAGER>().CHECK_BAZZAR_SHOP();

        actualize_shoplist_RIGHT_BAZZAR();
        // Reset because the loop adds a height for each slot and adds padding after the last one;
        // SpawnShop uses the same field.
        vyska_itemov_shopu = 0; 

        int i = 0;
        int pocet_itemov = current_shoplist.Count;

        bool neparny_pocet = false;
        // An odd count is padded by one slot so the last row of the two-column grid is full, e.g.
        // 5 items become 6 slots and slot 5 becomes the empty placeholder.
        if (pocet_itemov % 2 == 1)
        {
            neparny_pocet = true;
            pocet_itemov = pocet_itemov + 1; 
        }

        // Gets the padded count so the placeholder slot's object is kept; the mission pool is
        // hidden from index 0, so no mission row stays visible behind the bazaar.
        deactivate_bazzar_pooled_items(pocet_itemov);
        deactivate_mission_pooled_items(0);


        for (int x = 0; x < pocet_itemov; x++)
        {
            // A reused object may have been the empty placeholder last time, which disables the
            // coin, the buy button parts and the time check, so they are switched back on here.
            if (x < pooling_objekty_bazzaru.Count)
            {
                // pooled items
                obj = pooling_objekty_bazzaru[x];
                obj.transform.Find("coin").GetComponent<SpriteRenderer>().enabled = true;
                obj.transform.Find("button_buy").GetComponent<BoxCollider>().enabled = true;
                obj.transform.Find("button_buy").GetComponent<Button>().enabled = true;
                obj.transform.Find("button_buy").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
                obj.transform.Find("button_buy").transform.Find("B2").GetComponent<SpriteRenderer>().enabled = true;
                obj.GetComponent<BazzarItem_TimeCheck>().enabled = true;
               
            }
            else
            {
                // A new instance is added to the pool so later calls reuse it instead of
                // instantiating again.
                obj = Instantiate(bazzar_item);
                pooling_objekty_bazzaru.Add(obj);
            }
            obj.transform.parent = GameObject.Find("shop_items").transform;
            float vyska_itemu = 2.35f;
            // Column offset is x % 2 (x -1.37 or 1.35), and because i always equals x, the row
            // term i - x%2 is the even slot index. Slots 0 and 1 share y = -1.175, and slots 2 and
            // 3 share y = 2*2.37 - 1.175 = 3.565.
            obj.transform.localPosition = newVector3(-1.37f + (x % 2) * 2.72f,
                (i - (x % 2)) * (vyska_itemu + 0.02f) - .5f * vyska_itemu, 0);
            // Height grows by 2.36 per slot, not per row, e.g. 6 slots give 14.16 before the
            // padding added after the last slot.
            vyska_itemov_shopu = vyska_itemov_shopu + vyska_itemu + .01f;
            obj.transform.eulerAngles = newVector3(45, 0, 0);

            // vypĺn itemy
            if (x == pocet_itemov - 1 && neparny_pocet != false)
            {
                // vlož prázdny item
                obj.transform.Find("item_name").GetComponent<TextMesh>().text = string.Empty; 
                obj.transform.Find("item_name2").GetComponent<TextMesh>().text = string.Empty;
                obj.transform.Find("bg").GetComponent<SpriteRenderer>().sprite = bazzar_empty_item;
                obj.transform.Find("item").transform.Find("item_inside").GetComponent<SpriteRenderer>().sprite = null;
                obj.transform.Find("item_expiration").GetComponent<TextMesh>().text = string.Empty;
                obj.transform.Find("item_cost").GetComponent<TextMesh>().text = string.Empty;
                obj.transform.Find("item_cost2").GetComponent<TextMesh>().text = string.Empty;
                // Turns off every visible part of the placeholder except the empty background, so
                // it cannot be bought and runs no expiry timer.
                obj.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled = false;
                obj.transform.Find("coin").GetComponent<SpriteRenderer>().enabled = false;
                obj.transform.Find("button_buy").GetComponent<BoxCollider>().enabled = false;
                obj.transform.Find("button_buy").GetComponent<Button>().enabled = false;
                obj.transform.Find("button_buy").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
                obj.transform.Find("button_buy").transform.Find("B2").GetComponent<SpriteRenderer>().enabled = false;
                obj.GetComponent<BazzarItem_TimeCheck>().enabled = false;
            }
            else
            {
                // nenulovy item

                // deserializuj
                pom_stringlist = new List<string>(current_shoplist[x].Split(','));

                // nastav meno objektu
                obj.name = current_shoplist[x];

                // nastav grafiku itemu
                obj.transform.Find("item").transform.Find("item_inside").GetComponent<SpriteRenderer>().sprite = GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().get_graphic_by_index(pom_stringlist[2], int.Parse(pom_stringlist[4]));

                // nastav pozíciu grafiky v rámci outer, mid, inner
                if (pom_stringlist[2] == "in")
                {
                    obj.transform.Find("item").transform.Find("item_inside").localScale = Vector3.one * 0.35f;
                    obj.transform.Find("item").localScale = newVector3(1, 1.3f, 1); 
                    obj.transform.Find("item").transform.Find("item_inside").localPosition = newVector3(0, -0.7f, -0.58f);
                    // Unlike "out" and "mid", which reset the local rotation, "in" takes the
                    // parent's world angles plus 30 degrees on z.
                    obj.transform.Find("item").transform.Find("item_inside").eulerAngles = obj.transform.Find("item").eulerAngles + newVector3(0, 0, 30);
                }
                else
                if (pom_stringlist[2] == "out")
                {
                    obj.transform.Find("item").transform.Find("item_inside").localScale = newVector3(.5f, .77f, 0);
                    obj.transform.Find("item").localScale = newVector3(1, .75f, 1);
                    obj.transform.Find("item").transform.Find("item_inside").localPosition = newVector3(0, -1.15f, -0.58f);
                    obj.transform.Find("item").transform.Find("item_inside").localEulerAngles = newVector3(0, 0, 0);
                }
                else
                if (pom_stringlist[2] == "mid")
                {
                    obj.transform.Find("item").transform.Find("item_inside").localScale = newVector3(.5f, .66f, 0);
                    // For "mid" the scale comes from a per-graphic table in WORLD_MANAGER indexed
                    // by the same field 4 used for the sprite.
                    obj.transform.Find("item").localScale = newVector3(1, 1, 1) * GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().grafika_mid_shop_only_scale[int.Parse(pom_stringlist[4])];
                    obj.transform.Find("item").transform.Find("item_inside").localPosition = newVector3(0, 0.25f, -0.58f);
                    obj.transform.Find("item").transform.Find("item_inside").localEulerAngles = newVector3(0, 0, 0);
                }

                // pozadie itemu
                int coin_bg_type = 0;
                if (int.Parse(pom_stringlist[5]) >= 2500)
                {
                    coin_bg_type = 2;
                }
                else
                if (int.Parse(pom_stringlist[5]) >= 1750)
                {
                    coin_bg_type = 1;
                }
                // The backgrounds are grouped six per tier, so the index is the element index plus
                // tier times 6, e.g. element index 3 at cost 2000 gives 3 + 6 = 9.
                obj.transform.Find("bg").GetComponent<SpriteRenderer>().sprite = WORLD_bazzar_pozadia[premen_element_na_index(pom_stringlist[1][0]) + coin_bg_type * 6];


                obj.transform.Find("item_name").GetComponent<TextMesh>().text = pom_stringlist[0];
                obj.transform.Find("item_name2").GetComponent<TextMesh>().text = obj.transform.Find("item_name").GetComponent<TextMesh>().text;

                obj.transform.Find("item_expiration_time").GetComponent<TextMesh>().text = pom_stringlist[6];
                // Expiry total is cost times 6, e.g. 1750 gives 10500; it is set before _Start so
                // the time check starts from the new value.
                obj.GetComponent<BazzarItem_TimeCheck>().total_time_to_expire = vypocitaj_cas_expiracie_bazzaru_z_ceny_itemu(int.Parse(pom_stringlist[5]));
                obj.GetComponent<BazzarItem_TimeCheck>()._Start();

				// When SCORE is below the cost, the buy button shows the diamond purchase sprites.
				// Otherwise it gets the prefab's sprites back, because a pooled object may still
				// hold the diamond ones.
				if (SCORE < int.Parse (pom_stringlist [5])) {
					obj.transform.Find ("button_buy").transform.Find ("B1").GetComponent<SpriteRenderer> ().sprite = purchace_bazzar_item_with_dia1;
					obj.transform.Find ("button_buy").transform.Find ("B2").GetComponent<SpriteRenderer> ().sprite = purchace_bazzar_item_with_dia2;
				} else {
					obj.transform.Find ("button_buy").transform.Find ("B1").GetComponent<SpriteRenderer> ().sprite = bazzar_item.transform.Find ("button_buy").transform.Find ("B1").GetComponent<SpriteRenderer> ().sprite;
					obj.transform.Find ("button_buy").transform.Find ("B2").GetComponent<SpriteRenderer> ().sprite = bazzar_item.transform.Find ("button_buy").transform.Find ("B2").GetComponent<SpriteRenderer> ().sprite;
				}

                obj.transform.Find("item_cost").GetComponent<TextMesh>().text = pom_stringlist[5];
                obj.transform.Find("item_cost2").GetComponent<TextMesh>().text = obj.transform.Find("item_cost").GetComponent<TextMesh>().text;
                // Keeps the plain cost text, because item_cost can be overwritten with "Needs "
                // further down.
                obj.transform.Find("item_cost_clear").GetComponent<TextMesh>().text = pom_stringlist[5];

				// nastav velikost a farbu pozadia pre kúpené itemy
                if (pom_stringlist[7] == "@0")
                {
                    obj.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled = true;
                }
                else
                {
                    obj.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled = false;
                }
                // Cost and coin positions, color, sprite and the dark overlay are reset on every
                // build, because the missing-element branch below changes all of them on pooled
                // objects.
                obj.transform.Find("item_cost").transform.localPosition = newVector3(0.19f, -1.14f, -0.33f);
                obj.transform.Find("item_cost").GetComponent<TextMesh>().color = Color.yellow;
                obj.transform.Find("item_cost2").transform.localPosition = newVector3(0.21f, -1.16f, -0.28f);
                obj.transform.Find("coin").transform.localPosition = newVector3(0.47f, -1.122f, -0.35f);
                obj.transform.Find("coin").transform.localScale = newVector3(0.204f, 0.292f, 0.37f);
                obj.transform.Find("coin").GetComponent<SpriteRenderer>().sprite = bazzar_item.transform.Find("coin").GetComponent<SpriteRenderer>().sprite;
                obj.transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = false;

                obj.transform.Find("button_buy").GetComponent<BoxCollider>().enabled = true;
                obj.transform.Find("button_buy").GetComponent<Button>().enabled = true;

				// deaktivuj itemy pokiaľ nemám element
                obj.transform.Find("button_buy").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = true;
                // An "out" item needs the player to have at least one of the elements in field 1.
                // Without one, the slot is darkened, the buy button is disabled, and the cost area
                // reads "Needs " with an element icon.
                if (pom_stringlist[2] == "out" && !BM_MANAGER.porovnaj_ma_hrac_aspom_jeden_z_elementov(pom_stringlist[1]))
                {
                    obj.transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = true;
                    obj.transform.Find("button_buy").GetComponent<BoxCollider>().enabled = false;
                    obj.transform.Find("button_buy").GetComponent<Button>().enabled = false;
                    obj.transform.Find("button_buy").transform.Find("B1").GetComponent<SpriteRenderer>().enabled = false;
                    obj.transform.Find("button_buy").transform.Find("B2").GetComponent<SpriteRenderer>().enabled = false;

                    obj.transform.Find("item_cost").transform.localPosition = newVector3(0.19f, -1.69f, -0.33f);
                    obj.transform.Find("item_cost2").transform.localPosition = newVector3(0.21f, -1.71f, -0.28f);
                    obj.transform.Find("coin").transform.localPosition = newVector3(0.47f, -1.632f, -0.35f);
                    // The coin slot is moved down and scaled three times larger so it can hold the
                    // element icon instead of the coin.
                    obj.transform.Find("coin").transform.localScale = newVector3(0.204f, 0.292f, 0.37f) * 3.0f;    
                    obj.transform.Find("item_cost").GetComponent<TextMesh>().text = "Needs ";
                    // With Unity's yellow (1, 0.92, 0.016) and red (1, 0, 0), this averages to
                    // about (1, 0.31, 0.005), an orange tone.
                    obj.transform.Find("item_cost").GetComponent<TextMesh>().color = (Color.yellow + Color.red * 2) / 3;
                    obj.transform.Find("item_cost2").GetComponent<TextMesh>().text = string.Empty;
					// Uses the second group of six element sprites (indices 6 to 11), offset by
					// the item's element index.
					obj.transform.Find("coin").GetComponent<SpriteRenderer>().sprite = shop_item_elements_list[6 + premen_element_na_index(pom_stringlist[1][0])];
                }

                // Runs after the visuals are set, so the gold background is already applied for
                // this build before the stored status changes.
                if (pom_stringlist[7] == "@0")
                {
                    // zmeň status itemu na kúpený
                    BM_MANAGER.change_bazzar_status(x, "1");
                }
            }

            i++;
            // Header placement runs only on the last slot, so an empty current_shoplist leaves the
            // headers where they were and skips the timer update.
            if (x + 1 >= pocet_itemov)
            {
                GameObject.Find("mission_top").transform.localPosition = newVector3(100, 100, 0);
                // The mission header is moved out of view, and the bazaar header is placed above
                // the rows, e.g. 6 slots give y = 6 * 2.365 - 0.70 = 13.49.
                GameObject.Find("bazzar_top").transform.localPosition = newVector3(-0.38f, pocet_itemov * (vyska_itemu + 0.015f) - 0.70f, 0);
                bazzar_top_timer_counting();

                // Padding of 2.35 * 2 * 0.86 = 4.042 plus 0.0048 per slot is added to the summed
                // slot heights.
                vyska_itemov_shopu = vyska_itemov_shopu + vyska_itemu * 2 * 0.86f + pocet_itemov * .0048f; 
            }
        }
    }

    public static void bazzar_top_timer_counting()
    {
		// Elapsed seconds since the saved date; a saved value that DateTime.Parse cannot read
		// makes it throw before anything is shown.
		int sec_time = (int)(ALL.DATETIME_NOW - DateTime.Parse(PlayerPrefs.GetString("last_date_when_bazzar_item_was_added"))).TotalSeconds;
        // Below the cap the header shows a countdown; at or above it, it shows only the "Max ...
        // Reached" text.
        if (current_shoplist.Count < Camera.main.GetComponent<BM_MANAGER>().bazzar_max_items)
        {
            GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter_text").GetComponent<TextMesh>().text = current_shoplist.Count + " / " + Camera.main.GetComponent<BM_MANAGER>().bazzar_max_items + " Items\nNew in";
            // With a 30-minute period (1800 s), 600 s elapsed gives 1200 s left. 1800 s gives 0
            // and 2000 s gives -200, because C# % keeps the sign of the dividend, and both take
            // the "Reopen" branch. The period must not be zero, or the modulo throws.
            ALL.pom_int3 = (Camera.main.GetComponent<BM_MANAGER>().one_bazzar_item_every_mins * 60 - sec_time) % (Camera.main.GetComponent<BM_MANAGER>().one_bazzar_item_every_mins * 60);
            if (ALL.pom_int3 > 0)
            {
                GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter").GetComponent<TextMesh>().text = Camera.main.GetComponent<GameEngine>().time_prepocet(ALL.pom_int3);
            }
            else
            {
                // Once a full period has passed, the countdown is cleared and the text asks the
                // player to reopen the screen.
                GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter_text").GetComponent<TextMesh>().text = current_shoplist.Count + " / " + Camera.main.GetComponent<BM_MANAGER>().bazzar_max_items + " Items\nReopen For 1 More";
                GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter").GetComponent<TextMesh>().text = string.Empty;
            }
        }
        else
        {
            GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter_text").GetComponent<TextMesh>().text = "Max " + current_shoplist.Count + " Items Reached";
            GameObject.Find("bazzar_top").transform.Find("bazzar_timer_counter").GetComponent<TextMesh>().text = string.Empty;
        }
    }

    public static void mission_top_timer_counting()
    {
        // Same countdown as the bazaar header, timed from the mission date. PlayerPrefs.GetInt
        // returns 0 for a missing max key, which sends any list to the "Max ... Reached" text.
        int sec_time = (int)(ALL.DATETIME_NOW - DateTime.Parse(PlayerPrefs.GetString("last_date_when_mission_was_added"))).TotalSeconds;
        if (BM_MANAGER.current_missions_list.Count < PlayerPrefs.GetInt("player_missions_max_items"))
        {
            GameObject.Find("mission_top").transform.Find("mission_timer_counter_text").GetComponent<TextMesh>().text = BM_MANAGER.current_missions_list.Count + " / " + PlayerPrefs.GetInt("player_missions_max_items") + " Missions\nNew in";
            // Same arithmetic as the bazaar timer with one_mission_every_mins as the period; only
            // an elapsed time shorter than one period gives a positive remainder.
            ALL.pom_int3 = (Camera.main.GetComponent<BM_MANAGER>().one_mission_every_mins * 60 - sec_time) % (Camera.main.GetComponent<BM_MANAGER>().one_mission_every_mins * 60);
            if (ALL.pom_int3 > 0)
            {
                GameObject.Find("mission_top").transform.Find("mission_timer_counter").GetComponent<TextMesh>().text = Camera.main.GetComponent<GameEngine>().time_prepocet(ALL.pom_int3);
            }
            else
            {
                GameObject.Find("mission_top").transform.Find("mission_timer_counter_text").GetComponent<TextMesh>().text = BM_MANAGER.current_missions_list.Count + " / " + PlayerPrefs.GetInt("player_missions_max_items") + " Missions\nReopen For 1 More";
                GameObject.Find("mission_top").transform.Find("mission_timer_counter").GetComponent<TextMesh>().text = string.Empty;
            }
        }
        else
        {
            GameObject.Find("mission_top").transform.Find("mission_timer_counter_text").GetComponent<TextMesh>().text = "Max " + BM_MANAGER.current_missions_list.Count + " Missions Reached";
            GameObject.Find("mission_top").transform.Find("mission_timer_counter").GetComponent<TextMesh>().text = string.Empty;
        }
    }

    public int vypocitaj_cas_expiracie_bazzaru_z_ceny_itemu(int cena)
    {
        // The result is unchecked int arithmetic, so a cost above int.MaxValue / 6 wraps around.
        return cena * 6;
    }

    public static int premen_element_na_index(char element)
    {
        // Turns the single character into a one-character string for WORLD_MANAGER's lookup.
        return WORLD_MANAGER.get_element_index(string.Empty + element);
    }

    public static char premen_index_na_element(int index)
    {
        // Looks the index up in a fixed six-letter string; an index outside 0 to 5 throws
        // IndexOutOfRangeException.
        return "NDFLTS"[index];
    }

    public static int premen_element_sprite_na_index(Sprite sprite)
    {
        // The % 6 folds the second group of element sprites onto the first, e.g. index 8 gives 2.
        // A sprite not in the list gives -1, because -1 % 6 is -1 in C#.
        return Array.IndexOf(ALL.GAMEENGINE_LINK.shop_item_elements_list, sprite) % 6;
    }

    public static Sprite get_full_element_sprite_of_this_half_full(Sprite sprite)
    {
        // Sprites at index 6 or above are swapped for their first-group counterpart; first-group
        // sprites and sprites not in the list are returned unchanged.
        if (Array.IndexOf(ALL.GAMEENGINE_LINK.shop_item_elements_list, sprite) >= 6)
        {
            return ALL.GAMEENGINE_LINK.shop_item_elements_list[premen_element_sprite_na_index(sprite)];
        }
        return sprite;
    }

    public static int premen_upgrade_sprite_index(Sprite sprite)
    {
        // Returns -1 when the sprite is not in upgrade_icon_list.
        return Array.IndexOf(ALL.GAMEENGINE_LINK.upgrade_icon_list, sprite);
    }

    public void deactivate_mission_pooled_items(int max)
    {
        // Entries from index max onward are moved far off screen and their two scripts disabled
        // rather than destroyed, so SpawnShop can reuse them; a max at or above the pool size does
        // nothing.
        for (int i = max; i < pooling_objekty_misii.Count; i++)
        {
            pooling_objekty_misii[i].transform.localPosition = newVector3(1000, 0, 0);
            pooling_objekty_misii[i].GetComponent<AdventureItemScript>().enabled = false;
            pooling_objekty_misii[i].GetComponent<itemScript>().enabled = false;
        }
    }


	// main_shop

    public void SpawnShop()
    {
        GameObject.Find("WORLD").GetComponent<WORLD_MANAGER>().refresh_current_world_visual();
        Camera.main.GetComponent<BM_MANAGER>().CHECK_MISSIONS_SHOP();

        // Rows beyond the current mission count are hidden, and the whole bazaar pool is hidden
        // with 0.
        deactivate_mission_pooled_items(BM_MANAGER.current_missions_list.Count);
        deactivate_bazzar_pooled_items(0);

        vyska_itemov_shopu = 0;
        int i = 0;

        for (int x = 0; x < BM_MANAGER.current_missions_list.Count; x++)
        {
            // The scripts disabled by deactivate_mission_pooled_items are switched back on for a
            // reused row.
            if (x < pooling_objekty_misii.Count)
            {
                obj = pooling_objekty_misii[x];
                obj.GetComponent<AdventureItemScript>().enabled = true;
                obj.GetComponent<itemScript>().enabled = true;
            }
            else
            {
                obj = Instantiate(shop_item);
                pooling_objekty_misii.Add(obj);
            }

            obj.transform.parent = GameObject.Find("shop_items").transform;
            vyska = 2.03f;
            // Single column with 2.05 between rows: row 0 is at y = -1.015 and row 1 at 1.035.
            obj.transform.localPosition = newVector3(0, i * (vyska + 0.02f) - .5f * vyska, 0);
            vyska_itemov_shopu = vyska_itemov_shopu + vyska + .01f;
            obj.transform.eulerAngles = newVector3(45, 0, 0);

            // Fields used: 0 name, 1 element letters, 2 time needed in minutes, 3 reward keyword,
            // 5 expiry in minutes, 6 expiration text, 7 status.
            pom_stringlist = new List<string>(BM_MANAGER.current_missions_list[x].Split(','));
            obj.name = pom_stringlist[0];
            // Field 2 is read with float.Parse here but with int.Parse below, so a fractional
            // value is shown here and then throws at the int.Parse.
            obj.transform.Find("item_name").GetComponent<TextMesh>().text = pom_stringlist[0] + " ~ " + time_prepocet(float.Parse(pom_stringlist[2]) * 60);

            pom_stringlist2 = new List<string>();
            // All four element slots are cleared first so a reused row keeps no old icons; only
            // elementy_0 to elementy_3 exist, so field 1 can hold at most four distinct element
            // letters.
            for (int j = 0; j < 4; j++)
            {
                obj.transform.Find("elementy_" + j).GetComponent<SpriteRenderer>().sprite = null;
                obj.transform.Find("elementy_" + j).GetComponent<SpriteRenderer>().enabled = true;
                obj.transform.Find("elementy_" + j + "_txt").GetComponent<TextMesh>().text = string.Empty;
            }
            int k = 0;
            for (int j = 0; j < 6; j++)
            {
                // Counts occurrences through the number of split parts, e.g. "xxy" split on 'x'
                // gives ["", "", "y"], so the count is 2.
                int pocet_elementov = pom_stringlist[1].Split(elementy_znaky[j]).Length - 1;
                if (pocet_elementov > 0)
                {
                    obj.transform.Find("elementy_" + k).GetComponent<SpriteRenderer>().sprite = shop_item_elements_list[j];
                    obj.transform.Find("elementy_" + k + "_txt").GetComponent<TextMesh>().color = ALL.element_text_colors[j];
                    obj.transform.Find("elementy_" + k + "_txt").GetComponent<TextMesh>().text = string.Empty + pocet_elementov;

                    // The background follows the first element found in elementy_znaky order, not
                    // the first letter in the mission string.
                    if (k == 0)
                    { 
                        obj.transform.Find("bg").GetComponent<SpriteRenderer>().sprite = shop_item_bg_list[j];
                    }

                    k++; 
                }
            }

            // The item scale and position are reset for every row, because the diamond and upgrade
            // branches below change them.
            obj.transform.Find("item").transform.localScale = ALL.newVector3(0.649f, 0.929f, 1.187f);
            obj.transform.Find("item").transform.localPosition = ALL.newVector3(2.49f, 0.03f, -0.35f);

            obj.transform.Find("item_earn").GetComponent<TextMesh>().text = string.Empty;
            if (pom_stringlist[3].Contains("money"))
            {
                // The amount is the text after the 'y' of "money", e.g. "money150" gives "150".
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = pom_stringlist[3].Split('y')[1];
                pom_cislo = 0;
                // 100 and 150 use icon 2, 200 and 250 icon 1, 300 and 500 icon 0; any other money
                // string keeps icon 0.
                switch (pom_stringlist[3])
                {
                    case "money100":
                        pom_cislo = 2;
                        break;
                    case "money150":
                        pom_cislo = 2;
                        break;
                    case "money200":
                        pom_cislo = 1;
                        break;
                    case "money250":
                        pom_cislo = 1;
                        break;
                    case "money300":
                        pom_cislo = 0;
                        break;
                    case "money500":
                        pom_cislo = 0;
                        break;
                }
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[pom_cislo];
            }
            else
            if (pom_stringlist[3].Contains("diamonds"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[5];
                obj.transform.Find("item").transform.localPosition = ALL.newVector3(2.49f, -0.33f, -0.35f);
            }
            else
            if (pom_stringlist[3].Contains("upgrade_common"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = upgrade_icon_list[1];
                obj.transform.Find("item").transform.localScale = ALL.newVector3(0.649f, 0.929f, 1.187f) * 1.85f;
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "+1 Low Upgrade";
            }
            else
            if (pom_stringlist[3].Contains("upgrade_medium"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = upgrade_icon_list[2];
                obj.transform.Find("item").transform.localScale = ALL.newVector3(0.649f, 0.929f, 1.187f) * 1.85f;
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "+1 Medium Upgrade";
            }
            else
            if (pom_stringlist[3].Contains("upgrade_high"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = upgrade_icon_list[3];
                obj.transform.Find("item").transform.localScale = ALL.newVector3(0.649f, 0.929f, 1.187f) * 1.85f;
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "+1 High Upgrade";
            }
            else
            if (pom_stringlist[3].Contains("spins"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[3];
                // For "spins5", Split('s') gives ["", "pin", "5"], so index 2 is the amount "5".
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "+" + pom_stringlist[3].Split('s')[2] + " Spins";
            }
            else
            if (pom_stringlist[3].Contains("maxspin"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[6];
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "+5 Max Spins";
            }
            else
            if (pom_stringlist[3].Contains("attack"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[10];
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "Attack";
            }
            else
            if (pom_stringlist[3].Contains("defense"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[11];
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "Shield";
            }
            else
            if (pom_stringlist[3].Contains("steal"))
            {
                obj.transform.Find("item").GetComponent<SpriteRenderer>().sprite = shop_item_reward_icon[4];
                obj.transform.Find("item_earn").GetComponent<TextMesh>().text = "Copy Build Pattern";
            }

            obj.transform.Find("item_expiration_time").GetComponent<TextMesh>().text = pom_stringlist[6];

            obj.transform.Find("item_name").transform.localPosition = ALL.newVector3(-2.89f, 0.35f, -0.32f);

            // The countdown text style is reset on each build, because a pooled row may have been
            // styled differently before.
            obj.transform.Find("item_odpocet_plnenia").transform.localPosition = ALL.newVector3(-0.1f, -0.43f, -0.35f);
            obj.transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().color = Color.black;
            obj.transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().fontSize = 180;

            obj.transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = false;
            obj.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled = false;
            // Cleared before the status check so a reused row does not keep an earlier countdown
            // state.
            obj.GetComponent<AdventureItemScript>().odpocet_plnenia = false; 
            obj.GetComponent<AdventureItemScript>().odpocet_plnenia_date = string.Empty;
            if (pom_stringlist[7] == "@0")
            {
                obj.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled = true;
            }
            else
                if (pom_stringlist[7] == "@2")
            {
                // vlož item na ukončenie misie prejdeným časom
                obj.transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = true;
                obj.GetComponent<AdventureItemScript>().odpocet_plnenia = true;
            }
            else
                if (pom_stringlist[7] == "@3")
            {
                obj.transform.Find("bg_dark").GetComponent<SpriteRenderer>().enabled = true;
                obj.GetComponent<AdventureItemScript>().odpocet_plnenia = true;
            }

            obj.GetComponent<AdventureItemScript>().mission_index = x;
            // Both timers are converted from minutes to seconds-scale values and set before
            // _Start, which starts the script from them.
            obj.GetComponent<AdventureItemScript>().total_time_to_expire = int.Parse(pom_stringlist[5]) * 60;
            obj.GetComponent<AdventureItemScript>().total_time_needed = int.Parse(pom_stringlist[2]) * 60;
            obj.GetComponent<AdventureItemScript>()._Start();
            obj.GetComponent<AdventureItemScript>().obnovovacia_frekvencia_sekund = 1;
            // As in the bazaar, "@0" shows gold once, and then the stored status becomes "1".
            if (pom_stringlist[7] == "@0")
            {
                // zmeň status itemu na kúpený
                BM_MANAGER.change_mission_status(x, "1");
            }
            // skry speed_up_button
            obj.transform.Find("button_speed_up").transform.localScale = Vector3.zero;
            // The speed-up button is hidden by scale, state 0, a disabled collider and an empty
            // price, whatever the row's status is.
            obj.transform.Find("button_speed_up").GetComponent<scale_by_state>().state = 0;
            obj.transform.Find("button_speed_up").GetComponent<BoxCollider>().enabled = false;
            obj.transform.Find("button_speed_up").transform.Find("dia_cena").GetComponent<TextMesh>().text = string.Empty;

            i++;
            // As in the bazaar, headers are placed only after the last row, so an empty mission
            // list leaves them untouched.
            if (x + 1 >= BM_MANAGER.current_missions_list.Count)
            {
                GameObject.Find("bazzar_top").transform.localPosition = newVector3(100, 100, 0);
                // The bazaar header is moved out of view, and the mission header goes above the
                // rows, e.g. 4 missions give y = 4 * 2.045 + 0.70 = 8.88.
                GameObject.Find("mission_top").transform.localPosition = newVector3(-0.38f, 
					BM_MANAGER.current_missions_list.Count * (vyska + 0.015f) + 0.70f, 0);
                mission_top_timer_counting();

				// For 4 missions the summed heights of 8.16 grow by 3.4916 + 2 + 0.0192, giving
				// about 13.67.
				vyska_itemov_shopu = vyska_itemov_shopu + vyska * 2 * 0.86f + 2 + BM_MANAGER.current_missions_list.Count * .0048f; 
            }
        }
    }
}
