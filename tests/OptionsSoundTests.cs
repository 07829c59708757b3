/*
 * Starts a returning space-game player through SpaceTapTests.Returning, sometimes with saved
 * options, and checks options, sounds, music, vibration and the back key through key presses, taps
 * and frames. Each option is a PlayerPrefs int where 1 turns the feature off.
 * Button.setup_sounds_by_PP and setup_vibration_by_PP apply a changed pref without a tap.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static GameTests;

// The space game's options, sounds, music, vibration and the back key.
public class OptionsSoundTests
{
	/// <summary>
	/// Each call toggles the options, opening or closing them.
	/// </summary>
	static void Options() => GameObject.Find("button_koleso_BFB").SendMessage("TOTAL_OPEN_OPTIONS");

	[Fact]
	public void OptionsOpenWithTheirMarksPauseAndCloseAgain()
	{
		// Music is saved as off, so its mark B2 shows. Vibration is on, so its mark stays hidden.
		SpaceTapTests.Returning(("OPTIONS_music", 1));
		Player.Press(KeyCode.A);
		Player.Frame();
		Assert.True(GameEngine.OPTIONS_OPENED);
		Assert.True(Shows("button_music_mute/B2"));
		Assert.False(Shows("button_music_vibration/B2"));
		// After 0.3 seconds the game is paused at timeScale 0. Closing the options sets it back to
		// 1.
		Player.Run(0.3f);
		Assert.Equal(0f, Time.timeScale);
		Options();
		Assert.False(GameEngine.OPTIONS_OPENED);
		Assert.Equal(1f, Time.timeScale);
		// closed again before the pause comes: the game goes on
		Options();
		Options();
		Player.Run(0.3f);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OptionSwitchesFlipTheirSettingApplyItAndRedrawTheirMark()
	{
		SpaceTapTests.Returning();
		Player.Press(KeyCode.A);
		Player.Run(0.5f);
		AudioSource music = Object.FindObjectOfType<Soundtrack>().GetComponent<AudioSource>();
		// Each tap flips the music pref between 1 and 0, disables or enables the music source, and
		// shows or hides the mark.
		Tap(GameObject.Find("button_music_mute"));
		Assert.Equal(1, PlayerPrefs.GetInt("OPTIONS_music"));
		Assert.False(music.enabled);
		Assert.True(Shows("button_music_mute/B2"));
		Tap(GameObject.Find("button_music_mute"));
		Assert.Equal(0, PlayerPrefs.GetInt("OPTIONS_music"));
		Assert.True(music.enabled);
		Assert.False(Shows("button_music_mute/B2"));
		Tap(GameObject.Find("button_music_vibration"));
		Assert.False(GameEngine.vibration);
	}

	[Fact]
	public void ASoundFlagPlaysItsClipOnceUnlessSoundsAreOff()
	{
		SpaceTapTests.Returning();
		SOUND_MANAGER sounds = Camera.main.GetComponent<SOUND_MANAGER>();
		AudioSource source = Camera.main.GetComponent<AudioSource>();
		int played = source.playedClips.Count;
		// A raised flag plays its clip on the next frame and is cleared, and exactly one clip is
		// added.
		sounds.zvuk_collect = true;
		Player.Frame();
		Assert.False(sounds.zvuk_collect);
		Assert.Equal(played + 1, source.playedClips.Count);
		Assert.Same(sounds._zvuk_collect, source.playedClips.Last());
		// With soundless set, the klik flag plays nothing.
		sounds.zvuk_klik = sounds.soundless = true;
		Player.Frame();
		Assert.Equal(played + 1, source.playedClips.Count);
		// With sounds turned off in prefs, the collect flag no longer plays either.
		PlayerPrefs.SetInt("OPTIONS_sounds", 1);
		Button.setup_sounds_by_PP();
		sounds.zvuk_collect = true;
		Player.Frame();
		Assert.Equal(played + 1, source.playedClips.Count);
	}

	[Fact]
	public void MusicPlaysItsTracksFadesInAndSpeedsUpDuringAnEvent()
	{
		SpaceTapTests.Returning();
		Soundtrack music = Object.FindObjectOfType<Soundtrack>();
		AudioSource source = music.GetComponent<AudioSource>();
		// The first track plays on start. After 2 seconds the volume has faded in to max_volume
		// and the second track is playing.
		Assert.Same(music.audio_list[0], source.playedClips[0]);
		Player.Run(2);
		Assert.Equal(music.max_volume, source.volume);
		Assert.Same(music.audio_list[1], source.clip);
		Assert.True(source.isPlaying);
		// During an event the pitch rises to 1.2. One second after the event it is back to 1.
		music.event_speed_up = true;
		Player.Run(1);
		Assert.Equal(1.2f, source.pitch, 3);
		music.event_speed_up = false;
		Player.Run(1);
		Assert.Equal(1f, source.pitch, 3);
		PlayerPrefs.SetInt("OPTIONS_music", 1);
		Button.setup_sounds_by_PP();
		Player.Frame();
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void VibrationTicksVibrateWhileItIsOn()
	{
		SpaceTapTests.Returning();
		int count = Vibration.Vibrations.Count;
		// A plain tick gives 25 and a strong tick gives 100, and a tap on the wheel button adds
		// another 25. With vibration off in prefs, the next tick adds nothing, so the total is
		// count+3.
		GameEngine.tick_vibration = GameEngine.tick_strong_vibration = true;
		Player.Frame();
		Assert.Equal(new long[] { 25, 100 }, Vibration.Vibrations.Skip(count));
		Tap(GameObject.Find("button_koleso_BFB"));
		Assert.Equal(25, Vibration.Vibrations.Last());
		PlayerPrefs.SetInt("OPTIONS_vibration", 1);
		Button.setup_vibration_by_PP();
		GameEngine.tick_vibration = true;
		Player.Frame();
		Assert.Equal(count + 3, Vibration.Vibrations.Count);
	}

	[Fact]
	public void BackKeyClosesTheShopThenAsksToExitForAWhile()
	{
		SpaceTapTests.Returning();
		GameObject.Find("button_shop").SendMessage("delayed_open_shop_right");
		Player.Run(0.5f);
		// Escape closes the shop first and doesn't ask to exit.
		Player.Press(KeyCode.Escape);
		Player.Run(0.1f);
		Assert.Equal(0, Camera.main.GetComponent<goTo2>().state);
		Assert.Equal(0, GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state);
		// Q then raises the exit window, which goes down on its own within 3 seconds.
		Player.Press(KeyCode.Q);
		Player.Run(0.1f);
		Assert.Equal(1, GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state);
		Player.Run(3);
		Assert.Equal(0, GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state);
	}

	[Fact]
	public void TheExitQuestionClosesOnNoAndQuitsOnYes()
	{
		SpaceTapTests.Returning();
		Player.Press(KeyCode.Escape);
		Player.Run(0.1f);
		// No closes the window and disables its own collider. Yes asks the player to quit.
		Tap(GameObject.Find("button_exit_confirm_no"));
		Assert.Equal(0, GameObject.Find("exit_dolne_okno").GetComponent<goTo2>().state);
		Assert.False(GameObject.Find("button_exit_confirm_no").GetComponent<BoxCollider>().enabled);
		Player.Press(KeyCode.Escape);
		Player.Run(0.1f);
		Tap(GameObject.Find("button_exit_confirm_yes"));
		Assert.True(Player.QuitRequested);
	}
}
