/*
 * Each test builds a small scene through Scene, which resets statics, prefs, time scale and the
 * random seed, then drives one component with Frames or Player.Run and checks the transform,
 * renderer or state it leaves. The tests share global state, so the collection attribute below
 * turns off parallel runs. Each test must go through Scene first so that nothing from an earlier
 * test is left over.
 */
using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The self-contained components, each on objects the test builds, run through the frame loop.
public class ComponentTests
{
	/// <summary>
	/// Fresh.Start resets every static, PlayerPrefs are wiped and Random is seeded with 1, so each
	/// test starts from the same conditions. The build delegate runs inside Player.Load, and its
	/// result is captured in made, which stays null if build never runs.
	/// </summary>
	static T Scene<T>(Func<T> build) where T : class
	{
		Fresh.Start();
		Player.Strict = true;
		// The notification test sets timeScale to 100, so it is put back to 1 here.
		Time.timeScale = 1f;
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(1);
		T made = null;
		Player.Load(() => made = build());
		return made;
	}

	/// <summary>
	/// Names matter because the components are given no references to some objects they change, as
	/// in the name-check test, so those objects must carry the exact names.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Steps a fixed count of frames, for components that count frames rather than seconds.
	/// </summary>
	static void Frames(int n) { for (int i = 0; i < n; i++) Player.Frame(); }

	[Fact]
	public void GoTo2MovesToTheStatePosition()
	{
		var g = Scene(() => Obj("o").AddComponent<goTo2>());
		g.list_of_pos = new[] { Vector3.zero, new Vector3(3, 1, 0) };
		// With two positions, state 1 selects index 1, (3,1,0), and after 5 seconds the local
		// position must lie within 0.02 of it.
		g.state = 1;
		Player.Run(5);
		Assert.True(Vector3.Distance(g.transform.localPosition, new Vector3(3, 1, 0)) < 0.02f);
	}

	[Fact]
	public void GoTo2ReturnTimerSendsItBackToStateZero()
	{
		// The timer is added to the object that carries goTo2, the component whose state it
		// changes.
		var t = Scene(() => { var o = Obj("o"); o.AddComponent<goTo2>().list_of_pos = new[] { Vector3.zero, Vector3.one }; return o.AddComponent<goTo2_return_timer>(); });
		t.odpocet = 10;
		t.GetComponent<goTo2>().state = 1;
		// After 9 frames of a count of 10 the state is still 1. Two more frames pass the count and
		// the state is back at 0, so the switch lands on frame 10 or 11.
		Frames(9);
		Assert.Equal(1, t.GetComponent<goTo2>().state);
		Frames(2);
		Assert.Equal(0, t.GetComponent<goTo2>().state);
	}

	[Fact]
	public void FadeInOutByStateFadesInThenOutAndDisables()
	{
		var f = Scene(() => { var o = Obj("o"); o.AddComponent<SpriteRenderer>(); return o.AddComponent<fade_in_out_by_state>(); });
		var sr = f.GetComponent<SpriteRenderer>();
		// The renderer is already disabled before any frame has run.
		Assert.False(sr.enabled);
		f.state = 1;
		Player.Run(1);
		// One second at state 1 reaches full alpha and enables the renderer again. One second at
		// state 0 reaches alpha 0 and disables it.
		Assert.Equal(1f, sr.color.a);
		Assert.True(sr.enabled);
		f.state = 0;
		Player.Run(1);
		Assert.Equal(0f, sr.color.a);
		Assert.False(sr.enabled);
	}

	[Fact]
	public void SelfDestroyTimerDestroysAfterItsCount()
	{
		var t = Scene(() => Obj("o").AddComponent<SelfDestroyTimer>());
		t.odpocet = 5;
		// With a count of 5 the object survives 4 frames and is gone after the 5th. Unity's bool
		// conversion of a GameObject is false once the object is destroyed.
		Frames(4);
		Assert.True(t.gameObject);
		Frames(1);
		Assert.False(t.gameObject);
	}

	[Fact]
	public void PlayerNameCheckAnswersAndTheEnterButtonFollows()
	{
		var c = Scene(() =>
		{
			Obj("player_name_condition").AddComponent<TextMesh>();
			var b = Obj("button_enter_the_game");
			b.AddComponent<BoxCollider>();
			b.AddComponent<scale_by_state>().list_of_scales = new[] { Vector3.zero, Vector3.one };
			return Obj("name").AddComponent<player_name_zadavanie_check>();
		});
		TextMesh condition = GameObject.Find("player_name_condition").GetComponent<TextMesh>();
		GameObject enter = GameObject.Find("button_enter_the_game");
		// A 2-letter name gets the minimum message, and after a frame the enter button's collider
		// is off and its scale state is 0.
		c.SubmitName("Jo");
		Player.Frame();
		Assert.Equal("Min 3 Characters", condition.text);
		Assert.False(enter.GetComponent<BoxCollider>().enabled);
		Assert.Equal(0, enter.GetComponent<scale_by_state>().state);
		// 12 letters exceed the maximum of 9, and the message changes without a frame being run.
		c.SubmitName("Maximilianus");
		Assert.Equal("Max 9 Characters", condition.text);
		// 5 letters are accepted: the label returns to its prompt, and the button takes taps again
		// and scales to state 1.
		c.SubmitName("Jozef");
		Player.Frame();
		Assert.Equal("Enter Your Name", condition.text);
		Assert.True(enter.GetComponent<BoxCollider>().enabled);
		Assert.Equal(1, enter.GetComponent<scale_by_state>().state);
	}

	[Fact]
	public void NotificationManagerSchedulesThreeNotificationsEvery5400Seconds()
	{
		Scene(() => Obj("n").AddComponent<NOTIFICATION_MANAGER>());
		// Clears earlier entries so the counts below start from zero.
		LocalNotification.Sent.Clear();
		Player.Frame();
		Assert.Equal(3, LocalNotification.Sent.Count);
		// At timeScale 100, Run(53) covers 5300 game seconds, still short of the 5400-second
		// period, so the count stays 3. Two more seconds make 5500 game seconds and bring a second
		// batch of three.
		Time.timeScale = 100f;
		Player.Run(5300f / 100f);
		Assert.Equal(3, LocalNotification.Sent.Count);
		Player.Run(200f / 100f);
		Assert.Equal(6, LocalNotification.Sent.Count);
	}

	[Fact]
	public void AlphaFadeinWaitFadeoutFadesAndRemovesItsParent()
	{
		// time_max is 100 frames. The component fades the child's renderer but destroys the parent
		// object.
		var a = Scene(() => { var o = Obj("child", Obj("parent").transform); o.AddComponent<SpriteRenderer>(); var c = o.AddComponent<alpha_fadein_wait_fadeout>(); c.time_max = 100; return c; });
		var sr = a.GetComponent<SpriteRenderer>();
		Assert.Equal(0f, sr.color.a);
		// 70 frames in, the alpha has reached 1. After 140 more frames, 210 in all, the fade out
		// is over and the parent is gone.
		Frames(70);
		Assert.Equal(1f, sr.color.a);
		// The parent is kept in a variable first, because it can't be reached through the child
		// once it is destroyed.
		GameObject parent = a.transform.parent.gameObject;
		Frames(140);
		Assert.False(parent);
	}

	[Fact]
	public void ParticleSystemAutoDestroyRemovesADeadSystem()
	{
		// Three particles are emitted so that the system is alive during the first frames.
		var p = Scene(() => { var o = Obj("ps"); o.AddComponent<ParticleSystem>().Emit(3); return o.AddComponent<ParticleSystemAutoDestroy>(); });
		var ps = p.GetComponent<ParticleSystem>();
		Frames(2);
		Assert.True(p.gameObject);
		// Turning emission off and clearing the particles leaves a dead system, and the component
		// destroys it within two frames.
		ps.enableEmission = false;
		ps.Clear();
		Frames(2);
		Assert.False(p.gameObject);
	}

	[Fact]
	public void PulzovanieGrowsAndComesBackToItsScale()
	{
		var p = Scene(() => Obj("p").AddComponent<Pulzovanie>());
		Player.Frame();
		p.start_pulz_todo();
		Frames(40);
		// 40 frames in, the scale is past 1.05. 80 frames later the pulse count is 0 and the scale
		// is back at exactly one.
		Assert.True(p.transform.localScale.x > 1.05f);
		Frames(80);
		Assert.Equal(0, p.pulz_todo);
		Assert.Equal(Vector3.one, p.transform.localScale);
	}

	[Fact]
	public void Pulzovanie2KeepsItsScaleOverMinutes()
	{
		var p = Scene(() => Obj("p").AddComponent<Pulzovanie2>());
		Player.Run(120);
		// Two minutes of pulsing must not drift: the x scale stays between 0.99 and 1.03.
		Assert.InRange(p.transform.localScale.x, 0.99f, 1.03f);
	}

	[Fact]
	public void Pulzovanie3ScalesToTheStateScale()
	{
		var p = Scene(() => { var c = Obj("p").AddComponent<Pulzovanie3>(); c.list_of_scales = new[] { 1f, 2f }; return c; });
		// State 1 picks scale 2 from the list.
		p.state = 1;
		Player.Run(5);
		Assert.InRange(p.transform.localScale.x, 1.99f, 2.01f);
	}

	[Fact]
	public void ColorByStateGoesToTheStateColor()
	{
		// The state-1 colour has alpha 0.5, unlike red, so the change covers alpha as well.
		var c = Scene(() => { var o = Obj("c"); o.AddComponent<SpriteRenderer>(); var s = o.AddComponent<color_by_state>(); s.color_to_go = new[] { Color.red, new Color(0, 0, 1, 0.5f) }; s.speed = 5; return s; });
		c.state = 1;
		Player.Run(2);
		Assert.Equal(new Color(0, 0, 1, 0.5f), c.GetComponent<SpriteRenderer>().color);
		Assert.False(c.color_change_pending);
	}

	[Fact]
	public void ColorByStateFadesBetweenColorsOfTheSameAlpha()
	{
		var c = Scene(() => { var o = Obj("c"); o.AddComponent<SpriteRenderer>(); var s = o.AddComponent<color_by_state>(); s.color_to_go = new[] { Color.red, Color.blue }; s.speed = 5; return s; });
		var sr = c.GetComponent<SpriteRenderer>();
		// Two seconds settle on red at state 0. One frame after switching to blue, the red channel
		// lies between 0.8 and 0.9, which shows a gradual fade rather than a jump. Two more
		// seconds end exactly on blue.
		Player.Run(2);
		Assert.Equal(Color.red, sr.color);
		c.state = 1;
		Player.Frame();
		Assert.InRange(sr.color.r, 0.8f, 0.9f);
		Player.Run(2);
		Assert.Equal(Color.blue, sr.color);
	}

	[Fact]
	public void CopySrColorOfParentFollowsTheParent()
	{
		var c = Scene(() => { var o = Obj("c", Obj("parent").transform); o.AddComponent<SpriteRenderer>(); o.transform.parent.gameObject.AddComponent<SpriteRenderer>(); return o.AddComponent<copy_sr_color_of_parent>(); });
		c.transform.parent.GetComponent<SpriteRenderer>().color = Color.green;
		// Two frames are enough for the child to take on the parent's new colour.
		Frames(2);
		Assert.Equal(Color.green, c.GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void CreditsMoveUpRunsAndStops()
	{
		var c = Scene(() =>
		{
			Obj("button_CANCEL_credits").AddComponent<BoxCollider>();
			var m = Obj("credits").AddComponent<credits_move_up>();
			m.start_pos = Vector3.zero; m.end_pos = new Vector3(0, 10, 0); m.speed = 0.1f;
			return m;
		});
		c._start();
		// At speed 0.1 a frame, 30 frames move the credits about 3 units up.
		Frames(30);
		Assert.InRange(c.transform.localPosition.y, 2.9f, 3.1f);
		// Within 3 frames the delayed stop sets the state back to 0, returns to start_pos and
		// disables the cancel button's collider.
		c._delayed_stop();
		Frames(3);
		Assert.Equal(0, c.state);
		Assert.Equal(Vector3.zero, c.transform.localPosition);
		Assert.False(GameObject.Find("button_CANCEL_credits").GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void ParticlesSizeByStateApproachesTheStateSize()
	{
		var p = Scene(() => { var o = Obj("p"); o.AddComponent<ParticleSystemRenderer>().maxParticleSize = 0f; var s = o.AddComponent<particles_size_by_state>(); s.list_of_pos = new[] { 0f, 0.8f }; s.speed = 1; s.delay = 10; return s; });
		var r = p.GetComponent<ParticleSystemRenderer>();
		p.state = 1;
		// During the 10 delay frames the size stays at 0. The next 5 seconds bring it to between
		// 0.75 and 0.8 on the way to 0.8.
		Frames(10);
		Assert.Equal(0f, r.maxParticleSize);
		Player.Run(5);
		Assert.InRange(r.maxParticleSize, 0.75f, 0.8f);
	}

	[Fact]
	public void PosRestraintClampsTheTarget()
	{
		var r = Scene(() =>
		{
			var o = Obj("o");
			var g = o.AddComponent<goTo2>(); g.list_of_pos = new[] { new Vector3(-9, 9, 0) };
			var p = o.AddComponent<pos_restraint>(); p.g = g; p.minx = -2; p.maxx = 2; p.miny = -1; p.maxy = 1;
			return p;
		});
		// (-9,9,0) lies outside x -2..2 and y -1..1. After one frame the goTo2 target is clamped
		// to (-2,1,0), and z is left as it was.
		Player.Frame();
		Assert.Equal(new Vector3(-2, 1, 0), r.g.list_of_pos[0]);
	}

	[Fact]
	public void ScaleByStateScalesAndHidesWhenTooSmall()
	{
		var s = Scene(() => { var o = Obj("s"); o.AddComponent<SpriteRenderer>(); var c = o.AddComponent<scale_by_state>(); c.list_of_scales = new[] { Vector3.zero, Vector3.one * 2 }; c.turn_off_SR_when_too_small = true; return c; });
		s.state = 1;
		Player.Run(5);
		Assert.True(Vector3.Distance(s.transform.localScale, Vector3.one * 2) <= 0.01f);
		// Scaling down to zero with turn_off_SR_when_too_small set ends with state -1 and the
		// renderer disabled.
		s.state = 0;
		Player.Run(5);
		Assert.Equal(-1, s.state);
		Assert.False(s.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void ScalePriletGrowsThenLeavesAndIsDestroyed()
	{
		var s = Scene(() => { var c = Obj("s").AddComponent<scale_prilet_zapulzovanie_a_odlet>(); c.start_scale = Vector3.zero; c.end_scale = Vector3.one; c.time = 100; return c; });
		GameObject go = s.gameObject;
		// With time 100, by frame 99 the scale is over 0.95 of the end scale. 102 more frames take
		// it through leaving, and the object is destroyed.
		Frames(99);
		Assert.True(s.transform.localScale.x > 0.95f);
		Frames(102);
		Assert.False(go);
	}

	[Fact]
	public void SpriteColorGoToApproachesItsColor()
	{
		var s = Scene(() => { var o = Obj("s"); o.AddComponent<SpriteRenderer>(); var c = o.AddComponent<SpriteColorGoTo>(); c.color_to_go = Color.black; return c; });
		// After 3 seconds the red channel, which starts at 1 on a default sprite colour, is below
		// 0.01 on the way to black.
		Player.Run(3);
		Assert.True(s.GetComponent<SpriteRenderer>().color.r < 0.01f);
	}
}
