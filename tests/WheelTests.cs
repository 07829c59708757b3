/*
 * Spins the wheel by tapping button_koleso_BFB as a returning player, with
 * LEVEL_0wheel_rolling_list seeded to force the result. RunWheelOut waits until the wheel stops
 * and closes the tutorials that come up on the way. The tests then check the spin used, the roll
 * counter, the stop angle, the sound, the button states and the payout. One test seeds no list and
 * checks the first three results in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The wheel of fortune: a spin used, the result picked, the wheel turned to it, the result paid.
public class WheelTests
{
	internal static void TapWheel()
	{
		GameTests.Tap(GameObject.Find("button_koleso_BFB"));
		Player.Run(0.1f);
	}

	// runs until the wheel stops, closing the tutorials its results bring
	internal static KOLESO_ROTATION_SCRIPT RunWheelOut()
	{
		KOLESO_ROTATION_SCRIPT wheel = Object.FindObjectOfType<KOLESO_ROTATION_SCRIPT>();
		// Forty half-second steps allow up to 20 seconds of turning before the assert fails.
		for (int n = 0; n < 40 && wheel.rotating_going; n++) { Player.Run(0.5f); SpaceTapTests.CloseTutorials(); }
		Assert.False(wheel.rotating_going);
		return wheel;
	}

	[Theory]
	[InlineData("money_common", 100, 0)]
	[InlineData("money_rare", 250, 0)]
	[InlineData("money_epic", 1500, 0)]
	[InlineData("resources", 0, 1)]
	public void WheelStopsOnItsResultAndPaysIt(string result, int coins, int diamonds)
	{
		SpaceTapTests.Returning(("player_SPINS", 5), ("LEVEL_0wheel_rolling_list", result), ("SCORE", 1000), ("SCORE_DIAMONDS", 2));
		TapWheel();
		// One tap spends one of the five spins and counts one roll.
		Assert.Equal(4, PlayerPrefs.GetInt("player_SPINS"));
		Assert.Equal(1, PlayerPrefs.GetInt("Wheel_Rolled_0"));
		Assert.Equal(1, GameObject.Find("button_koleso_BFB").GetComponent<goTo2>().state);
		KOLESO_ROTATION_SCRIPT wheel = RunWheelOut();
		// Mathf.DeltaAngle wraps around 360, so a stop just past 0° still counts as within 12° of
		// endRot.
		Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(wheel.koleso.transform.eulerAngles.z, wheel.endRot)), 0f, 12f);
		Assert.False(Button.koleso_je_pouzivane);
		Assert.Equal(1, GameObject.Find("button_UP").GetComponent<goTo2>().state);
		Assert.Contains(Camera.main.GetComponent<SOUND_MANAGER>()._zvuk_koleso_rolling, Camera.main.GetComponent<AudioSource>().playedClips);
		Player.Run(0.3f);
		Assert.Equal(0, GameObject.Find("button_koleso_BFB").GetComponent<goTo2>().state);
		for (int n = 0; n < 1200 && Object.FindObjectsOfType<TWEENER>().Length > 0; n++) Player.Frame();
		// For money_rare, for example, the score goes from 1000 to 1250; resources leaves the
		// score alone and adds one diamond, so 2 becomes 3.
		Assert.Equal(1000 + coins, GameEngine.SCORE);
		Assert.Equal(2 + diamonds, GameEngine.SCORE_DIAMONDS);
	}

	[Theory]
	[InlineData("attack")]
	[InlineData("steal")]
	public void AttackAndStealStartTheAttackSequence(string result)
	{
		SpaceTapTests.Returning(("player_SPINS", 5), ("LEVEL_0wheel_rolling_list", result));
		TapWheel();
		RunWheelOut();
		Assert.Equal(result, GameEngine.last_selected_vyhra);
		Player.Run(1);
		// One second after an attack or steal result, attack_phase is 1 and every button is
		// switched off.
		Assert.Equal(1, ALL.GAMEENGINE_LINK.attack_phase);
		Assert.False(Button.ENABLE_ALL_BUTTONS);
	}

	[Fact]
	public void EventStartsTheFirstEvent()
	{
		SpaceTapTests.Returning(("player_SPINS", 5), ("LEVEL_0wheel_rolling_list", "event"));
		TapWheel();
		RunWheelOut();
		Assert.Equal("event0", GameEngine.prebiehajuci_event);
	}

	[Fact]
	public void ANewPlayersFirstSpinsFollowTheLevelsRollingList()
	{
		SpaceTapTests.Returning(("player_SPINS", 5));
		// With no list seeded, the first three spins give these results in order, and each one is
		// known right after the tap, before the wheel stops.
		foreach (string result in new[] { "money_common", "money_rare", "defense" })
		{
			TapWheel();
			Assert.Equal(result, GameEngine.last_selected_vyhra);
			RunWheelOut();
		}
	}

	[Fact]
	public void WithNoSpinTheWheelStaysAndSpinsComeBackWithTime()
	{
		SpaceTapTests.Returning(("player_SPINS", 0));
		// With no spins the tap neither counts a roll nor starts the wheel; after F12 and two
		// seconds of play, the next tap counts one.
		TapWheel();
		Assert.Equal(0, PlayerPrefs.GetInt("Wheel_Rolled_0"));
		Assert.False(Button.koleso_je_pouzivane);
		GameTests.DebugKey(KeyCode.F12);
		Player.Run(2);
		TapWheel();
		Assert.Equal(1, PlayerPrefs.GetInt("Wheel_Rolled_0"));
	}
}
