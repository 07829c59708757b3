/*
 * Drives the live Space scene through the solar system browser, the nebula map, the spaceship
 * build view, the quest window and the tutorials, and checks what each one shows and saves. Each
 * test first calls SpaceTapTests.Returning, which clears PlayerPrefs, seeds the given keys and
 * reloads the scene, so no state carries from one test to the next. The test then acts through
 * Player.Run or Frame, through manager calls or through SendMessage to scene objects. It reads the
 * outcome back from TextMesh texts, colliders, PlayerPrefs and static fields.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// The solar system, the nebula's ways, the spaceship, the quests and the tutorials.
public class SolarShipQuestTests
{
	[Fact]
	public void SolarSystemNamesThePlanetsAndTheShownOneBecomesCurrent()
	{
		SpaceTapTests.Returning();
		Button.open_solar_system();
		// One second of play lets the opened solar system finish laying out before its labels are
		// read.
		Player.Run(1);
		Assert.Equal("Planet Alpha", Text("solar_system_planet_naming/txt1"));
		Assert.Equal("?", Button.current_visual_world_mid2.transform.Find("txt").GetComponent<TextMesh>().text);
		ALL.BUTTON_LINK.solar_system_planets_move(1);
		Assert.Equal("Planet Dune", Text("solar_system_planet_naming/txt1"));
		Assert.True(GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<BoxCollider>().enabled);
		ALL.BUTTON_LINK.solar_system_planets_move(-1);
		// The walk is Alpha, then Dune at +1, back to Alpha, then Star System; that is the first
		// entry, so its prev collider is off and the list can't be stepped below it.
		ALL.BUTTON_LINK.solar_system_planets_move(-1);
		Assert.Equal("Star System", Text("solar_system_planet_naming/txt1"));
		Assert.False(GameObject.Find("SOLAR_SYSTEM_BUTTONS_prev").GetComponent<BoxCollider>().enabled);
		// Two steps forward from Star System land on Planet Dune again, and returning from there
		// makes world 1 current both in memory and in player_CURRENT_WORLD.
		ALL.BUTTON_LINK.solar_system_planets_move(1);
		ALL.BUTTON_LINK.solar_system_planets_move(1);
		Player.Run(1);
		Button.return_to_planet_from_solar_system();
		Assert.Equal(1, WORLD_MANAGER.CURRENT_WORLD);
		Assert.Equal(1, PlayerPrefs.GetInt("player_CURRENT_WORLD"));
	}

	[Fact]
	public void ANebulaWayShowsWhatItStillCostsOrThatItCanBeTravelled()
	{
		// Way 21 is seeded with a stored string and way 11 with an empty one, so the two circles
		// below show the two states of a way.
		SpaceTapTests.Returning(("button_nebula_travel_unlocked", 1), ("nebula_way_unlocked_21", "Nnd"), ("nebula_way_unlocked_11", ""));
		ALL.WARP_MANAGER_LINK.warp_to_nebula = true;
		Player.Run(6);
		Transform info = GameObject.Find("nebula_info").transform;
		GameObject button = info.Find("travel_button").gameObject;
		// The circle is chosen by messaging the travel button's click_on_nebula_circle handler
		// directly, with the circle object as its argument.
		button.SendMessage("click_on_nebula_circle", GameObject.Find("nebula_circle_21_Ice Field"));
		// The element counts need a frame before they read right; the travel label checked further
		// down is already set when the handler returns.
		Player.Frame();
		// The way's cost is listed as had/needed counts, one element_N child per element.
		Assert.Equal("1/2", Text("nebula_info_clear_way/element_0/element_0_txt"));
		Assert.Equal("0/1", Text("nebula_info_clear_way/element_1/element_1_txt"));
		button.SendMessage("click_on_nebula_circle", GameObject.Find("nebula_circle_11_Asteroid Field"));
		Assert.Equal("Travel", info.Find("travel").GetComponent<TextMesh>().text);
		button.SendMessage("click_on_nebula_circle", GameObject.Find("nebula_circle_0_Deep Space"));
		// Way 0 was never seeded, and it still reads Explored.
		Assert.Equal("Explored", info.Find("travel").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void SpaceshipPartsLightByTheirElementsAndAPartShowsWhatItHasAndNeeds()
	{
		SpaceTapTests.Returning(("spaceship_Hull Framework", "nnD"));
		GameObject ship = GameObject.Find("spaceship");
		SPACESHIP_BUILD_MANAGER.visualize_ship(ship);
		// Assert.Same checks that the part renders with the very material_B object, not just an
		// equal one.
		Assert.Same(ALL.SPACESHIP_BUILD_MANAGER_LINK.material_B, ship.transform.Find("spaceship_Hull Framework").GetComponent<SpriteRenderer>().material);
		// While a part still holds a non-empty string, nebula travel stays locked.
		Assert.Equal(0, PlayerPrefs.GetInt("button_nebula_travel_unlocked"));
		GameObject.Find("nebula_info/travel_button").SendMessage("click_on_spaceship_circle", ship.transform.Find("spaceship_Hull Framework/ship_craft_button").gameObject);
		Assert.Equal("0/2", Text("spaceship_info_craft/element_0/element_0_txt"));
		Assert.Equal("1/1", Text("spaceship_info_craft/element_1/element_1_txt"));
		// Once every name in nazvy_ship_parts holds an empty string, the unlock is set by
		// visualize_ship itself, with no other call.
		foreach (string part in SPACESHIP_BUILD_MANAGER.nazvy_ship_parts) PlayerPrefs.SetString(part, "");
		SPACESHIP_BUILD_MANAGER.visualize_ship(ship);
		Assert.Equal(1, PlayerPrefs.GetInt("button_nebula_travel_unlocked"));
	}

	[Fact]
	public void LevelZeroQuestsComeOneAfterAnother()
	{
		// Four rolls of the ten the first quest asks for are shown as 4/10 below.
		SpaceTapTests.Returning(("Wheel_Rolled_0", 4));
		QUEST_MANAGER.refresh_quests();
		Assert.Equal("Wheel of Fortune", Text("QUEST_WINDOW/quest_item_1/description_1"));
		Assert.Equal("4/10", Text("QUEST_WINDOW/quest_item_1/progress_text_1"));
		Assert.Equal(0, QUEST_MANAGER.pocet_aktualne_splnenych_questov);
		PlayerPrefs.SetInt("Wheel_Rolled_0", 10);
		// At 10 rolls the refresh marks the first quest done and fills item slots 2 and 3 with the
		// next quests.
		QUEST_MANAGER.refresh_quests();
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_1_quest_completed"));
		Assert.Equal("Build Planet Core", Text("QUEST_WINDOW/quest_item_2/description_1"));
		Assert.Equal("Craft Life Elements", Text("QUEST_WINDOW/quest_item_3/description_1"));
		Assert.Equal("0/5", Text("QUEST_WINDOW/quest_item_3/progress_text_1"));
		// each later quest counts its own progress, not the elements crafted
		PlayerPrefs.SetInt("PLAYER_LEVEL", 1);
		PlayerPrefs.SetInt("player_ELEMENTS1", 5);
		QUEST_MANAGER.refresh_quests();
		Assert.Equal("0/5", Text("QUEST_WINDOW/quest_item_3/progress_text_1"));
		// The same holds at level 2: five player_ELEMENTS2 leave quest_item_2 at 0/5.
		PlayerPrefs.SetInt("PLAYER_LEVEL", 2);
		PlayerPrefs.SetInt("player_ELEMENTS2", 5);
		QUEST_MANAGER.refresh_quests();
		Assert.Equal("0/5", Text("QUEST_WINDOW/quest_item_2/progress_text_1"));
	}

	[Fact]
	public void InPhaseTwoTheSecondQuestDoneShowsTheThirdQuestsTutorial()
	{
		// A TUTORIAL_ key holding 10 counts as seen, so the earlier tutorials are skipped and
		// quests3_unlocked is the next one due.
		SpaceTapTests.Returning(("Faza hry", 2), ("SCORE", 100), ("Wheel_Rolled_0", 1), ("button_quests_unlocked", 1),
			("TUTORIAL_money_info_lista", 10), ("TUTORIAL_quests_info", 10), ("TUTORIAL_quests2_unlocked", 10), ("tutorial_2_quest_completed", 1));
		// Twenty half-second steps cap the wait at 10 seconds, so a tutorial that never comes
		// fails the assert below instead of hanging.
		for (int n = 0; n < 20 && TUTORIAL_MANAGER.name_last_used != "quests3_unlocked"; n++) Player.Run(0.5f);
		Assert.Equal("quests3_unlocked", TUTORIAL_MANAGER.name_last_used);
		Assert.Equal(10, PlayerPrefs.GetInt("TUTORIAL_quests3_unlocked"));
	}

	[Fact]
	public void ANewPlayersFirstTapHintKeepsTheGameRunning()
	{
		GameTests.NewPlayer(Scenes.Space);
		// The first hint may take up to 30 seconds of play to appear.
		for (int n = 0; n < 60 && ALL.TUTORIAL_MANAGER_LINK.last_tutorial == null; n++) Player.Run(0.5f);
		Assert.NotNull(ALL.TUTORIAL_MANAGER_LINK.last_tutorial);
		// The hint leaves time running and isn't marked seen, unlike the paused tutorial in the
		// next test.
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("TUTORIAL_enter_the_game_klik"));
	}

	[Fact]
	public void ATutorialIsMarkedSeenAndPausesTheGameUntilItIsClosed()
	{
		SpaceTapTests.Returning(("player_SPINS", 5), ("LEVEL_0wheel_rolling_list", "defense"),
			("TUTORIAL_kupenie_rotacii_za_diamanty", 10), ("TUTORIAL_kupenie_rotacii_za_diamanty2", 10));
		// Though it was seeded at 10, the second key reads 0 after Returning's reload.
		Assert.Equal(0, PlayerPrefs.GetInt("TUTORIAL_kupenie_rotacii_za_diamanty2"));
		Assert.Equal(1, PlayerPrefs.GetInt("button_purchace_shop_unlocked"));
		WheelTests.TapWheel();
		for (int n = 0; n < 40 && ALL.TUTORIAL_MANAGER_LINK.last_tutorial == null; n++) Player.Run(0.5f);
		Assert.Equal(10, PlayerPrefs.GetInt("TUTORIAL_vytocenie_defense"));
		// The defense tutorial is stored as seen (10) and holds timeScale at 0 until
		// CloseTutorials taps its close button.
		Assert.Equal(0f, Time.timeScale);
		SpaceTapTests.CloseTutorials();
		Assert.Equal(1f, Time.timeScale);
	}
}
