/*
 * Spawns rewards through ALL's spawn helpers, which fly as TWEENER objects and credit the score,
 * diamonds, elements, upgrades and spins only once they land. RunUntilArrived is the shared wait:
 * it frames the scene until no TWEENER is left. The other tests open and close the purchase shop
 * and bring on a sale.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// Rewards fly to their counters and count when they arrive; the purchase shop and its sale.
public class SpaceRewardTests
{
	/// <summary>
	/// Steps one frame at a time, up to 1200 frames, until no TWEENER exists; the final assert
	/// makes a flight that never lands fail the test.
	/// </summary>
	static void RunUntilArrived()
	{
		for (int n = 0; n < 1200 && Object.FindObjectsOfType<TWEENER>().Length > 0; n++) Player.Frame();
		Assert.Empty(Object.FindObjectsOfType<TWEENER>());
	}

	[Fact]
	public void CoinsAndDiamondsFlyInAndTheScoreIsShownAndSaved()
	{
		SpaceTapTests.Returning(("SCORE", 999950), ("SCORE_DIAMONDS", 7));
		// With SCORE at 999950, the coins from the J key have to add exactly 50 to reach the
		// 1000000 asserted below.
		Player.Press(KeyCode.J);
		ALL.spawn_collect_diamonds(3, Vector3.zero);
		RunUntilArrived();
		Assert.Equal(1000000, GameEngine.SCORE);
		Assert.Equal(10, GameEngine.SCORE_DIAMONDS);
		// Six frames of time let the score label and the saved keys catch up; the label groups
		// thousands with commas.
		Player.Run(6f / 60f);
		Assert.Equal("1,000,000", Text("SCORE_text"));
		Assert.Equal(1000000, PlayerPrefs.GetInt("SCORE"));
		Assert.Equal(10, PlayerPrefs.GetInt("SCORE_DIAMONDS"));
	}

	[Fact]
	public void ElementsUpToTheWorldsCapacityUpgradesAndSpinsFlyIn()
	{
		SpaceTapTests.Returning(("player_SPINS", 2), ("player_SPINS_MAX", 10));
		ALL.WORLD_MANAGER_LINK.refresh_player_elements();
		int capacity = ALL.WORLD_MANAGER_LINK.elements[1];
		Assert.True(capacity > 0);
		// One element more than the world's capacity is sent, yet only capacity is stored, and the
		// overflow raises the Max Capacity Reached notice.
		ALL.spawn_collect_element(capacity + 1, 1, Vector3.zero);
		ALL.spawn_collect_upgrade(1, 2, Vector3.zero);
		// Spins go from 2 to 2+3=5 and the max from 10 to 11, which the label shows as "5 / 11".
		ALL.spawn_collect_spins(3, Vector3.zero);
		ALL.spins_max_increase(1, Vector3.zero);
		RunUntilArrived();
		Assert.Equal(capacity, PlayerPrefs.GetInt("player_ELEMENTS1"));
		Assert.Equal("Max Capacity Reached", Text("notification_player_enter/text"));
		Assert.Equal(1, PlayerPrefs.GetInt("player_UPGRADES_1"));
		Assert.Equal(5, PlayerPrefs.GetInt("player_SPINS"));
		Assert.Equal(11, PlayerPrefs.GetInt("player_SPINS_MAX"));
		Assert.Equal("5 / 11", Text("spins_text"));
	}

	[Fact]
	public void PurchaseShopOpensFromItsEventAndEscapeClosesIt()
	{
		SpaceTapTests.Returning();
		// The shop is opened by sending TOTAL_OPEN_PURCHACE_SHOP to the wheel button's object;
		// after one frame the camera's goTo2 is in state 4 and the shop's in state 1.
		GameObject.Find("button_koleso_BFB").SendMessage("TOTAL_OPEN_PURCHACE_SHOP");
		Player.Frame();
		Assert.Equal(4, Camera.main.GetComponent<goTo2>().state);
		Assert.Equal(1, GameObject.Find("PURCHACE_SHOP_INSIDE").GetComponent<goTo2>().state);
		// Escape returns both goTo2 states to 0 within 0.1 seconds.
		Player.Press(KeyCode.Escape);
		Player.Run(0.1f);
		Assert.Equal(0, Camera.main.GetComponent<goTo2>().state);
		Assert.Equal(0, GameObject.Find("PURCHACE_SHOP_INSIDE").GetComponent<goTo2>().state);
	}

	[Fact]
	public void SaleComesWhenItsChangeTimeHasPassed()
	{
		SpaceTapTests.Returning();
		Player.Run(4);
		DebugKey(KeyCode.F12);
		Player.Run(0.1f);
		Player.Press(KeyCode.O);
		Player.Run(0.1f);
		// The sale item index is read back from PlayerPrefs and must lie between 1 and 4
		// inclusive.
		int product = PlayerPrefs.GetInt("SALE ITEM OF NEXT 6 HOURS");
		Assert.InRange(product, 1, 4);
		Assert.Equal("SALE in Purchase Shop", Text("notification_player_enter/text"));
		Assert.EndsWith("%", Text("button_purchace_shop_item_" + product + "/cena"));
		Assert.True(GameObject.Find("button_purchace_shop_item_" + product + "/sale").GetComponent<SpriteRenderer>().enabled);
		PlayerPrefs.SetInt("SALE ITEM OF NEXT 6 HOURS", 1);
		// With the item forced to 1, set_sale_by_current_state rewrites item 1's price text with
		// the price and the discount on two lines.
		Camera.main.GetComponent<SALE_Manager>().set_sale_by_current_state();
		Assert.Equal("1.59€\n-20%", Text("button_purchace_shop_item_1/cena"));
	}
}
