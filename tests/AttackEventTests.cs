/*
 * Drives the game as a player would, through the stub host: each test starts from
 * SpaceTapTests.Returning, some with extra saved values, then presses keys or sets GameEngine's
 * event fields directly, runs frames, taps objects found by name or type, and checks PlayerPrefs
 * and the game's static counters. Key and PopAll pace the input so each step lands before the next
 * check, and helpers from the other test classes close tutorials between steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// Attack and steal on an AI planet, the AI's attack remembered, and the three events.
public class AttackEventTests
{
	/// <summary>
	/// Press schedules the key down on the next free frame and up on the frame after, so running
	/// two frames plays both before the caller goes on.
	/// </summary>
	static void Key(KeyCode key) { Player.Press(key); Player.Run(2f / 60f); }

	// the attack (R) or steal (T) key: planets offered, the first chosen, then the first lit part
	static int AttackAndChoose(KeyCode key)
	{
		Key(key);
		WorldPartTests.RunClosingTutorials(3);
		Assert.Equal(2, ALL.GAMEENGINE_LINK.attack_phase);
		GameObject.Find("Main Camera").SendMessage("PLAYER_HAS_CLOSED_ATTACKING_CHOOSE_GUI_and_show_WORLD");
		WorldPartTests.RunClosingTutorials(2);
		// Takes the lowest-numbered choose button whose collider is enabled; First throws if none
		// of buttons 1 to 6 is enabled.
		int place = Enumerable.Range(1, 6).First(k => GameObject.Find("button_world_choose_" + k).GetComponent<SphereCollider>().enabled);
		Tap(GameObject.Find("button_world_choose_" + place));
		return place;
	}

	static void RunToTheEnd()
	{
		WorldPartTests.RunClosingTutorials(8);
		Assert.True(Button.ENABLE_ALL_BUTTONS);
		Assert.Equal("", GameEngine.last_selected_vyhra);
	}

	[Fact]
	public void AttackOffersTheAIThatAttackedAndDestroysTheChosenPart()
	{
		SpaceTapTests.Returning(("player_world_0_index_1", "Nature,N,in,ccN,0,1000,1,@2"), ("TUTORIAL_trava_terraform", 10));
		Key(KeyCode.E);
		string attacker = PlayerPrefs.GetString("LAST_AI_THAT_ATTACKED_PLAYER");
		Assert.Contains(attacker, ALL.AI_ENEMY_NAMES);
		Key(KeyCode.R);
		WorldPartTests.RunClosingTutorials(3);
		Assert.Contains(Text("Attack_OPTION_1/txt"), ALL.AI_ENEMY_NAMES);
		Assert.Equal(attacker, Text("Attack_OPTION_2/txt"));
		// Option 3's level text is split on spaces and its second word is parsed, so a text like
		// "x 7" gives 7, which must lie from 6 to 10.
		Assert.InRange(int.Parse(Text("Attack_OPTION_3/txt_level").Split(' ')[1]), 6, 10);
		// Offering the attacker as an option clears the saved name.
		Assert.Equal("", PlayerPrefs.GetString("LAST_AI_THAT_ATTACKED_PLAYER"));
		GameObject.Find("Main Camera").SendMessage("PLAYER_HAS_CLOSED_ATTACKING_CHOOSE_GUI_and_show_WORLD");
		WorldPartTests.RunClosingTutorials(2);
		int place = Enumerable.Range(1, 6).First(k => GameObject.Find("button_world_choose_" + k).GetComponent<SphereCollider>().enabled);
		Player.Tap(GameObject.Find("button_world_choose_" + place));
		Player.Run(0.2f);
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "reward_FX_red(Clone)");
		RunToTheEnd();
	}

	[Fact]
	public void StealCopiesTheChosenAIPartIntoThePlayersWorld()
	{
		SpaceTapTests.Returning();
		int place = AttackAndChoose(KeyCode.T);
		// Choose button k stands for save index k + 5: with place 2 the test reads index 7 of the
		// planet last randomized and index 7 of world 0, which must match.
		string stolen = PlayerPrefs.GetString("player_world_" + SAVE_MANAGER.last_randomized_planet_index + "_index_" + (place + 5));
		Assert.NotEqual("", stolen);
		Assert.Equal(stolen, PlayerPrefs.GetString("player_world_0_index_" + (place + 5)));
		RunToTheEnd();
	}

	static void PopAll(System.Func<BallClickButton, bool> which)
	{
		// Bounded to 600 rounds; each round takes the matching ball nearest the world origin in x
		// and y, and waits 0.2 s while it is over 2.5 units from the main camera, because
		// Player.ScreenPoint throws for an object no enabled camera shows.
		for (int n = 0; n < 600; n++)
		{
			BallClickButton ball = Object.FindObjectsOfType<BallClickButton>().Where(which)
				.OrderBy(b => ((Vector2)b.transform.position).magnitude).FirstOrDefault();
			if (ball == null) return;
			SpaceTapTests.CloseTutorials();
			if (((Vector2)(ball.transform.position - Camera.main.transform.position)).magnitude > 2.5f) { Player.Run(0.2f); continue; }
			Player.Tap(ball.gameObject);
			Player.Run(0.1f);
		}
	}

	[Fact]
	public void CloudsThenARainbowEndTheFirstEventWithAGift()
	{
		SpaceTapTests.Returning(("player_SPINS", 5), ("player_SPINS_MAX", 10), ("LEVEL_0wheel_rolling_list", "event"));
		WheelTests.TapWheel();
		WheelTests.RunWheelOut();
		Player.Run(1);
		Assert.Equal("event0", GameEngine.prebiehajuci_event);
		Assert.Equal(24, BallClickButton.oblak_count);
		PopAll(b => b.oblak || b.oblak_big);
		WorldPartTests.RunClosingTutorials(1);
		Assert.Equal(1, BallClickButton.rainbow_count);
		PopAll(b => b.rainbow);
		Player.Run(0.2f);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_events_completed"));
		Assert.Equal("+2 Bonus Max Spins Gift", Text("notification_player_enter/text"));
		Assert.Equal("", GameEngine.prebiehajuci_event);
		WorldPartTests.RunClosingTutorials(8);
		Assert.Empty(GameObject.FindGameObjectsWithTag("event0"));
		// The 10 set at the start plus the +2 gift.
		Assert.Equal(12, PlayerPrefs.GetInt("player_SPINS_MAX"));
		Assert.Equal(1, GameObject.Find("SHOPY_SPODNE").GetComponent<goTo2>().state);
	}

	[Fact]
	public void HoneyPotsBringBeesWhileOneStands()
	{
		SpaceTapTests.Returning();
		Key(KeyCode.F);
		Player.Frame();
		Assert.Equal(3, BallClickButton.honey_count);
		Player.Run(3);
		Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name.StartsWith("microevent_bee"));
		// no event runs, so the last pot popped ends none
		PopAll(b => b.honey);
		Player.Run(3);
		Assert.False(GameEngine.end_event);
	}

	[Fact]
	public void AHoneyPotTappedAsTheEventEndsCountsDownOnce()
	{
		SpaceTapTests.Returning();
		Key(KeyCode.F);
		BallClickButton pot = null;
		for (int n = 0; n < 100 && pot == null; n++)
		{
			Player.Run(0.2f);
			pot = Object.FindObjectsOfType<BallClickButton>().FirstOrDefault(b => b.honey && ((Vector2)(b.transform.position - Camera.main.transform.position)).magnitude < 2.5f);
		}
		// Tap only schedules the pointer for the next free frame, so the event is already given up
		// when the pot is hit in the following Frame.
		GameEngine.prebiehajuci_event = "event1";
		ALL.GAMEENGINE_LINK.event_give_up();
		Player.Tap(pot.gameObject);
		Player.Frame();
		Assert.Equal(0, BallClickButton.honey_count);
	}

	[Fact]
	public void NatureEventEndsWhenNoBallIsLeft()
	{
		SpaceTapTests.Returning();
		GameEngine.prebiehajuci_event = "event2";
		// Starts event2 directly instead of through the wheel.
		ALL.GAMEENGINE_LINK.delayed_event_start();
		Player.Frame();
		Assert.Equal(12, BallClickButton.nature_count);
		PopAll(b => b.nature || b.nature_ruza);
		WorldPartTests.RunClosingTutorials(1);
		Assert.Equal(1, PlayerPrefs.GetInt("PLAYER_events_completed"));
		Assert.Equal("", GameEngine.prebiehajuci_event);
	}
}
