/*
 * Starts the Space scene either as a new player through GameTests.NewPlayer or as a returning one
 * with seeded prefs. It checks the connection sign online and offline, the intro, the name check,
 * the first asteroid phase, the phase-two start and the debug keys. Keys presses keys one at a
 * time with a short run after each press. Player.DebugBuild decides whether the debug keys act:
 * the same F3 press changes nothing while it is false and rebuilds the player once it is true.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The space game's start: online, offline, the player's name, a returning player and the debug keys.
public class SpaceStartTests
{
	static void Keys(params KeyCode[] keys)
	{
		// Two frames after each press let it be handled before the next key comes.
		foreach (KeyCode key in keys) { Player.Press(key); Player.Run(2f / 60f); }
	}

	[Fact]
	public void NewPlayerOnlineIsConnectedAndTheIntroGivesWayToTheTutorials()
	{
		GameTests.NewPlayer(Scenes.Space);
		// Online, the sign shows entry 0 of disconnected_list and reconnecting_timer holds 10.
		Assert.Equal(ALL.GAMEENGINE_LINK.disconnected_list[0], GameObject.Find("DisConnected").GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(10, PlayerPrefs.GetInt("reconnecting_timer"));
		Assert.NotNull(Object.FindObjectOfType<BIG_BANG_INTRO>());
		// Fifteen seconds of play end BIG_BANG_INTRO and bring on the first tutorial.
		Player.Run(15);
		Assert.Null(Object.FindObjectOfType<BIG_BANG_INTRO>());
		Assert.NotNull(ALL.TUTORIAL_MANAGER_LINK.last_tutorial);
	}

	[Fact]
	public void OfflineTheGameWaitsAndCountsItsReconnectingTries()
	{
		// Reachability is set before NewPlayer so the scene starts offline; the finally block
		// restores it so later tests start connected.
		Player.InternetReachability = NetworkReachability.NotReachable;
		try
		{
			GameTests.NewPlayer(Scenes.Space);
			Assert.Equal(1000f, GameObject.Find("button_enter_the_game").transform.position.x);
			SpriteRenderer sign = GameObject.Find("DisConnected").GetComponent<SpriteRenderer>();
			Assert.Equal(ALL.GAMEENGINE_LINK.disconnected_list[1], sign.sprite);
			// The counter grows by one per second of play (1 after 1 s, 4 after 4 s), and the sign
			// shows entry 2 at count 1 and entry 1 at count 4.
			Player.Run(1);
			Assert.Equal(1, PlayerPrefs.GetInt("reconnecting_counter"));
			Assert.Equal(ALL.GAMEENGINE_LINK.disconnected_list[2], sign.sprite);
			Player.Run(3);
			Assert.Equal(4, PlayerPrefs.GetInt("reconnecting_counter"));
			Assert.Equal(ALL.GAMEENGINE_LINK.disconnected_list[1], sign.sprite);
		}
		finally { Player.InternetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
	}

	[Fact]
	public void APlayerNameNeedsThreeLettersToEnter()
	{
		GameTests.NewPlayer(Scenes.Space);
		GameObject input = GameObject.Find("player_name_input");
		// A two-letter name shows the minimum-length notice and switches off the enter button's
		// collider, so the tap below leaves PLAYER_NAME empty.
		input.SendMessage("SubmitName", "Al");
		Player.Frame();
		Assert.Equal("Min 3 Characters", GameObject.Find("player_name_condition").GetComponent<TextMesh>().text);
		Assert.False(GameObject.Find("button_enter_the_game").GetComponent<BoxCollider>().enabled);
		GameTests.Tap(GameObject.Find("button_enter_the_game"));
		Assert.Equal("", PlayerPrefs.GetString("PLAYER_NAME"));
		// A six-letter name restores the prompt and enables the button.
		input.SendMessage("SubmitName", "Zuzana");
		Player.Frame();
		Assert.Equal("Enter Your Name", GameObject.Find("player_name_condition").GetComponent<TextMesh>().text);
		Assert.True(GameObject.Find("button_enter_the_game").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ANewPlayerEntersByNameTheHintLeavesAndTheNextStartWelcomesBack()
	{
		GameTests.NewPlayer(Scenes.Space);
		// Nine seconds bring the enter_the_game_klik hint, which is kept so the test can check
		// later that it is gone.
		Player.Run(9);
		GameObject hint = ALL.TUTORIAL_MANAGER_LINK.last_tutorial;
		Assert.Equal("enter_the_game_klik", TUTORIAL_MANAGER.name_last_used);
		GameObject.Find("player_name_input").SendMessage("SubmitName", "Zuzana");
		GameTests.Tap(GameObject.Find("button_enter_the_game"));
		Player.Run(8);
		Assert.Equal("Zuzana", PlayerPrefs.GetString("PLAYER_NAME"));
		Assert.Equal(0, PlayerPrefs.GetInt("Faza hry"));
		// Assert.False on a GameObject relies on Unity's overloaded bool, which is false once the
		// object is destroyed.
		Assert.False(hint);
		Assert.Equal("asteroidy_klik", TUTORIAL_MANAGER.name_last_used);
		Assert.Equal("Welcome Zuzana", GameTests.Text("notification_player_enter/text"));
		// Reloading keeps PlayerPrefs, so the second start greets the player back and
		// asteroidy_klik is still the last tutorial used.
		Player.Load(Scenes.Space);
		Player.Run(3);
		Assert.Equal("Welcome Back Zuzana", GameTests.Text("notification_player_enter/text"));
		Assert.Equal("asteroidy_klik", TUTORIAL_MANAGER.name_last_used);
	}

	[Fact]
	public void ANewPlayersTappedAsteroidsBecomePartsAndThreeGrassAsteroidsEndPhaseOne()
	{
		GameTests.NewPlayer(Scenes.Space);
		Player.Run(9);
		GameObject.Find("player_name_input").SendMessage("SubmitName", "Zuzana");
		GameTests.Tap(GameObject.Find("button_enter_the_game"));
		Player.Run(8);
		Assert.Equal("", PlayerPrefs.GetString("player_world_0_index_0"));
		// Tapping Asteroid_1 to Asteroid_6 fills world 0 slots 0 to 5 with the same string and
		// moves Faza hry to 1.
		for (int i = 1; i <= 6; i++) GameTests.Tap(GameObject.Find("Asteroid_" + i));
		Player.Run(2);
		Assert.All(Enumerable.Range(0, 6), k => Assert.Equal("Asteroid,,in,,32,0", PlayerPrefs.GetString("player_world_0_index_" + k)));
		Assert.Equal(1, PlayerPrefs.GetInt("Faza hry"));
		Player.Run(2);
		Assert.Equal("travy_asteroid_klik", TUTORIAL_MANAGER.name_last_used);
		// Each grass tap is followed by closing the tutorials it brings; after three, three slots
		// start with Nature, slot 12 is filled and Faza hry is 2.
		for (int i = 1; i <= 3; i++) { GameTests.Tap(GameObject.Find("Trava_" + i)); WorldPartTests.RunClosingTutorials(2); }
		Assert.Equal(3, Enumerable.Range(0, 6).Count(k => PlayerPrefs.GetString("player_world_0_index_" + k).StartsWith("Nature")));
		Assert.Equal("Planet Clouds,FTS,mid,,8,1200", PlayerPrefs.GetString("player_world_0_index_12"));
		Assert.Equal(2, PlayerPrefs.GetInt("Faza hry"));
	}

	[Fact]
	public void APhaseTwoPlayerHasNoAsteroidsAndTheMoneyAsteroidWaitsForItsTap()
	{
		SpaceTapTests.Returning(("Faza hry", 2));
		// In phase two neither kind of falling asteroid is in the scene.
		Assert.Empty(Object.FindObjectsOfType<AsteroidFallCollision>());
		Assert.Empty(Object.FindObjectsOfType<TravaFallCollision>());
		// After ten seconds a gold_and_dia_fall object exists, but its counter stays at 0 until it
		// is tapped; the tap then counts it and destroys it.
		Player.Run(10);
		GameObject gold = Object.FindObjectsOfType<gold_and_dia_fall>().First().gameObject;
		Assert.Equal(0, PlayerPrefs.GetInt("gold_asteroid_falled_count"));
		GameTests.Tap(gold);
		Player.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("gold_asteroid_falled_count"));
		Assert.False(gold);
	}

	[Fact]
	public void PhaseKeyRebuildsThePlayerForThatPhaseAndWelcomesPorthosBack()
	{
		GameTests.NewPlayer(Scenes.Space);
		Player.Run(1);
		Player.DebugBuild = true; // a development build, whose debug keys work
		// F3 sets phase 3, a score of 500000 and the first quest done, and fills world 0 slots 0
		// to 5.
		Keys(KeyCode.F3);
		Assert.Equal(3, PlayerPrefs.GetInt("Faza hry"));
		Assert.Equal(500000, PlayerPrefs.GetInt("SCORE"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorial_1_quest_completed"));
		Assert.All(Enumerable.Range(0, 6), k => Assert.NotEqual("", PlayerPrefs.GetString("player_world_0_index_" + k)));
		goTo2 note = GameObject.Find("notification_player_enter").GetComponent<goTo2>();
		// The notice shows at 1.8 seconds with its goTo2 in state 1 and is back to state 0 one
		// second later.
		Player.Run(1.8f);
		Assert.Equal("Welcome Back Porthos", GameObject.Find("notification_player_enter/text").GetComponent<TextMesh>().text);
		Assert.Equal(1, note.state);
		Player.Run(1);
		Assert.Equal(0, note.state);
	}

	[Fact]
	public void ReturningPlayerKeepsTheGameAndIsWelcomedBack()
	{
		GameTests.NewPlayer(Scenes.Space);
		Player.Run(1);
		// These keys are written while the scene runs and only take effect through the reload that
		// follows.
		PlayerPrefs.SetString("PLAYER_NAME", "Zuzana");
		PlayerPrefs.SetInt("first welcome", 10);
		PlayerPrefs.SetInt("SCORE", 1234);
		PlayerPrefs.SetInt("player_bazzar_max_items", 5);
		Player.Load(Scenes.Space);
		Player.Run(3);
		Assert.Equal(1234, PlayerPrefs.GetInt("SCORE"));
		Assert.Equal(5, PlayerPrefs.GetInt("player_bazzar_max_items"));
		// The reload also fills world 1 slot 0 with the string shown.
		Assert.Equal("Sand Desert,D,in,cccD,1,1100", PlayerPrefs.GetString("player_world_1_index_0"));
		Assert.Equal("Welcome Back Zuzana", GameObject.Find("notification_player_enter/text").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void DebugKeysMoveTheClockAndAddUpgradesElementsAndRolls()
	{
		GameTests.NewPlayer(Scenes.Space);
		Player.Run(3);
		Keys(KeyCode.F10, KeyCode.F11, KeyCode.F12, KeyCode.F3); // a release build
		// Neither the clock offset nor the phase moved, so these keys did nothing while DebugBuild
		// was false.
		Assert.Equal(0, PlayerPrefs.GetInt("DATETIME_PLUS"));
		Assert.Equal(0, PlayerPrefs.GetInt("Faza hry"));
		Player.DebugBuild = true;
		Keys(KeyCode.F10, KeyCode.F11, KeyCode.F12, KeyCode.Keypad2, KeyCode.K);
		// After the five keys the clock offset holds 3661, one upgrade is added and Wheel_Rolled_0
		// is 10.
		Assert.Equal(3661, PlayerPrefs.GetInt("DATETIME_PLUS"));
		Assert.Equal(1, PlayerPrefs.GetInt("player_UPGRADES_1"));
		Assert.Equal(10, PlayerPrefs.GetInt("Wheel_Rolled_0"));
		// Fifteen Keypad5 presses stop at 12 elements, the world's full capacity, shown as 12/12.
		Keys(Enumerable.Repeat(KeyCode.Keypad5, 15).ToArray());
		Assert.Equal(12, PlayerPrefs.GetInt("player_ELEMENTS1"));
		Assert.Equal("12/12", GameObject.Find("CRAFTED_ELEMENTS/elementy_1/txt").GetComponent<TextMesh>().text);
	}
}
