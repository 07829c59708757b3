/*
 * Drives the game through world parts: the bazzar offering them, buying and placing one, building,
 * earning, collecting, the info window, the part tutorials and moving a part. The Bazzar and Part
 * helpers write PlayerPrefs and saved dates first, then open the shop or load the scene, because
 * the game reads that state when it opens. Places are numbered from 0 in the
 * "player_world_0_index_N" keys but from 1 in the object names, so index 0 is "WORLD/bg_1" and
 * "button_world_choose_2" places on index 1. Item strings are comma-separated fields, and a
 * trailing "@n" field changes as an item is bought and placed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// The bazzar sells world parts; a placed part builds, earns and is collected, and its info opens on a tap.
public class WorldPartTests
{

	// a returning player whose bazzar holds these items, added now
	static void Bazzar(int max, params string[] items)
	{
		// SCORE 5000 covers every price used here, so a test must lower it to be short of score.
		SpaceTapTests.Returning(("SCORE", 5000), ("worldpart_klik_unlocked", 1), ("player_bazzar_max_items", max));
		PlayerPrefs.SetString("current_bazzar_itemlist", string.Join("|", items));
		// Field 6 is the item ID, so "Nature,N,in,ccN,0,1000,7,@0" saves the date key
		// "Generated_bazzar_item_ID_7_DATE".
		foreach (string item in items) ALL.save_date("Generated_bazzar_item_ID_" + item.Split(',')[6] + "_DATE", ALL.DATETIME_NOW);
		PlayerPrefs.SetString("last_date_when_bazzar_item_was_added", ALL.DATETIME_NOW.AddMinutes(-1).ToString());
		// The opening is delayed, so the one-second run is what lets the shop lay its items out.
		GameObject.Find("button_shop").SendMessage("delayed_open_shop_right");
		Player.Run(1);
	}

	/// <summary>
	/// The trailing comma stops "Nature" from matching a longer name that only begins with it.
	/// First throws if nothing is offered, which fails the test.
	/// </summary>
	static GameObject Offered(string name) => ALL.GAMEENGINE_LINK.pooling_objekty_bazzaru.First(g => g.name.StartsWith(name + ","));

	static bool Shows(GameObject item, string part) => item.transform.Find(part).GetComponent<SpriteRenderer>().enabled;

	[Fact]
	public void BazzarLaysOutItsItemsAndBringsTheNextWithTime()
	{
		Bazzar(3, "Nature,N,in,ccN,0,1000,7,@0", "Grander,ND,out,,1,1500,8,@0");
		GameObject nature = Offered("Nature"), grander = Offered("Grander");
		Assert.Equal("Nature", nature.transform.Find("item_name").GetComponent<TextMesh>().text);
		Assert.Equal("1000", nature.transform.Find("item_cost").GetComponent<TextMesh>().text);
		Assert.StartsWith("Exp. ", nature.transform.Find("item_expiration").GetComponent<TextMesh>().text);
		Assert.True(Shows(nature, "bg_gold") && !Shows(nature, "bg_dark"));
		Assert.Equal("Needs ", grander.transform.Find("item_cost").GetComponent<TextMesh>().text);
		Assert.True(Shows(grander, "bg_dark"));
		// Two of three slots are filled, so the header counts down to the next item instead of
		// reporting the maximum.
		Assert.Equal("2 / 3 Items\nNew in", Text("bazzar_top/bazzar_timer_counter_text"));
		Assert.NotEqual("", Text("bazzar_top/bazzar_timer_counter"));

		Player.Press(KeyCode.Escape);
		// After this debug key and a reopen, the list has grown to the maximum of 3. The Nature
		// item has lost its gold background, while an item ending in ",@0" has it.
		DebugKey(KeyCode.F12);
		Player.Run(1);
		GameObject.Find("button_shop").SendMessage("delayed_open_shop_right");
		Player.Run(1);
		Assert.Equal(3, GameEngine.current_shoplist.Count);
		Assert.Equal("Max 3 Items Reached", Text("bazzar_top/bazzar_timer_counter_text"));
		Assert.False(Shows(Offered("Nature"), "bg_gold"));
		Assert.True(Shows(ALL.GAMEENGINE_LINK.pooling_objekty_bazzaru.First(g => g.name.EndsWith(",@0")), "bg_gold"));
	}

	static Sprite Art(GameObject item, string part) => item.transform.Find(part).GetComponent<SpriteRenderer>().sprite;

	[Fact]
	public void ABazzarItemShowsItsPriceTierAndAReusedOneItsOwnCoinAndBuyButton()
	{
		Bazzar(2, "Grander,ND,out,,1,1500,8,@0", "Nature,N,in,ccN,0,2500,7,@0");
		GameObject first = ALL.GAMEENGINE_LINK.pooling_objekty_bazzaru[0], bazzarItem = ALL.GAMEENGINE_LINK.bazzar_item;
		// The second item costs 2500 and takes background 12, while the first shows coin element
		// 6.
		Assert.Same(ALL.GAMEENGINE_LINK.WORLD_bazzar_pozadia[12], Art(ALL.GAMEENGINE_LINK.pooling_objekty_bazzaru[1], "bg"));
		Assert.Same(ALL.GAMEENGINE_LINK.shop_item_elements_list[6], Art(first, "coin"));
		// With SCORE 100 both items cost more than the player has, and the respawn swaps the buy
		// button to the diamond sprite.
		GameEngine.SCORE = 100;
		ALL.GAMEENGINE_LINK.SpawnBazzar();
		Assert.Same(ALL.GAMEENGINE_LINK.purchace_bazzar_item_with_dia1, Art(first, "button_buy/B1"));
		// With the "@1" suffix, the coin and both buy-button sprites must come from the
		// bazzar_item template.
		PlayerPrefs.SetString("current_bazzar_itemlist", "Nature,N,in,ccN,0,2500,7,@1|Grander,ND,out,,1,1500,8,@1");
		GameEngine.SCORE = 5000;
		ALL.GAMEENGINE_LINK.SpawnBazzar();
		Assert.Same(Art(bazzarItem, "coin"), Art(first, "coin"));
		Assert.Same(Art(bazzarItem, "button_buy/B1"), Art(first, "button_buy/B1"));
		Assert.Same(Art(bazzarItem, "button_buy/B2"), Art(first, "button_buy/B2"));
	}

	[Fact]
	public void BuyingAndPlacingAPartTakesItsPriceAndStartsItsBuilding()
	{
		Bazzar(2, "Nature,N,in,ccN,0,1000,7,@0");
		Tap(Offered("Nature").transform.Find("button_buy").gameObject);
		Tap(GameObject.Find("button_world_choose_2"));
		GameObject.Find("CURRENCY_CONVERSION_WINDOW").SendMessage("confirm_item_build");
		Player.Frame();
		// 5000 minus the price of 1000.
		Assert.Equal(4000, GameEngine.SCORE);
		// Place 2 maps to index 1, and the stored string gains the "@1" suffix.
		Assert.Equal("Nature,N,in,ccN,0,1000,7,@1", PlayerPrefs.GetString("player_world_0_index_1"));
		// Building ends about 600 seconds on. The range allows for time spent during the taps.
		Assert.InRange((ALL.load_date("player_world_0_index_1_BUILDING_END_DATETIME") - ALL.DATETIME_NOW).TotalSeconds, 595, 601);
		// The bazzar copy is marked "@2", so reopening the shop no longer offers it.
		Assert.EndsWith("@2", PlayerPrefs.GetString("current_bazzar_itemlist"));
		GameObject.Find("button_shop").SendMessage("delayed_open_shop_right");
		Player.Run(1);
		Assert.Empty(GameEngine.current_shoplist);
	}

	[Fact]
	public void ShortOfScoreThePlacingAsksForDiamondsInThePurchaseShop()
	{
		Bazzar(2, "Nature,N,in,ccN,0,1000,7,@0");
		GameEngine.SCORE = 100;
		Tap(Offered("Nature").transform.Find("button_buy").gameObject);
		Tap(GameObject.Find("button_world_choose_2"));
		// 100 is short of the 1000 price, so the shortfall is charged in diamonds.
		Assert.True(Button.dia_doplatok > 0);
		GameObject.Find("CURRENCY_CONVERSION_WINDOW").SendMessage("confirm_item_build");
		Player.Frame();
		// Confirming without those diamonds shows the notification and moves the camera to state
		// 4. Nothing is placed and the score is untouched.
		Assert.Equal("You Need " + Button.dia_doplatok + " Diamonds", Text("notification_player_enter/text"));
		Assert.Equal(4, Camera.main.GetComponent<goTo2>().state);
		Assert.Equal("", PlayerPrefs.GetString("player_world_0_index_1"));
		Assert.Equal(100, GameEngine.SCORE);
	}

	// a returning player with a Nature part on place 1, built from `built` seconds ago to `done` seconds on
	internal static void Part(int built, int done)
	{
		// The part sits on index 0, which is "WORLD/bg_1" on screen.
		SpaceTapTests.Returning(("worldpart_klik_unlocked", 1), ("player_world_0_index_0", "Nature,N,in,ccN,0,1000,7,@1"), ("SCORE", 5000));
		// The collection date is saved even with no building, so earnings accrue from `built`
		// seconds ago.
		ALL.save_date("player_world_0_index_0_MONEY_COLLECTION_DATE", ALL.DATETIME_NOW.AddSeconds(-built));
		// With done at 0 no building dates are saved, and the part counts as finished.
		if (done > 0)
		{
			ALL.save_date("player_world_0_index_0_BUILDING_START_DATETIME", ALL.DATETIME_NOW.AddSeconds(-built));
			ALL.save_date("player_world_0_index_0_BUILDING_END_DATETIME", ALL.DATETIME_NOW.AddSeconds(done));
		}
		// The scene is loaded only after the dates are saved, so it reads them on start.
		Player.Load(Scenes.Space);
		Player.Run(2);
		SpaceTapTests.CloseTutorials();
	}

	internal static void TapPart()
	{
		SpaceTapTests.CloseTutorials();
		// Clicks are routed through this button with the tapped place as argument, here place 1,
		// index 0.
		GameObject.Find("button_koleso_BFB").SendMessage("worldpart_klik", GameObject.Find("WORLD/bg_1"));
	}

	internal static void RunClosingTutorials(float seconds)
	{
		float end = Time.time + seconds;
		// The cap of 200 steps stops the loop if time fails to advance. Three seconds take 12
		// steps of 0.25.
		for (int n = 0; n < 200 && Time.time < end; n++) { Player.Run(0.25f); SpaceTapTests.CloseTutorials(); }
	}

	[Fact]
	public void ABuildingPartShowsItsProgressAndATapFinishesIt()
	{
		// Half of the 600-second build has passed, so the bar's x scale is checked between 90 and
		// 110.
		Part(300, 300);
		SpriteRenderer sign = GameObject.Find("bg_1_money_collect").GetComponent<SpriteRenderer>();
		Transform bar = GameObject.Find("bg_1_cd").transform;
		Assert.Same(ALL.WPI_MANAGER_LINK.loading_bgs[7], sign.sprite);
		Assert.True(bar.GetComponent<SpriteRenderer>().enabled);
		float half = bar.localScale.x;
		Assert.InRange(half, 90f, 110f);
		// This debug key makes the bar grow within three seconds, and the next one brings the
		// finish sprite.
		DebugKey(KeyCode.F11);
		RunClosingTutorials(3);
		Assert.True(bar.localScale.x > half);
		DebugKey(KeyCode.F12);
		RunClosingTutorials(3);
		Assert.Same(ALL.WPI_MANAGER_LINK.finish_building_sprite, sign.sprite);
		TapPart();
		Player.Frame();
		// Tapping a finished build shows "Finished" and clears its end date.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<TextMesh>(), t => t.text == "Finished");
		Assert.True(ALL.je_load_date_nenastaveny("player_world_0_index_0_BUILDING_END_DATETIME"));
	}

	[Fact]
	public void ABuiltPartEarnsItsShareAndATapCollectsIt()
	{
		Part(700, 0);
		// For 700 seconds at 50 the earning helper returns 50, which is what collecting adds.
		Assert.Equal(50, WPI_MANAGER.postupne_zarabanie2(700, 50));
		Assert.Same(ALL.WPI_MANAGER_LINK.money_collect_sprite, GameObject.Find("bg_1_money_collect").GetComponent<SpriteRenderer>().sprite);
		// the periodic check shows each part's earnings, not only the first part's
		PlayerPrefs.SetString("player_world_0_index_1", "Nature,N,in,ccN,0,1000,7,@1");
		// The second part is on index 1, which is shown by "bg_2".
		ALL.save_date("player_world_0_index_1_MONEY_COLLECTION_DATE", ALL.DATETIME_NOW.AddSeconds(-700));
		RunClosingTutorials(6);
		Assert.Same(ALL.WPI_MANAGER_LINK.money_collect_sprite, GameObject.Find("bg_2_money_collect").GetComponent<SpriteRenderer>().sprite);
		TapPart();
		RunClosingTutorials(10);
		// 5000 plus the 50 earned.
		Assert.Equal(5050, GameEngine.SCORE);
		// Collecting resets the collection date to about now.
		Assert.InRange(ALL.compare_dates_and_get_seconds(ALL.DATETIME_NOW, "player_world_0_index_0_MONEY_COLLECTION_DATE"), 0, 30);
		Assert.Equal(1, GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state);
		// A second tap only closes the info window, and the score stays at 5050.
		TapPart();
		Player.Frame();
		Assert.Equal(0, GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state);
		Assert.Equal(5050, GameEngine.SCORE);
	}

	[Fact]
	public void TappingABuiltPartOpensItsInfoZoomedOnItAndTappingAgainCloses()
	{
		Part(10, 0);
		// Crafting is unlocked so the craft button's sprite shows, but the craft window stays
		// closed.
		PlayerPrefs.SetInt("worldpart_craft_unlocked", 1);
		TapPart();
		Player.Frame();
		Assert.Equal(1, GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state);
		Assert.Equal(0, GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state);
		Assert.Equal("Nature", Text("player_worldparts_info/name"));
		Assert.True(GameObject.Find("player_worldparts_info/button_craft/B3").GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("player_worldparts_info/button_move/B4").GetComponent<SpriteRenderer>().enabled);
		// Zoom is 0 once the info window opens on the part.
		Assert.Equal(0, ALL.WORLD_auto_sizer_LINK._zoom_na_item);
		TapPart();
		Player.Frame();
		Assert.Equal(0, GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state);
		// Closing the window clears the last clicked part to -1.
		Assert.Equal(-1, Button.index_of_last_clicked_worldpart);
	}

	[Fact]
	public void InPhaseFiveThePartTutorialsRunThroughTheOpenedCraftWindowToABazzarSlot()
	{
		Part(10, 0);
		// Game phase 5 starts the part tutorials.
		PlayerPrefs.SetInt("Faza hry", 5);
		RunClosingTutorials(2.5f);
		int slots = PlayerPrefs.GetInt("player_bazzar_max_items");
		// Before the tap the craft button has no screen point, so the craft window cannot be open
		// yet.
		Assert.Throws<InvalidOperationException>(() => Player.ScreenPoint(GameObject.Find("player_worldparts_info_craft/volba_1/button")));
		TapPart();
		foreach (string name in new[] { "worldpart_money_production", "worldpart_move", "worldpart_craft", "worldpart_craft_otvorenie", "worldpart_craft_otvorenie2",
			"worldpart_craft_speed_up", "worldpart_craft_speed_up2", "worldpart_craft_speed_up3", "worldpart_odznacenie" })
		{
			// Buttons are disabled at this step, and the craft refresh must be sent for the next
			// tutorial to show.
			if (name == "worldpart_craft_otvorenie2")
			{
				Assert.False(Button.ENABLE_ALL_BUTTONS);
				GameObject.Find("button_shop").SendMessage("worldparts_craft_refresh");
			}
			// Each tutorial gets up to ten half-second runs to appear.
			for (int n = 0; n < 10 && TUTORIAL_MANAGER.name_last_used != name; n++) Player.Run(0.5f);
			Assert.Equal(name, TUTORIAL_MANAGER.name_last_used);
			Tap(ALL.TUTORIAL_MANAGER_LINK.last_tutorial.transform.Find("button_tutorial_close").gameObject);
		}
		Assert.True(Button.ENABLE_ALL_BUTTONS);
		// Finishing the sequence re-enables buttons and adds one bazzar slot.
		Assert.Equal(slots + 1, PlayerPrefs.GetInt("player_bazzar_max_items"));
	}

	[Fact]
	public void MovingAnInnerPartSwapsItWithTheChosenPlaceOnlyOnceUnlocked()
	{
		Part(300, 0);
		// This part string has six fields, without ID or "@" suffix.
		PlayerPrefs.SetString("player_world_0_index_3", "Sand Desert,D,in,cccD,1,1100");
		TapPart();
		RunClosingTutorials(3);
		Tap(GameObject.Find("player_worldparts_info/button_move"));
		// With moving locked, the target place has scale 0 and cannot be chosen.
		Assert.Equal(0f, GameObject.Find("button_world_choose_4").transform.localScale.x);
		PlayerPrefs.SetInt("worldpart_move_unlocked", 1);
		Tap(GameObject.Find("player_worldparts_info/button_move"));
		// The part's own place is disabled as a target.
		Assert.False(GameObject.Find("button_world_choose_1").GetComponent<SphereCollider>().enabled);
		Tap(GameObject.Find("button_world_choose_4"));
		Assert.Equal("Sand Desert,D,in,cccD,1,1100", PlayerPrefs.GetString("player_world_0_index_0"));
		Assert.Equal("Nature,N,in,ccN,0,1000,7,@1", PlayerPrefs.GetString("player_world_0_index_3"));
		Assert.Same(ALL.WORLD_MANAGER_LINK.grafika_in[1], GameObject.Find("WORLD/bg_1").GetComponent<SpriteRenderer>().sprite);
		// The collection date moves with the part to index 3, still about 300 seconds old.
		Assert.InRange(ALL.compare_dates_and_get_seconds(ALL.DATETIME_NOW, "player_world_0_index_3_MONEY_COLLECTION_DATE"), 300, 330);
		Assert.Equal(0, GameObject.Find("player_worldparts_info").GetComponent<goTo2>().state);
		Assert.False(GameObject.Find("button_world_choose_4").GetComponent<SphereCollider>().enabled);
	}
}
