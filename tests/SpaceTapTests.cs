/*
 * Holds the Returning setup that the other test classes call, the CloseTutorials and Tap helpers,
 * and tests for a defense win, nebula travel, level-up, an AI attack and swiping. Returning loads
 * the scene twice. The first load lets the scene write its defaults; the keys are then seeded and
 * the second load starts from them. Tap always closes tutorials and waits one second before it
 * taps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The space game's tap actions, tapped through the scene as a returning player.
public class SpaceTapTests
{
	/// <summary>
	/// The steps run in order: reset, strict and release mode, no prefs file, cleared prefs and a
	/// fixed Random seed, so the wheel's picks repeat from run to run.
	/// </summary>
	internal static void Returning(params (string key, object value)[] prefs)
	{
		Fresh.Start();
		Player.Strict = true;
		Player.DebugBuild = false;
		Player.PrefsFile = null;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(3);
		Player.Load(Scenes.Space);
		Player.Run(1);
		PlayerPrefs.SetString("PLAYER_NAME", "Tester");
		PlayerPrefs.SetInt("first welcome", 10);
		PlayerPrefs.SetInt("Faza hry", 1); // past the asteroids' hint, which holds back the back key
		// The caller's pairs come after the defaults, so one such as ("Faza hry", 2) overrides the
		// 1 above; int values go to SetInt and any other value is cast to string.
		foreach (var (key, value) in prefs)
			if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
		Player.Load(Scenes.Space);
		Player.Run(2);
		CloseTutorials();
	}

	// taps the close button of each tutorial that shows and stays
	internal static void CloseTutorials()
	{
		// At most five tutorials are handled, so a chain of them can't loop forever.
		for (int n = 0; n < 5 && ALL.TUTORIAL_MANAGER_LINK.last_tutorial != null; n++)
		{
			// A tutorial is given 1.2 seconds to settle before the helper decides whether it
			// paused the game.
			Player.Run(1.2f);
			GameObject tutorial = ALL.TUTORIAL_MANAGER_LINK.last_tutorial;
			if (tutorial == null) return; // a hint that left on its own
			if (Time.timeScale != 0) continue; // a hint doesn't pause the game and leaves on its own
			GameTests.Tap(tutorial.transform.Find("button_tutorial_close").gameObject);
			Player.Run(0.4f);
			// After the close tap the tutorial is destroyed and time runs again.
			Assert.False(tutorial);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	/// <summary>
	/// The finder runs only after CloseTutorials and a second of play, so the object is looked up
	/// in the settled scene.
	/// </summary>
	static void Tap(string name) => Tap(() => GameObject.Find(name));

	static void Tap(System.Func<GameObject> target)
	{
		CloseTutorials();
		Player.Run(1);
		GameTests.Tap(target());
	}

	[Fact]
	public void DefenseWinPutsAShieldOnTheChosenPart()
	{
		Returning(("player_SPINS", 5), ("LEVEL_0wheel_rolling_list", "defense"));
		Tap("button_koleso_BFB");
		// The spin and its tutorials need two rounds of running and closing before the defense
		// result can be used.
		Player.Run(10); CloseTutorials(); Player.Run(8); CloseTutorials();
		Assert.Equal("defense", GameEngine.last_selected_vyhra);
		Tap("button_world_choose_1");
		Player.Run(2);
		Assert.Equal(1, PlayerPrefs.GetInt("player_shields_1"));
	}

	// warps to the nebula and travels the way named
	static void Travel(string way)
	{
		Tap("button_NEBULA");
		Player.Run(6);
		GameObject.Find("nebula_info/travel_button").SendMessage("click_on_nebula_circle", GameObject.Find(way));
		Player.Run(1);
		Tap("nebula_info/travel_button");
		Player.Run(6);
	}

	[Fact]
	public void NebulaTravelGoesToTheChosenWayAndDeepSpaceLeadsHome()
	{
		Returning(("button_nebula_travel_unlocked", 1), ("nebula_way_unlocked_11", ""), ("player_world_0_index_12", "Planet Clouds,FTS,mid,,8,1200"));
		Travel("nebula_circle_11_Asteroid Field");
		// Way 11 takes the player to world 101, and Deep Space takes them back to world 0.
		Assert.Equal(101, WORLD_MANAGER.CURRENT_WORLD);
		ALL.WORLD_MANAGER_LINK.refresh_current_world_visual();
		Assert.Null(GameObject.Find("WORLD").transform.Find("bg_13_special")); // home's middle part stays home
		Travel("nebula_circle_0_Deep Space");
		Assert.Equal(0, WORLD_MANAGER.CURRENT_WORLD);
		Assert.Equal(0, GameObject.Find("button_solar_system").GetComponent<goTo2>().state);
	}

	[Fact]
	public void LevelUpWhenEveryQuestIsDone()
	{
		Returning(("Wheel_Rolled_0", 10), ("player_ELEMENTS0", 5));
		// All six slots of world 0 are filled, together with the rolls and elements above, so
		// every quest counts as done and level-up is offered.
		for (int k = 0; k < 6; k++) PlayerPrefs.SetString("player_world_0_index_" + k, "Nature,N,in,ccN,0,1000,1,@2");
		QUEST_MANAGER.refresh_quests();
		Player.Run(2);
		CloseTutorials();
		Player.Run(1);
		// The button's screen spot is kept so that a second tap there after level-up can be
		// checked to leave the level at 1.
		Vector3 levelUp = Player.ScreenPoint(GameObject.Find("Button_level_up1"));
		Tap("Button_level_up1");
		Player.Run(3);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_LEVEL"));
		Player.Tap(levelUp);
		Player.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_LEVEL"));
		Tap("Button_level_up2");
		Assert.Equal(0, GameObject.Find("LEVELUP_WINDOW").GetComponent<goTo2>().state);
	}

	[Fact]
	public void AiAttackTakesAShieldFirstThenThePart()
	{
		Returning(("player_world_0_index_1", "Nature,N,in,ccN,0,1000,1,@2"), ("player_shields_2", 1));
		// A shield on slot 2 is spent first and the part in slot index 1 stays; the second attack
		// then empties that slot.
		ALL.GAMEENGINE_LINK.AI_ATTACK(1);
		Assert.Equal(0, PlayerPrefs.GetInt("player_shields_2"));
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("player_world_0_index_1"));
		Assert.Contains(PlayerPrefs.GetString("LAST_AI_THAT_ATTACKED_PLAYER"), ALL.AI_ENEMY_NAMES);
		ALL.GAMEENGINE_LINK.AI_ATTACK(1);
		Assert.Equal(string.Empty, PlayerPrefs.GetString("player_world_0_index_1"));
	}

	[Fact]
	public void SwipingTheSolarSystemShowsTheNextPlanet()
	{
		Returning();
		Button.open_solar_system();
		Player.Run(2);
		int shown = Button.CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD;
		// A 300-unit drag to the left at a fixed height moves the shown world forward by one.
		Player.PointerDown(new Vector3(800, 960));
		Player.PointerMove(new Vector3(500, 960));
		Player.PointerUp();
		Player.Run(0.2f);
		Assert.Equal(shown + 1, Button.CURRENT_VISUALIZED_SOLAR_SYSTEM_WORLD);
	}
}
