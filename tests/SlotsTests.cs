using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The slots game's bet, lines and spins, tapped through the scene as a new player.
public class SlotsTests
{
	static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	static void Tap(string name)
	{
		for (int n = 0; n < 300 && Button.min_time_to_press_any_button_again > 0; n++) Player.Frame();
		Player.Tap(GameObject.Find(name));
		Player.Run(5f / 60f);
	}

	// runs until the reels stop and every line is paid, gathering the "+N" texts shown
	static List<string> RunSpinOut()
	{
		var shown = new HashSet<TextMesh>();
		for (int n = 0; n < 3000 && SLOTS.spinning_in_progress; n++)
		{
			Player.Frame();
			shown.UnionWith(Object.FindObjectsOfType<TextMesh>().Where(t => t.name == "reward_boom_prefab(Clone)"));
		}
		Assert.False(SLOTS.spinning_in_progress);
		return shown.Select(t => t.text).ToList();
	}

	[Fact]
	public void BetAndLinesGoRoundAndTheTotalBetFollows()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_bet");
		Assert.Equal("2x ~ 80", Text("txt_total_bet"));
		Tap("button_max_bet");
		Assert.Equal("10x ~ 400", Text("txt_total_bet"));
		Tap("button_bet");
		Assert.Equal(1, PlayerPrefs.GetInt("bet"));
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
		Tap("button_start_spin");
		Assert.Equal(3960, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("spin_counter"));
		Assert.Equal(10004, PlayerPrefs.GetInt("jackpot"));
		float y = GameObject.Find("slot_line_1").transform.position.y;
		Tap("button_start_spin");
		Assert.Equal(3960, PlayerPrefs.GetInt("money"));
		Assert.True(GameObject.Find("slot_line_1").transform.position.y < y);
		List<string> shown = RunSpinOut();

		Assert.NotEmpty(SLOTS.next_winnings_money);
		Assert.Equal(SLOTS.next_winnings_money.Sum().ToString(), Text("txt_total_win"));
		int paid = shown.Sum(t => int.Parse(t.TrimStart('+')));
		Assert.Equal(3960 + paid, PlayerPrefs.GetInt("money"));
		Assert.Equal((3960 + paid) + ",00", Text("txt_money"));
		for (int reel = 0; reel < 5; reel++)
		{
			var shownRows = GameObject.Find("slot_line_" + (reel + 1)).GetComponentsInChildren<SpriteRenderer>()
				.Where(s => s.GetComponent<Recycle>().enabled && s.transform.position.y > -1f)
				.OrderBy(s => s.transform.position.y).Take(3).Select(s => s.sprite.name).ToList();
			Assert.Equal(SLOTS.sem[reel].Take(3).Select(i => "item_sprites_" + i), shownRows);
		}
	}

	[Fact]
	public void FiveOfTheLastSymbolPayTheJackpot()
	{
		GameTests.NewPlayer(Scenes.Slots);
		Tap("button_lines");
		Player.Run(0.2f);
		Player.Tap(GameObject.Find("button_start_spin"));
		Player.Frame();
		Assert.True(SLOTS.spinning_in_progress);
		Assert.Equal(10001, PlayerPrefs.GetInt("jackpot"));
		SLOTS.sem = Enumerable.Range(0, 5).Select(_ => new List<int> { 9, 0, 1, 2, 3 }).ToList();
		SLOTS.check_whole_matrix_wins();
		SLOTS.dopln_postupnosti_nahodnych_itemov();
		List<string> shown = RunSpinOut();
		Assert.Contains("!!! JACKPOT !!!\n10001", shown);
		Assert.Equal(10000, PlayerPrefs.GetInt("jackpot"));
		Assert.Equal(3998 + 10001, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void FreeSpinCostsNoMoney()
	{
		GameTests.NewPlayer(Scenes.Slots);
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
		Tap("button_max_bet");
		PlayerPrefs.SetInt("money", 300);
		Tap("button_start_spin");
		Assert.Equal("1", Text("txt_lines"));
		Assert.Equal("1x ~ 2", Text("txt_total_bet"));
		Assert.Equal(298, PlayerPrefs.GetInt("money"));
		Assert.True(SLOTS.spinning_in_progress);
	}
}
