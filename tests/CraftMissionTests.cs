/*
 * Drives the space game's crafting and mission screens through the scene. These tests build on
 * WorldPartTests for a player who owns a part, and on the GameTests helpers for taps and the F12
 * debug key. Crafting is followed from the price and time shown, through payment and countdown, to
 * the collected elements. Missions are followed from the offered list and the chance in the detail
 * window, through the start that spends elements, to completion, the reward and the diamond
 * speed-up.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// Crafting elements on a world part; missions offered, started, completed and rewarded.
public class CraftMissionTests
{

	// a returning player's Nature part, its craft choices open once the craft window has arrived (a tutorial come meanwhile closed)
	static void CraftChoices()
	{
		WorldPartTests.Part(10, 0);
		WorldPartTests.TapPart();
		// The craft refresh is sent as a message to the shop button. The 2.5 seconds that follow
		// let the craft window arrive while any tutorial that comes up is closed.
		GameObject.Find("button_shop").SendMessage("worldparts_craft_refresh");
		WorldPartTests.RunClosingTutorials(2.5f);
	}

	[Fact]
	public void CraftingPaysStartsTheCountdownAndTheElementsAreCollected()
	{
		CraftChoices();
		Assert.Equal(1, GameObject.Find("player_worldparts_info_craft").GetComponent<goTo2>().state);
		// The amount on offer is read from the screen. The expected time and cost are that count
		// times the first element's unit time and unit cost.
		int count = int.Parse(Text("player_worldparts_info_craft/volba_1/element_txt"));
		Assert.Equal(ALL.GAMEENGINE_LINK.time_prepocet(ALL.element_time_cost[0] * count), Text("player_worldparts_info_craft/volba_1/txt_time"));
		int cost = int.Parse(Text("player_worldparts_info_craft/volba_1/txt_cost"));
		Assert.Equal(ALL.element_build_cost[0] * count, cost);
		WorldPartTests.RunClosingTutorials(1.1f);
		Tap(GameObject.Find("player_worldparts_info_craft/volba_1/button"));
		// The score drops from 5000 by exactly the cost that was shown.
		Assert.Equal(5000 - cost, GameEngine.SCORE);
		Assert.NotEqual("", Text("worldparts_info_txt_odpocet"));
		WorldPartTests.RunClosingTutorials(1.1f);
		Assert.True(Shows("bg_1_cd"));
		// F12 moves the clock an hour on, which ends the countdown, so the label reads Collect.
		DebugKey(KeyCode.F12);
		WorldPartTests.RunClosingTutorials(2);
		Assert.Equal("Collect", Text("worldparts_info_txt_odpocet"));
		WorldPartTests.TapPart();
		WorldPartTests.RunClosingTutorials(10);
		// The stored count is capped at the world's limit for element 0, so it equals the smaller
		// of the crafted count and that limit.
		Assert.Equal(System.Math.Min(count, ALL.WORLD_MANAGER_LINK.elements[0]), PlayerPrefs.GetInt("player_ELEMENTS0"));
	}

	// a returning player with a Nature part, these elements and one mission offered, the left shop open
	static GameObject Missions(int max, string mission, int elements)
	{
		WorldPartTests.Part(10, 0);
		PlayerPrefs.SetInt("player_missions_max_items", max);
		PlayerPrefs.SetInt("player_ELEMENTS0", elements);
		PlayerPrefs.SetString("current_missions_list", mission);
		// Field 6 of the mission is its ID. The generation date is saved under that ID as now, so
		// the offered mission is freshly dated.
		ALL.save_date("Generated_mission_item_ID_" + mission.Split(',')[6] + "_DATE", ALL.DATETIME_NOW);
		// A mission was last added a minute ago, so the timer for the next one runs from then.
		PlayerPrefs.SetString("last_date_when_mission_was_added", ALL.DATETIME_NOW.AddMinutes(-1).ToString());
		GameObject.Find("button_shop_lavy").SendMessage("delayed_open_shop_left");
		Player.Run(1);
		// Returns the first pooled mission item, which shows the offered mission.
		return ALL.GAMEENGINE_LINK.pooling_objekty_misii[0];
	}

	const string Mission = "Help Zorg,NN,10,money100,0,120,5,@0,0,0:";

	[Fact]
	public void MissionsAreListedWithTheirRequirementsRewardAndTheNextComesWithTime()
	{
		GameObject item = Missions(2, Mission, 0);
		Assert.Equal("Help Zorg ~ " + ALL.GAMEENGINE_LINK.time_prepocet(600), item.transform.Find("item_name").GetComponent<TextMesh>().text);
		Assert.Equal("2", item.transform.Find("elementy_0_txt").GetComponent<TextMesh>().text);
		Assert.Equal("100", item.transform.Find("item_earn").GetComponent<TextMesh>().text);
		Assert.True(item.transform.Find("bg_gold").GetComponent<SpriteRenderer>().enabled);
		// The counter shows 1 of the maximum of 2.
		Assert.Equal("1 / 2 Missions\nNew in", Text("mission_top/mission_timer_counter_text"));
		WorldPartTests.RunClosingTutorials(1);
		// Escape closes the shop. An hour on through F12, reopening it shows a second mission,
		// which fills the maximum of 2.
		Player.Press(KeyCode.Escape);
		DebugKey(KeyCode.F12);
		WorldPartTests.RunClosingTutorials(1);
		GameObject.Find("button_shop_lavy").SendMessage("delayed_open_shop_left");
		Player.Run(1);
		Assert.Equal(2, BM_MANAGER.current_missions_list.Count);
	}

	[Theory]
	[InlineData(2, "100%", "NN")]
	[InlineData(0, "0%", "")]
	public void MissionDetailShowsTheChanceFromTheElementsAtHand(int elements, string chance, string used)
	{
		GameObject item = Missions(1, Mission, elements);
		Player.Tap(item);
		Player.Run(1);
		Assert.Equal(1, GameObject.Find("mission_window_inside").GetComponent<goTo2>().state);
		// With 2 elements at hand the chance is 100% and NN is recorded as used. With none, the
		// chance is 0% and nothing is used.
		Assert.Equal(chance, Text("mission_window_inside/text_pravdepodobnost"));
		Assert.Equal(used, Button.last_selected_mission_realy_used_elements);
	}

	// the offered mission, opened and started with the two Nature elements it needs
	static GameObject StartedMission()
	{
		GameObject item = Missions(1, Mission, 2);
		Player.Tap(item);
		Player.Run(1);
		Tap(GameObject.Find("mission_window_inside/button_start"));
		return item;
	}

	[Fact]
	public void AStartedMissionTakesItsElementsRunsAndPaysItsRewardWhenComplete()
	{
		GameObject item = StartedMission();
		string[] mission = BM_MANAGER.current_missions_list[0].Split(',');
		// Starting sets status @2, records 100:NN, takes both elements so 0 remain, and closes the
		// detail window.
		Assert.Equal("@2", mission[7]);
		Assert.Equal("100:NN", mission[9]);
		Assert.Equal(0, PlayerPrefs.GetInt("player_ELEMENTS0"));
		Assert.Equal(0, GameObject.Find("mission_window_inside").GetComponent<goTo2>().state);
		// An hour on completes the mission (@3). Tapping it then pays 100, taking the score from
		// 5000 to 5100, and moves the camera to state 1.
		DebugKey(KeyCode.F12);
		WorldPartTests.RunClosingTutorials(2);
		Assert.Equal("COMPLETE", item.transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().text);
		Assert.Equal("@3", BM_MANAGER.current_missions_list[0].Split(',')[7]);
		Player.Tap(item);
		WorldPartTests.RunClosingTutorials(12);
		Assert.Equal(5100, GameEngine.SCORE);
		Assert.Equal(1, Camera.main.GetComponent<goTo2>().state);
	}

	[Fact]
	public void SpeedingUpACraftTakesTheShownDiamondsOrOpensThePurchaseShop()
	{
		CraftChoices();
		Tap(GameObject.Find("player_worldparts_info_craft/volba_1/button"));
		// With no diamonds, the speed-up tap opens the purchase shop (camera state 4) and the
		// craft keeps counting.
		GameEngine.SCORE_DIAMONDS = 0;
		Tap(GameObject.Find("tlacitko_elements_speed_up"));
		Assert.Equal(4, Camera.main.GetComponent<goTo2>().state);
		Assert.NotEqual("Collect", Text("worldparts_info_txt_odpocet"));
		Player.Press(KeyCode.Escape);
		Player.Run(0.5f);
		GameEngine.SCORE_DIAMONDS = 10;
		// With 10 diamonds, the price shown is taken and the craft jumps straight to Collect.
		int price = int.Parse(Text("tlacitko_elements_speed_up_txt"));
		Tap(GameObject.Find("tlacitko_elements_speed_up"));
		Assert.Equal(10 - price, GameEngine.SCORE_DIAMONDS);
		Assert.Equal("Collect", Text("worldparts_info_txt_odpocet"));
		WorldPartTests.TapPart();
		WorldPartTests.RunClosingTutorials(10);
		Assert.Equal(1, PlayerPrefs.GetInt("player_ELEMENTS0"));
	}

	[Fact]
	public void SpeedingUpARunningMissionCompletesItForItsDiamonds()
	{
		GameObject item = StartedMission();
		WorldPartTests.RunClosingTutorials(1);
		Player.Tap(item);
		Player.Run(1);
		GameEngine.SCORE_DIAMONDS = 10;
		// The speed-up button and its price are found inside the mission item itself.
		GameObject speedUp = item.transform.Find("button_speed_up").gameObject;
		int price = int.Parse(speedUp.transform.Find("dia_cena").GetComponent<TextMesh>().text);
		Tap(speedUp);
		Assert.Equal(10 - price, GameEngine.SCORE_DIAMONDS);
		// Paying for the speed-up marks the mission complete at once (@3).
		Assert.Equal("@3", BM_MANAGER.current_missions_list[0].Split(',')[7]);
		Assert.Equal("COMPLETE", item.transform.Find("item_odpocet_plnenia").GetComponent<TextMesh>().text);
	}
}
