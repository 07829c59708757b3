/*
 * Each test starts the slots game as a new player through GameTests.NewPlayer, opens a world from
 * the title screen where needed, and taps named buttons. Money, bet, jackpot and flags are read
 * back from PlayerPrefs and the texts on screen. RunSpinOut steps frames until
 * SLOTS.spinning_in_progress clears and collects the reward texts shown along the way, and the
 * results are compared with the SLOTS statics. Some tests reseed Random before a spin to get a
 * known stop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// The slots game's bet, lines and spins, tapped through the scene as a new player.
public class SlotsTests
{
	/// <summary>
	/// This by-name form hides GameTests.Tap, so the helpers below call that one through its class
	/// name.
	/// </summary>
	static void Tap(string name) => GameTests.Tap(GameObject.Find(name));

	// runs until the reels stop and every line is paid, gathering the "+N" texts shown
	static List<string> RunSpinOut()
	{
		// A set is used because the same reward object is found on many frames. Its text is read
		// only at the end.
		var shown = new HashSet<TextMesh>();
		// The limit of 3000 frames makes a spin that never ends fail the assert below rather than
		// hang.
		for (int n = 0; n < 3000 && SLOTS.spinning_in_progress; n++)
		{
			Player.Frame();
			// The reward texts are spawned clones and are matched by their clone name.
			shown.UnionWith(Object.FindObjectsOfType<TextMesh>().Where(t => t.name == "reward_boom_prefab(Clone)"));
		}
		Assert.False(SLOTS.spinning_in_progress);
		return shown.Select(t => t.text).ToList();
	}

	[Fact]
	public void BetAndLinesGoRoundAndTheTotalBetFollows()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Tap("button_bet");
		// At bet 1 the total is 40 on 20 lines, so one line costs 2. Bet 2 gives 2x ~ 80 and max
		// bet 10 gives 10x ~ 400.
		Assert.Equal("2x ~ 80", Text("txt_total_bet"));
		Tap("button_max_bet");
		Assert.Equal("10x ~ 400", Text("txt_total_bet"));
		// Past the maximum bet of 10, the bet wraps round to 1.
		Tap("button_bet");
		Assert.Equal(1, PlayerPrefs.GetInt("bet"));
		// The lines wrap from 20 to 1, so the total becomes 1x ~ 2.
		Tap("button_lines");
		Assert.Equal("1", Text("txt_lines"));
		Assert.Equal("1x ~ 2", Text("txt_total_bet"));
		Tap("button_max_lines");
		Assert.Equal("20", Text("txt_lines"));
		SpriteRenderer line20 = GameObject.Find("lines_info_all").transform.Find("20").GetComponent<SpriteRenderer>();
		Assert.True(line20.enabled);
		Player.Run(3.3f);
		Assert.False(line20.enabled);
	}

	[Fact]
	public void SpinTakesTheBetStopsOnTheChosenMatrixAndPaysEachLine()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Tap("button_start_spin");
		// The spin takes 40 (4000 to 3960), counts one spin and adds 4 to the jackpot, raising it
		// from 10000 to 10004.
		Assert.Equal(3960, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("spin_counter"));
		Assert.Equal(10004, PlayerPrefs.GetInt("jackpot"));
		float y = GameObject.Find("slot_line_1").transform.position.y;
		// A second tap while spinning costs nothing more, and the reels have meanwhile moved down.
		Tap("button_start_spin");
		Assert.Equal(3960, PlayerPrefs.GetInt("money"));
		Assert.True(GameObject.Find("slot_line_1").transform.position.y < y);
		List<string> shown = RunSpinOut();

		Assert.NotEmpty(SLOTS.next_winnings_money);
		Assert.Equal(SLOTS.next_winnings_money.Sum().ToString(), Text("txt_total_win"));
		// Each reward shows as +N, and the sum of these must equal the money gained.
		int paid = shown.Sum(t => int.Parse(t.TrimStart('+')));
		Assert.Equal(3960 + paid, PlayerPrefs.GetInt("money"));
		Assert.Equal((3960 + paid) + ",00", Text("txt_money"));
		for (int reel = 0; reel < 5; reel++)
		{
			// On each reel, the three lowest active symbols above y -1, ordered upward, must be
			// the first three entries of SLOTS.sem for that reel.
			var shownRows = GameObject.Find("slot_line_" + (reel + 1)).GetComponentsInChildren<SpriteRenderer>()
				.Where(s => s.GetComponent<Recycle>().enabled && s.transform.position.y > -1f)
				.OrderBy(s => s.transform.position.y).Take(3).Select(s => s.sprite.name).ToList();
			Assert.Equal(SLOTS.sem[reel].Take(3).Select(i => "item_sprites_" + i), shownRows);
		}
	}

	[Fact]
	public void FiveOfTheLastSymbolPayTheJackpotShownAndPutItBack()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Random.InitState(2059); // this spin stops with five of the last symbol on a line
		Tap("button_start_spin");
		// Before the spin ends, the jackpot shown already includes this spin's 4.
		Assert.Equal("10004,00", Text("txt_jackpot"));
		List<string> shown = RunSpinOut();
		// The win is the whole jackpot of 10004, and the jackpot is set back to 10000.
		Assert.Contains(10004, SLOTS.next_winnings_money);
		Assert.Contains("!!! JACKPOT !!!\n10004", shown);
		Assert.Equal(10000, PlayerPrefs.GetInt("jackpot"));
		Assert.Equal(3960 + int.Parse(Text("txt_total_win")), PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void ALineTenZigzagWinIsPaidOnceOnTwentyLines()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Random.InitState(308); // this spin stops with three of the last symbol on line 10's zigzag alone
		Tap("button_start_spin");
		RunSpinOut();
		// Only line index 9 wins, and it pays 50.
		Assert.Equal(new[] { 9 }, SLOTS.next_winnings);
		Assert.Equal("50", Text("txt_total_win"));
		Assert.Equal(3960 + 50, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void EachLinePaysItsWinInFull()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Tap("button_bet");
		Tap("button_start_spin");
		RunSpinOut();
		Assert.Equal(new[] { 10, 10, 10 }, SLOTS.next_winnings_money); // three symbols a line each, 10 not dividing by 3
		Assert.Equal("30", Text("txt_total_win"));
		// 4000, less the bet of 80, plus the 30 won.
		Assert.Equal(4000 - 80 + 30, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void FreeSpinCostsNoMoney()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		// With free spins the spin costs no money, and the count drops from 2 to 1.
		PlayerPrefs.SetInt("free_spins", 2);
		Tap("button_start_spin");
		Assert.True(SLOTS.spinning_in_progress);
		Assert.Equal(4000, PlayerPrefs.GetInt("money"));
		Assert.Equal("1", Text("txt_free_spins"));
	}

	[Fact]
	public void ShortOfMoneyTheSpinDropsToOneLineAndBetOne()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		// Max bet on 20 lines needs 400, more than the 300 held, so the spin drops to 1 line at
		// bet 1 and takes 2.
		Tap("button_max_bet");
		PlayerPrefs.SetInt("money", 300);
		Tap("button_start_spin");
		Assert.Equal("1", Text("txt_lines"));
		Assert.Equal("1x ~ 2", Text("txt_total_bet"));
		Assert.Equal(298, PlayerPrefs.GetInt("money"));
		Assert.True(SLOTS.spinning_in_progress);
	}

	/// <summary>
	/// An enabled collider is what lets an object take taps.
	/// </summary>
	static bool Takes(string name) => GameObject.Find(name).GetComponent<BoxCollider>().enabled;

	[Fact]
	public void ANewPlayerStartsOnTheTitleWhereASpinTapDoesNothing()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Assert.True(Shows("tittle_screen") && Takes("button_open_world_1"));
		Assert.False(Shows("game_screen") || Takes("button_start_spin") || Shows("paytable_screen") || Shows("purchace_screen"));
		// On the title screen the spin button's collider is off, so the tap starts nothing and
		// costs nothing.
		Tap("button_start_spin");
		Assert.False(SLOTS.spinning_in_progress);
		Assert.Equal(4000, PlayerPrefs.GetInt("money"));
		Assert.Equal(0, PlayerPrefs.GetInt("spin_counter"));
	}

	[Fact]
	public void OpeningAWorldSwapsTheScreensAndTheReelsDrawItsSymbols()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_3");
		// World 3's button stores 2, a zero-based index.
		Assert.Equal(2, PlayerPrefs.GetInt("world"));
		Assert.False(Shows("tittle_screen") || Takes("button_open_world_1"));
		Assert.True(Shows("game_screen") && Takes("button_start_spin"));
		Tap("button_start_spin");
		RunSpinOut();
		foreach (Recycle item in GameObject.Find("slot_line_1").GetComponentsInChildren<Recycle>().Where(r => r.enabled))
			Assert.InRange(int.Parse(item.GetComponent<SpriteRenderer>().sprite.name.Substring(13)), 20, 29);
		Tap("button_return_to_menu");
		Assert.True(Shows("tittle_screen") && Takes("button_open_world_1"));
		Assert.False(Takes("button_start_spin"));
	}

	[Fact]
	public void PaytableShowsTheWorldsSymbolsAndGivesTheGameScreenBack()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_2");
		Tap("button_paytable");
		// World index 1 shows symbols 10 to 19.
		Assert.Equal("item_sprites_10", GameObject.Find("symboly_1").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("item_sprites_19", GameObject.Find("symboly_10").GetComponent<SpriteRenderer>().sprite.name);
		Assert.False(Takes("button_start_spin"));
		Tap("button_close_paytable");
		Assert.True(Takes("button_start_spin"));
		Assert.False(Takes("button_close_paytable"));
	}

	[Fact]
	public void OptionsFlipMusicSoundsAndVibrationAndEachTapClicksAndVibrates()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		AudioSource camera = Camera.main.GetComponent<AudioSource>();
		Tap("button_open_options");
		// The options screen sits at x 0 when open and at -10 when closed.
		Assert.Equal(0f, GameObject.Find("options_screen").transform.position.x);
		Tap("button_music_mute");
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.True(GameObject.Find("music").GetComponent<AudioSource>().enabled);
		Assert.False(Shows("button_music_mute/B2"));
		Assert.False(camera.enabled);
		int vibrations = VibrationManager.Vibrations.Count;
		// The sounds tap enables the camera's source and vibrates once with 25.
		Tap("button_sounds_mute");
		Assert.True(camera.enabled);
		Assert.Equal(vibrations + 1, VibrationManager.Vibrations.Count);
		Assert.Equal(25, VibrationManager.Vibrations.Last());
		// Turning vibration off (pref 1, mark shown) still plays the click but adds no vibration,
		// and closing the options adds none either.
		Tap("button_music_vibration");
		Assert.Equal(1, PlayerPrefs.GetInt("vibration"));
		Assert.True(Shows("button_music_vibration/B2"));
		Assert.Equal(Camera.main.GetComponent<SOUND_MANAGER>()._zvuk_klik, camera.playedClips.Last());
		Tap("button_close_options");
		Assert.Equal(-10f, GameObject.Find("options_screen").transform.position.x);
		Assert.Equal(vibrations + 1, VibrationManager.Vibrations.Count);
	}

	static void WindowDown(string window)
	{
		// Dating the window's checker a minute back makes the window due, and within 2 seconds it
		// comes down below y 5.02.
		PlayerPrefs.SetString("DateTime_CHECKER " + window, System.DateTime.Now.AddMinutes(-1).ToString(System.Globalization.CultureInfo.InvariantCulture));
		Player.Run(2);
		Assert.True(GameObject.Find(window).transform.position.y < 5.02f);
	}

	[Fact]
	public void DailyBonusPaysOnceAndStartsTheNextCountdown()
	{
		GameTests.NewPlayer(Scenes.Slots);
		WindowDown("daily_bonus_window");
		Assert.False(Shows("db_3_done"));
		// Bonus 3 pays 1500 (4000 to 5500), is marked done, moves the current bonus to 2 and sets
		// the checker date in the future. A second tap pays nothing.
		Tap("button_daily_bonus_3");
		Assert.Equal(5500, PlayerPrefs.GetInt("money"));
		Assert.Equal("5500,00", Text("txt_money"));
		Assert.Equal(1, PlayerPrefs.GetInt("daily bonus 3"));
		Assert.Equal(2, PlayerPrefs.GetInt("current daily bonus"));
		Assert.True(Shows("db_3_done"));
		Assert.True(System.DateTime.Parse(PlayerPrefs.GetString("DateTime_CHECKER daily_bonus_window"), System.Globalization.CultureInfo.InvariantCulture) > System.DateTime.Now);
		Tap("button_daily_bonus_3");
		Assert.Equal(5500, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void RatingThreeStarsOrLessSendsTheWindowUpAndResetsIt()
	{
		GameTests.NewPlayer(Scenes.Slots);
		WindowDown("rate_game_window");
		// Two stars saves 2, lights stars 1 and 2, and locks star 3. After 3.5 seconds the window
		// is up again and the stars are reset.
		Tap("star2");
		Assert.Equal(2, PlayerPrefs.GetInt("GAME_RATED"));
		Assert.True(Shows("star1") && Shows("star2"));
		Assert.False(Shows("star3") || Takes("star3"));
		Player.Run(3.5f);
		Assert.True(GameObject.Find("rate_game_window").transform.position.y > 5.02f);
		Assert.False(Shows("star2"));
		Assert.True(Takes("star2"));
	}

	[Fact]
	public void RatingFourStarsOrMoreOffersTheStore()
	{
		GameTests.NewPlayer(Scenes.Slots);
		WindowDown("rate_game_window");
		// Five stars saves 5 and enables the store offer, and tapping the offer opens the store
		// page.
		Tap("star5");
		Assert.Equal(5, PlayerPrefs.GetInt("GAME_RATED"));
		Assert.True(Shows("star5") && Takes("bg_over4"));
		Tap("bg_over4");
		Assert.Equal("https://play.google.com/store/apps/details?id=com.qualano.onehandslots", Player.OpenedUrls.Last());
	}

	[Fact]
	public void NotRatingNowRestartsTheCountdown()
	{
		GameTests.NewPlayer(Scenes.Slots);
		WindowDown("rate_game_window");
		// The antibutton moves the checker date into the future, so within 2 seconds the window
		// goes back up.
		Tap("antibutton");
		Assert.True(System.DateTime.Parse(PlayerPrefs.GetString("DateTime_CHECKER rate_game_window"), System.Globalization.CultureInfo.InvariantCulture) > System.DateTime.Now);
		Player.Run(2);
		Assert.True(GameObject.Find("rate_game_window").transform.position.y > 5.02f);
	}

	[Fact]
	public void FreePurchacePaysOnceAndPaidOnesBringNothingUnpaid()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		Tap("button_open_purchace");
		// purchace_1 pays 1000 only once: two taps leave 5000, and the button is tinted away from
		// white.
		Tap("purchace_1");
		Tap("purchace_1");
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
		Assert.NotEqual(Color.white, GameObject.Find("purchace_1").GetComponent<SpriteRenderer>().color);
		// purchace_2 asks the payments for purchace1 and adds no money, since nothing was paid.
		Tap("purchace_2");
		Player.Run(1);
		Assert.Equal("purchace1", PaymentsScript.Instance.Asked.Last());
		Assert.Equal(5000, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void FreeSpinsAdComesAfter45SecondsAndGivesASpin()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_open_world_1");
		int shown = Prime31.AdMob.Shown;
		// The free-spins button appears between 40 and 46 seconds. Tapping it shows an ad and
		// gives one free spin, and within 120 seconds a second ad has been shown.
		Player.Run(40);
		Assert.False(Shows("button_free_spins"));
		Player.Run(6);
		Assert.True(Shows("button_free_spins"));
		Tap("button_free_spins");
		Assert.Equal(shown + 1, Prime31.AdMob.Shown);
		Assert.Equal("1", Text("txt_free_spins"));
		Assert.True(Prime31.AdMob.isInterstitalReady());
		Player.Run(120);
		Assert.Equal(shown + 2, Prime31.AdMob.Shown);
	}

	[Fact]
	public void LevelUpComesPastTheSpinsAndPays2000()
	{
		GameTests.NewPlayer(Scenes.Slots);
		// With 11 spins counted, level 1 is offered within 2 seconds, and accepting it sets level
		// 1 and pays 2000 (4000 to 6000).
		PlayerPrefs.SetInt("spin_counter", 11);
		Player.Run(2);
		Assert.StartsWith("Level 1 Reached", Text("level_up/txt1"));
		Tap("button_levelup");
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(6000, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void EscapeAsksToExitForAWhileAndYesQuits()
	{
		GameTests.NewPlayer(Scenes.Slots);
		goTo2 exit = GameObject.Find("exit_dolne_okno").GetComponent<goTo2>();
		// Escape raises the exit window, which goes down again within 2.1 seconds. No closes it,
		// and yes asks the player to quit.
		Player.Press(KeyCode.Escape);
		Player.Frame();
		Assert.Equal(1, exit.state);
		Player.Run(2.1f);
		Assert.Equal(0, exit.state);
		Player.Press(KeyCode.Escape);
		Player.Run(1);
		Tap("button_exit_confirm_no");
		Assert.Equal(0, exit.state);
		Player.Press(KeyCode.Escape);
		Player.Run(1);
		Tap("button_exit_confirm_yes");
		Assert.True(Player.QuitRequested);
	}
}
