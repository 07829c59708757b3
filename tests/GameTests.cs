/*
 * Holds the helpers that the other test classes import with using static: text and visibility
 * lookups by object name, a tap that waits until the game takes input, a debug-key press, and
 * NewPlayer. NewPlayer resets statics and prefs, seeds Random with 7, loads a scene and runs one
 * frame. The tests here start each game as a new player and check the saved defaults, element and
 * sprite conversions, number formatting, and the timed refills of the bazzar list and the spins.
 */
using System;
using UnityEngine;
using Xunit;

// Both games as the example starts them, and the rules of the space game's new code.
public class GameTests
{
	/// <summary>
	/// Both helpers throw if no object has that name or it lacks the component, which fails the
	/// test at that point.
	/// </summary>
	internal static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;
	internal static bool Shows(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().enabled;

	// taps once the game takes taps again, as the example's tap does
	internal static void Tap(GameObject target)
	{
		// Program.Ready comes first so the tap isn't lost while input is blocked. The 0.2 seconds
		// afterwards let the game respond to it.
		Program.Ready();
		Player.Tap(target);
		Player.Run(0.2f);
	}

	// a debug key pressed in a development build, where the debug keys work (F12: the clock an hour on)
	internal static void DebugKey(KeyCode key)
	{
		// The flag stays on after the press. NewPlayer turns it off again for the next test.
		Player.DebugBuild = true;
		Player.Press(key);
	}

	internal static void NewPlayer(Action scene)
	{
		Fresh.Start();
		Player.Strict = true;
		Player.DebugBuild = false;
		Player.PrefsFile = null;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Player.Load(scene);
		Player.Frame();
	}

	[Fact]
	public void SpaceGameStartsANewPlayer()
	{
		NewPlayer(Scenes.Space);
		Player.Run(10);
		Assert.Equal(2, PlayerPrefs.GetInt("player_bazzar_max_items"));
		Assert.Equal(10, PlayerPrefs.GetInt("player_SPINS_MAX"));
		Assert.Equal("Planet Alpha", PlayerPrefs.GetString("planet_names_0"));
		Assert.Equal("Sand Desert,D,in,cccD,1,1100", PlayerPrefs.GetString("player_world_1_index_0"));
		// 1080 / 500 * 0.55 works out to about 1.188.
		Assert.Equal(1080 / 500f * 0.55f, GameEngine.POMER_STRAN_ZARIADENI_KOEFICIENT);
	}

	[Fact]
	public void SlotsGameStartsANewPlayer()
	{
		NewPlayer(Scenes.Slots);
		Player.Run(10);
		// The money text uses a comma as the decimal mark.
		Assert.Equal("4000,00", GameObject.Find("txt_money").GetComponent<TextMesh>().text);
		Assert.Equal("1x ~ 40", GameObject.Find("txt_total_bet").GetComponent<TextMesh>().text);
		Assert.Equal("20", GameObject.Find("txt_lines").GetComponent<TextMesh>().text);
		Assert.Equal("10000,00", GameObject.Find("txt_jackpot").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void DailyBonusWindowComesBackWhenItsTimeComes()
	{
		NewPlayer(Scenes.Slots);
		goTo2 window = GameObject.Find("daily_bonus_window").GetComponent<goTo2>();
		Player.Run(1);
		Assert.Equal(0, window.state);
		// Setting the checker date a minute in the past makes the window due, and on the next
		// frame it comes down (state 1).
		PlayerPrefs.SetString("DateTime_CHECKER daily_bonus_window", DateTime.Now.AddMinutes(-1).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Player.Frame();
		Assert.Equal(1, window.state);
	}

	[Fact]
	public void ElementAndSpriteConversionsAgree()
	{
		NewPlayer(Scenes.Space);
		Sprite[] elements = ALL.GAMEENGINE_LINK.shop_item_elements_list;
		for (int k = 0; k < 6; k++)
		{
			// For each k from 0 to 5, the letter at k and index k convert both ways. Sprite 6+k
			// maps to index k and to full sprite k, and a full sprite maps to itself.
			Assert.Equal(k, GameEngine.premen_element_na_index("NDFLTS"[k]));
			Assert.Equal("NDFLTS"[k], GameEngine.premen_index_na_element(k));
			Assert.Equal(k, GameEngine.premen_element_sprite_na_index(elements[6 + k]));
			Assert.Same(elements[k], GameEngine.get_full_element_sprite_of_this_half_full(elements[6 + k]));
			Assert.Same(elements[k], GameEngine.get_full_element_sprite_of_this_half_full(elements[k]));
		}
		Assert.Equal(2, GameEngine.premen_upgrade_sprite_index(ALL.GAMEENGINE_LINK.upgrade_icon_list[2]));
	}

	[Fact]
	public void ThousandsSeparators()
	{
		NewPlayer(Scenes.Space);
		Assert.Equal("999", ALL.GAMEENGINE_LINK.pridaj_ciarky(999));
		Assert.Equal("1,000", ALL.GAMEENGINE_LINK.pridaj_ciarky(1000));
		Assert.Equal("1,234,567", ALL.GAMEENGINE_LINK.pridaj_ciarky(1234567));
	}

	[Fact]
	public void BazzarAddsAnItemPerPeriodUpToTheMaximumAndDropsBoughtAndExpiredOnes()
	{
		NewPlayer(Scenes.Space);
		BM_MANAGER bm = ALL.BM_MANAGER_LINK;
		// The last item was added two periods and a minute ago and the list is empty, so one check
		// adds two items and sets the new-item flag. A check right after adds none.
		int period = bm.one_bazzar_item_every_mins;
		PlayerPrefs.SetInt("player_bazzar_max_items", 5);
		PlayerPrefs.SetString("current_bazzar_itemlist", string.Empty);
		PlayerPrefs.SetString("last_date_when_bazzar_item_was_added", ALL.DATETIME_NOW.AddMinutes(-2 * period - 1).ToString());
		BM_MANAGER.NEW_ITEM_IN_RIGHT_SHOP = false;
		bm.CHECK_BAZZAR_SHOP();
		Assert.Equal(2, BM_MANAGER.current_bazzar_itemlist.Count);
		Assert.True(BM_MANAGER.NEW_ITEM_IN_RIGHT_SHOP);
		bm.CHECK_BAZZAR_SHOP();
		Assert.Equal(2, BM_MANAGER.current_bazzar_itemlist.Count);

		// Ten periods back would allow ten items, but the maximum of 5 caps the list.
		PlayerPrefs.SetString("last_date_when_bazzar_item_was_added", ALL.DATETIME_NOW.AddMinutes(-10 * period).ToString());
		bm.CHECK_BAZZAR_SHOP();
		Assert.Equal(5, BM_MANAGER.current_bazzar_itemlist.Count);
		// a level-0 player is offered only the level-0 parts that can be built
		Assert.All(BM_MANAGER.current_bazzar_itemlist, i => Assert.Contains(i.Split(',')[0], new[] { "Nature", "Grander", "Planet Clouds" }));

		// Item 0 gets status 2, and item 1 is dated one second past its price-based expiry. The
		// reload drops both, so 5 items become 3.
		BM_MANAGER.change_bazzar_status(0, "2");
		string[] expiring = BM_MANAGER.current_bazzar_itemlist[1].Split(',');
		ALL.save_date("Generated_bazzar_item_ID_" + expiring[6] + "_DATE",
			ALL.DATETIME_NOW.AddSeconds(-ALL.GAMEENGINE_LINK.vypocitaj_cas_expiracie_bazzaru_z_ceny_itemu(int.Parse(expiring[5])) - 1));
		bm.reload_current_bazzar_itemlist();
		Assert.Equal(3, BM_MANAGER.current_bazzar_itemlist.Count);
		Assert.DoesNotContain(BM_MANAGER.current_bazzar_itemlist, i => i.Contains(",@2") || i.Split(',')[6] == expiring[6]);
	}

	[Fact]
	public void SpinsComeBackWithTimeUpToTheMaximum()
	{
		NewPlayer(Scenes.Space);
		BM_MANAGER bm = ALL.BM_MANAGER_LINK;
		Assert.Equal(0, PlayerPrefs.GetInt("player_SPINS"));
		// Two periods and a minute give 2 spins. Ten hours would give more than the maximum, so
		// the count is capped at 10 and saved.
		ALL.save_date("last_date_when_spin_was_added", ALL.DATETIME_NOW.AddMinutes(-2 * bm.one_spin_every_mins - 1));
		bm.reload_current_spins();
		Assert.Equal(2, bm.current_spins);
		ALL.save_date("last_date_when_spin_was_added", ALL.DATETIME_NOW.AddHours(-10));
		bm.reload_current_spins();
		Assert.Equal(10, bm.current_spins);
		Assert.Equal(10, PlayerPrefs.GetInt("player_SPINS"));
	}
}
