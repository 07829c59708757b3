// The host's part: what the Unity scenes would hold (root objects with the managers, inspector values,
// prefabs, blank art). Everything else comes from the stand-in's lenient lookups.
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Every camera state keeps this z. The tutorial prefabs sit at CamZ + 136.9 = -13.1.
	/// </summary>
	const float CamZ = -150f;

	static GameObject Obj(string name, Transform parent, Vector3 pos, params Type[] comps)
	{
		var go = new GameObject(name, comps);
		// worldPositionStays is false, so the position set below is relative to the parent.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = pos;
		return go;
	}

	// a template outside the scene; a child of another template when parent is given
	static GameObject Pre(string name, GameObject parent, Vector3 pos, params Type[] comps)
	{
		GameObject go = Player.Prefab(name, comps);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		go.transform.localPosition = pos;
		return go;
	}

	static T Add<T>(GameObject go, Action<T> set = null) where T : Component
	{
		T c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	// a scene button acting on press, tappable through its BoxCollider (or SphereCollider)
	static Button Btn(GameObject go, string action, float scale = 0.8f, bool sphere = false)
	{
		go.transform.localScale = Vector3.one * scale;
		Button b = Add<Button>(go, x => { x.akciaPoKliknuti = action; x.onOffClick = true; });
		if (sphere) go.AddComponent<SphereCollider>(); else go.AddComponent<BoxCollider>();
		return b;
	}

	// a goTo2 with its states' positions, standing at the first one
	static goTo2 Go(GameObject go, params Vector3[] pos)
	{
		go.transform.localPosition = pos[0];
		return Add<goTo2>(go, g => g.list_of_pos = pos);
	}

	static scale_by_state Scale(GameObject go, params Vector3[] scales)
	{
		go.transform.localScale = scales[0];
		return Add<scale_by_state>(go, s => s.list_of_scales = scales);
	}

	static Vector3 V(float x, float y, float z = 0f) => new Vector3(x, y, z);

	// an event ball prefab: BallClickButton pulled to the middle, tappable
	static GameObject Ball(string name, string tag, Action<BallClickButton> set, bool nature = false)
	{
		GameObject b = Pre(name, null, Vector3.zero, typeof(SpriteRenderer), typeof(BallClickButton), typeof(SphereCollider), typeof(Rigidbody), typeof(middleBallMagnet));
		b.tag = tag;
		set(b.GetComponent<BallClickButton>());
		b.GetComponent<Rigidbody>().drag = 1.5f;
		b.GetComponent<middleBallMagnet>().nature = nature;
		return b;
	}

	// an asteroid that waits for its tap: its fall component and magnet off until then
	static void Asteroid(MonoBehaviour fall, float scale)
	{
		Btn(fall.gameObject, "asteroid klik", scale, true);
		// One assignment turns off both the fall component and the magnet.
		fall.enabled = fall.GetComponent<middleBallMagnet>().enabled = false;
	}

	public static void Space()
	{
		// ALL first: the Awakes after it read its links
		Obj("ALL", null, Vector3.zero, typeof(ALL));

		// the planet; the placements ring it (1-6 inner, 7-12 outer, 13 middle), in WORLD's space
		GameObject worldMain = Obj("WORLD_MAIN", null, Vector3.zero, typeof(WORLD_auto_sizer));
		worldMain.transform.localScale = Vector3.one * 3.5f;
		// All three states hold the same position, so the planet stays put whichever state it
		// gets.
		Go(worldMain, V(0, 0.5f), V(0, 0.5f), V(0, 0.5f));
		GameObject world = Obj("WORLD", worldMain.transform, Vector3.zero, typeof(WORLD_MANAGER), typeof(ShieldManager), typeof(Zemetras), typeof(VsetkoStmavovac));
		WORLD_MANAGER wm = world.GetComponent<WORLD_MANAGER>();
		// One entry per index, 64 in all: scale 1 and z shift 0.
		wm.grafika_mid_shop_only_scale = Enumerable.Repeat(1f, 64).ToArray();
		wm.grafika_mid_shop_posuv_Z = new float[64];
		Player.Blank(wm);
		Player.Blank(world.GetComponent<ShieldManager>());
		for (int i = 1; i <= 13; i++)
		{
			// The angle steps 60° clockwise from the top: i = 1 and 7 sit at 90°, i = 2 and 8 at
			// 30°, i = 4 and 10 at -90°. The radius is 0.5 for the inner ring, 0.7 for the outer
			// and 0 for 13. Under WORLD_MAIN's 3.5 scale, 0.5 becomes 1.75 world units.
			float r = i <= 6 ? 0.5f : i <= 12 ? 0.7f : 0f, a = (90f - 60f * ((i - 1) % 6)) * Mathf.PI / 180f;
			Obj("bg_" + i + "_placement", world.transform, V(r * Mathf.Cos(a), r * Mathf.Sin(a)));
		}

		// a new player's asteroids above the planet and grass asteroids below it
		if (PlayerPrefs.GetInt("Faza hry") < 2)
		{
			// An unset phase reads 0, so a fresh prefs file gets these asteroids.
			GameObject asteroids = Obj("asteroids", null, V(0, 0, -60));
			asteroids.transform.localScale = Vector3.one * 0.5f;
			Vector3[] trava = { V(-3.6f, -5.8f), V(-1.2f, -6.2f), V(4.2f, -5.8f) };
			// x = -4.2 + 1.2 i gives -3.0 to 3.0 at y 7.1. At the parent's 0.5 scale that is -1.5
			// to 1.5, and y 3.55, in the world.
			for (int i = 1; i <= 6; i++)
				Asteroid(Add<AsteroidFallCollision>(Obj("Asteroid_" + i, asteroids.transform, V(-4.2f + i * 1.2f, 7.1f), typeof(Rigidbody), typeof(middleBallMagnet))), 0.8f);
			for (int i = 1; i <= 3; i++)
				Asteroid(Add<TravaFallCollision>(Obj("Trava_" + i, asteroids.transform, trava[i - 1], typeof(Rigidbody), typeof(middleBallMagnet))), 0.8f);
		}

		// the wheel of fortune
		GameObject koleso = Obj("KOLESO", null, V(0, -1, -20), typeof(KOLESO_ROTATION_SCRIPT));
		Obj("koleso", koleso.transform, Vector3.zero, typeof(SpriteRenderer));

		// texts the score is shown in
		TextMesh score = Obj("SCORE_text", null, V(-1, 4.6f, -50), typeof(TextMesh)).GetComponent<TextMesh>();
		TextMesh diamonds = Obj("SCORE_DIAMONDS_text", null, V(1, 4.6f, -50), typeof(TextMesh)).GetComponent<TextMesh>();
		// the counters rewards fly to
		Obj("minca_symbol", null, V(-1.6f, 4.6f, -80));
		Obj("dia_symbol", null, V(0.4f, 4.6f, -80));
		Obj("spins_current", null, V(1.6f, -4.4f, -80));
		Obj("spins_maximum", null, V(2f, -4.4f, -80));
		Obj("CRAFTED_ELEMENTS", null, V(0, 3.8f, -90));
		Obj("STORED_UPGRADES", null, V(0, 3.2f, -90));

		// the main camera with the managers
		GameObject cam = Obj("Main Camera", null, Vector3.zero, typeof(Camera), typeof(AudioSource), typeof(GameEngine), typeof(BM_MANAGER),
			typeof(WPI_MANAGER), typeof(SOUND_MANAGER), typeof(TUTORIAL_MANAGER), typeof(QUEST_MANAGER), typeof(SAVE_MANAGER),
			typeof(SALE_Manager), typeof(MANAZER_KLUDU), typeof(SystemZaznamenaniKliknutia), typeof(SystemZaznamenaniaKliknutia2));
		cam.tag = "MainCamera";
		// Six states. Index 4 looks up to y 12, and index 5 looks across to x 20, where
		// ALL_SPACESHIP_WINDOW_MAIN stands. STEP_BACK and the options key in GameEngine.Update
		// test these indexes.
		Go(cam, V(0, 0, CamZ), V(0, 0, CamZ), V(0, 0, CamZ), V(0, 0, CamZ), V(0, 12, CamZ), V(20, 0, CamZ));
		foreach (Component c in new Component[] { cam.GetComponent<WPI_MANAGER>(), cam.GetComponent<SOUND_MANAGER>(), cam.GetComponent<MANAZER_KLUDU>() }) Player.Blank(c);

		// the shop, seen by its own camera behind the main one
		GameObject shopCam = Obj("shop_camera", null, V(0, -3, -200), typeof(Camera));
		GameObject shopAll = Obj("shop_all", null, Vector3.zero);
		Obj("shop_items", shopAll.transform, Vector3.zero, typeof(Posuvnik));

		GameEngine ge = cam.GetComponent<GameEngine>();
		ge.KOLESO_obj = koleso;
		ge.link_SCORE = score;
		ge.link_SCORE_DIAMONDS = diamonds;
		ge.WINDOW_BG = "window_bg";
		ge.pooling_objekty_misii = new List<GameObject>();
		ge.pooling_objekty_bazzaru = new List<GameObject>();
		ge.coin_fx_prefab = Pre("coin_fx_prefab", null, Vector3.zero, typeof(SpriteRenderer), typeof(TWEENER));
		ge.dia_fx_prefab = Pre("dia_fx_prefab", null, Vector3.zero, typeof(SpriteRenderer), typeof(TWEENER));
		ge.clickFX = Pre("clickFX", null, Vector3.zero, typeof(TextMesh), typeof(UpAndFade));
		ge.shop_item = Pre("shop_item", null, Vector3.zero, typeof(BoxCollider), typeof(AdventureItemScript), typeof(itemScript));
		ge.shop_item.GetComponent<BoxCollider>().size = V(5, 2, 1);
		Player.Blank(ge.shop_item.GetComponent<AdventureItemScript>());
		// a running mission's speed-up, seen by the shop camera
		GameObject missionSpeedUp = Pre("button_speed_up", ge.shop_item, V(1.8f, -0.5f, -0.3f));
		Btn(missionSpeedUp, "mission speed up").cam = shopCam.GetComponent<Camera>();
		// State 0 scales it to zero, hiding it; state 1 shows it at 0.8.
		Scale(missionSpeedUp, Vector3.zero, Vector3.one * 0.8f);
		ge.bazzar_item = Pre("bazzar_item", null, Vector3.zero, typeof(BazzarItem_TimeCheck));
		GameObject buy = Pre("button_buy", ge.bazzar_item, V(0.5f, -0.8f, -0.3f));
		Btn(buy, "buy_bazzar_item").cam = shopCam.GetComponent<Camera>();
		// its coin and buy button art
		foreach (var (name, parent) in new[] { ("coin", ge.bazzar_item), ("B1", buy), ("B2", buy) })
			Pre(name, parent, Vector3.zero, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = new Sprite(name);
		ge.FX_mission_rewarding_prefab = Pre("FX_mission_rewarding_prefab", null, Vector3.zero);
		Pre("text_pravdepodobnost", ge.FX_mission_rewarding_prefab, Vector3.zero, typeof(TextMesh), typeof(text_count_to));
		ge.dia_asteroids_prefab = Pre("dia_asteroids_prefab", null, Vector3.zero);
		// Both states are scale 3, so the diamond asteroid inside keeps one size.
		Scale(ge.dia_asteroids_prefab, Vector3.one * 3f, Vector3.one * 3f);
		// the money and diamond asteroids, on screen once placed under WORLD_MAIN, fall to the planet when tapped
		ge.gold_asteroids_prefab = Pre("gold_asteroids_prefab", null, Vector3.zero);
		// Gold_1 and Gold_2 mirror each other at x ±0.12. Dia_1 sits in front at z -8.3 inside the
		// 3-times prefab. Each fall component stays off until its tap.
		foreach (var (name, parent, gold) in new[] { ("Gold_1", ge.gold_asteroids_prefab, true), ("Gold_2", ge.gold_asteroids_prefab, true), ("Dia_1", ge.dia_asteroids_prefab, false) })
			Asteroid(Add<gold_and_dia_fall>(Pre(name, parent, name == "Gold_1" ? V(0.12f, 0.38f, 12f) : gold ? V(-0.12f, 0.38f, 12f) : V(-0.12f, 0.42f, -8.3f), typeof(Rigidbody), typeof(middleBallMagnet)), g => { g.gold = gold; g.dia = !gold; }), 0.08f);
		// The tag sorts the balls: event0 for clouds and rainbow, event1 for honey and bees,
		// event2 for nature. Only the nature balls set the magnet's nature flag.
		ge.miniball_oblak = Ball("miniball_oblak", "event0", b => b.oblak = true);
		ge.miniball_oblak2 = Ball("miniball_oblak2", "event0", b => b.oblak_big = true);
		ge.microEvent_rainbow = Ball("microEvent_rainbow", "event0", b => b.rainbow = true);
		ge.nature_liana = Ball("nature_liana", "event2", b => b.nature = true, true);
		ge.nature_gula = Ball("nature_gula", "event2", b => b.nature = true, true);
		ge.nature_gula_ruzi = Ball("nature_gula_ruzi", "event2", b => b.nature_ruza = true, true);
		ge.microevent_honey_X = Ball("microevent_honey_X", "event1", b => b.honey = true);
		ge.microevent_honey_Y = Ball("microevent_honey_Y", "event1", b => b.honey = true);
		ge.microevent_honey_Z = Ball("microevent_honey_Z", "event1", b => b.honey = true);
		ge.microevent_bee = Ball("microevent_bee", "event1", b => b.timeToLive = 600);
		ge.microevent_bee_queen = Ball("microevent_bee_queen", "event1", b => b.timeToLive = 600);
		Player.Blank(ge);

		// a tutorial prefab per tutorial index, each closed by its button (the tutorial shows at the camera's (0.81, -1.75))
		TUTORIAL_MANAGER tm = cam.GetComponent<TUTORIAL_MANAGER>();
		// the hints ("klik" tutorials) leave through their help_go_to
		int[] hints = { 1, 2, 3, 5, 11 };
		// Index i of the array is tutorial i, so it needs at least as many entries as there are
		// tutorial indexes.
		tm.tutorial_prefabs = Enumerable.Range(0, 64).Select(i =>
		{
			GameObject t = Pre("TUTORIAL_" + i, null, V(0.81f, -1.75f, CamZ + 136.9f));
			t.tag = "tutorial_item";
			if (hints.Contains(i))
			{
				t.AddComponent<SpriteRenderer>();
				t.AddComponent<SpriteColorGoTo>();
				// At most one link flag is true: 2 for asteroid, 3 for grass, 5 for money, 11 for
				// diamond. Hint 1 links none.
				Add<help_go_to>(t, h => { h.state = 1; h.pos_target2 = string.Empty; h.link_to_nearest_asteroid = i == 2; h.link_to_nearest_trava_asteroid = i == 3; h.link_to_nearest_money_asteroid = i == 5; h.link_to_nearest_diamond_asteroid = i == 11; });
			}
			Btn(Pre("button_tutorial_close", t, V(0.29f, -1.65f, -1f)), "tutorial item close");
			return t;
		}).ToArray();
		Player.Blank(cam.GetComponent<QUEST_MANAGER>());

		// SLOTS only lends Button its analytics: a placeholder, never started
		GameObject gav4 = Obj("GAv4", null, Vector3.zero, typeof(GoogleAnalyticsV4));
		cam.GetComponent<SLOTS>()._GOOGLE_ANALYTICS = gav4.GetComponent<GoogleAnalyticsV4>();

		// the other root managers
		Player.Blank(Obj("Soundtrack", null, Vector3.zero, typeof(AudioSource), typeof(Soundtrack)).GetComponent<Soundtrack>());
		Player.Blank(Obj("WARP_MANAGER", null, Vector3.zero, typeof(WARP_MANAGER)).GetComponent<WARP_MANAGER>());
		GameObject spaceship = Obj("ALL_SPACESHIP_WINDOW_MAIN", null, Vector3.zero, typeof(SPACESHIP_BUILD_MANAGER));
		Go(spaceship, V(20, 0));
		Player.Blank(spaceship.GetComponent<SPACESHIP_BUILD_MANAGER>());
		Obj("BIG_BANG_INTRO", null, V(0, 0, -100), typeof(BIG_BANG_INTRO));
		Obj("WELCOME", null, V(0, 0, -100), typeof(SelfDestroyTimer)).GetComponent<SelfDestroyTimer>().enabled = false;
		Obj("player_name_input", null, Vector3.zero, typeof(player_name_zadavanie_check));
		// the welcome's panel; its enter button stands at (0.28, -15.5) in it, hidden until the name is fine
		GameObject toBeMoved = Obj("to_be_moved", null, V(0, 0, -100));
		// State 0 is quarter scale; state 1 shrinks the panel to nothing.
		Scale(toBeMoved, Vector3.one * 0.25f, Vector3.zero);
		GameObject enter = Obj("button_enter_the_game", toBeMoved.transform, Vector3.zero, typeof(Pulzovanie3));
		Btn(enter, "enter the game");
		Scale(enter, Vector3.zero, Vector3.one);
		enter.GetComponent<Pulzovanie3>().enabled = false;
		GameObject note = Obj("notification_player_enter", null, Vector3.zero, typeof(goTo2_return_timer));
		note.GetComponent<goTo2_return_timer>().enabled = false;
		Go(note, V(0, 7, -100), V(0, 4, -100));

		// the nebula map (away until the warp) with its ways and the travel window
		GameObject nebula = Obj("MAP_NEBULA_MAIN", null, Vector3.zero, typeof(Nebula_MANAGER));
		// Its goTo2 starts disabled, so the map stays at its first position until the goTo2 is
		// enabled.
		Go(nebula, V(0.03f, 0.65f, -117f), V(0.03f, 0.65f, -117f)).enabled = false;
		GameObject map = Obj("NEBULA_MAP", nebula.transform, Vector3.zero);
		string[] ways = { "nebula_circle_0_Deep Space", "nebula_circle_11_Asteroid Field", "nebula_circle_21_Ice Field", "nebula_circle_31_Toxic Giant" };
		Vector3[] wayPos = { V(0, 0), V(-1.5f, 2.5f), V(0, 3.3f), V(1.5f, 2.5f) };
		for (int i = 0; i < ways.Length; i++) Obj(ways[i], map.transform, wayPos[i], typeof(SpriteRenderer));
		// 1000 on every axis puts the window far from the view until it is moved.
		GameObject nebulaInfo = Obj("nebula_info", null, Vector3.one * 1000f);
		Btn(Obj("travel_button", nebulaInfo.transform, Vector3.zero), "nebula travel");

		// windows whose position the code reads
		Go(Obj("currency_conversion_vnutorne_okno_spodne", null, Vector3.zero), V(0, -8, -30), V(0, -3, -30));
		Go(Obj("SHOP1_TOP_GUI", null, Vector3.zero), V(0, -10, -30), V(0, 4, -30));
		GameObject info = Go(Obj("player_worldparts_info", null, Vector3.zero), V(0, -10, -30), V(0, 5.5f, -30)).gameObject;
		GameObject move = Btn(Obj("button_move", info.transform, V(0, -2.4f, -1)), "worldpart move").gameObject;
		Obj("B3", move.transform, Vector3.zero, typeof(SpriteRenderer));
		Obj("B4", move.transform, Vector3.zero, typeof(SpriteRenderer));
		// a part's sign (money, building, craft), shown by its scale and hidden when it shrinks away
		for (int i = 1; i <= 13; i++)
			Add<scale_by_state>(Obj("bg_" + i + "_money_collect", Obj("bg_" + i + "_money_collect_main", null, Vector3.zero).transform, Vector3.zero, typeof(SpriteRenderer)),
				s => { s.list_of_scales = new[] { Vector3.zero, Vector3.one, Vector3.one }; s.turn_off_SR_when_too_small = true; }).GetComponent<SpriteRenderer>().enabled = false;
		GameObject attack = Obj("Attack_player_choose", null, Vector3.zero);
		Go(attack, V(0, 1, -30), V(0, 10, -30), V(0, -10, -30));
		Scale(attack, Vector3.zero, Vector3.one);
		GameObject speedUp = Obj("tlacitko_elements_speed_up", null, Vector3.zero, typeof(SpriteRenderer));
		Btn(speedUp, "craft speed up");
		Go(speedUp, V(1.5f, -1, -30));
		Scale(speedUp, Vector3.zero, Vector3.one);
		// the shops' buttons and the currency window carry a Button for their scene events
		Add<Button>(Go(Obj("button_shop", null, Vector3.zero), V(1.1f, -4.4f, -50)).gameObject);
		Add<Button>(Obj("button_shop_lavy", null, V(-1.1f, -4.4f, -50)));
		Add<Button>(Obj("CURRENCY_CONVERSION_WINDOW", null, V(0, 0, -30), typeof(BoxCollider))).GetComponent<BoxCollider>().enabled = false;
		GameObject options = Obj("OPTIONS_OPENED_BG", null, V(0, 0, -140), typeof(BoxCollider));
		options.transform.localScale = V(6, 10, 1);
		// the options' switches, in front of their background; each marks "off" with its B2 (the options start closed)
		string[] switches = { "button_music_mute", "button_sounds_mute", "button_music_vibration" };
		// The switches stand at x -1.1, 0 and 1.1, at z -145, nearer the camera than the
		// background at -140.
		for (int i = 0; i < switches.Length; i++)
			Obj("B2", Btn(Obj(switches[i], null, V(-1.1f + i * 1.1f, 1, -145)), "options " + new[] { "music", "sounds", "vibration" }[i]).transform, Vector3.zero, typeof(SpriteRenderer));
		// Only the music switch gets btn_small_bg. The Find works because that switch was created
		// just above.
		Obj("btn_small_bg", GameObject.Find("button_music_mute").transform, Vector3.zero, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		// the exit question STEP_BACK shows
		GameObject exitQuestion = Obj("exit_confirmation", null, V(0, -2, -145));
		Btn(Obj("button_exit_confirm_yes", exitQuestion.transform, V(-0.8f, 0)), "exit confirm yes");
		Btn(Obj("button_exit_confirm_no", exitQuestion.transform, V(0.8f, 0)), "exit confirm no");

		// the solar system: swiped over to move the planets
		GameObject solar = Obj("SOLAR_SYSTEM_BUTTONS", null, Vector3.zero, typeof(BoxCollider), typeof(swipe_worlds_in_solar_system));
		solar.transform.localScale = V(5, 4, 1);
		Go(solar, V(0, -20, -60), V(0, 0.5f, -60));
		// The collider and the swipe script start off together.
		solar.GetComponent<BoxCollider>().enabled = solar.GetComponent<swipe_worlds_in_solar_system>().enabled = false;

		// the space game's buttons
		for (int i = 1; i <= 7; i++)
		{
			GameObject choose = Obj("button_world_choose_" + i, null, V(0, 0, -70));
			Btn(choose, "world choose " + i, 0.8f, true);
			Scale(choose, Vector3.zero, Vector3.one * 0.8f);
			Obj("B1", choose.transform, Vector3.zero, typeof(SpriteRenderer));
			Obj("B2", choose.transform, Vector3.zero, typeof(SpriteRenderer));
		}
		Btn(Obj("button_koleso_BFB", null, V(-2.2f, -4.4f, -50)), "roztoc koleso");
		Btn(Obj("button_NEBULA", null, V(2.2f, -4.4f, -50)), "nebula");
		Go(Btn(Obj("Button_level_up1", null, Vector3.zero), "level up").gameObject, V(0, -20, -50), V(0, -4.4f, -50));
		Go(Btn(Obj("Button_level_up2", null, Vector3.zero), "level up continue").gameObject, V(0, -20, -50), V(0, -3.4f, -50));
		GameObject mission = Obj("mission_window_inside", null, V(2.2f, 3.6f, -40));
		Btn(Obj("button_start", mission.transform, V(0, 0, -1)), "mission start");
		// the craft window: off screen while closed, open high enough for the craft tutorials, its parent keeping it on screen
		GameObject craft = Go(Obj("player_worldparts_info_craft", Obj("player_worldparts_info_craft_main", null, V(0, -6)).transform, Vector3.zero), V(0, -4, -40), V(0, 10.4f, -40)).gameObject;
		for (int i = 1; i <= 6; i++)
		{
			// Choices 1-5 stand in a row at x -2.2 to 2.2, 1.1 apart. Choice 6 sits under choice 1
			// at y -0.8. All their colliders start off.
			GameObject volba = Obj("volba_" + i, craft.transform, i <= 5 ? V(-2.2f + (i - 1) * 1.1f, 0) : V(-2.2f, -0.8f));
			Btn(Obj("button", volba.transform, V(0, 0, -1)), "craft " + i).GetComponent<BoxCollider>().enabled = false;
		}
	}

	public static void Slots()
	{
		// The slots camera stands at z -10, unlike the space scene's -150.
		GameObject cam = Obj("Main Camera", null, V(0, 0, -10), typeof(Camera), typeof(AudioSource), typeof(SLOTS), typeof(SOUND_MANAGER));
		cam.tag = "MainCamera";
		SLOTS slots = cam.GetComponent<SLOTS>();
		slots.item_prefab = Pre("item_prefab", null, Vector3.zero, typeof(SpriteRenderer), typeof(Recycle));
		slots.mark_prefab = Pre("mark_prefab", null, Vector3.zero, typeof(SpriteRenderer));
		slots.mark_prefab.tag = "mark";
		slots.reward_boom_prefab = Pre("reward_boom_prefab", null, Vector3.zero, typeof(TextMesh), typeof(SelfDestroyTimer), typeof(UpAndFade));
		slots.reward_jackpot_prefab = Pre("reward_jackpot_prefab", null, Vector3.zero);
		// Sprites are item_sprites_0 to item_sprites_49, sprite i at list index i.
		slots.item_sprites = Enumerable.Range(0, 50).Select(i => new Sprite("item_sprites_" + i)).ToList();
		Player.Blank(cam.GetComponent<SOUND_MANAGER>());

		// the five reels, a column each
		for (int i = 1; i <= 5; i++) Obj("slot_line_" + i, null, V(-3.02f + i, 0, 1));

		// the screens and windows that hold the buttons
		GameObject title = Obj("tittle_screen", null, Vector3.zero, typeof(SpriteRenderer));
		GameObject game = Obj("game_screen", null, Vector3.zero, typeof(SpriteRenderer));
		GameObject options = Obj("options_screen", null, V(-10, 0, -3), typeof(SpriteRenderer));
		GameObject paytable = Obj("paytable_screen", null, Vector3.zero, typeof(SpriteRenderer));
		GameObject purchace = Obj("purchace_screen", null, Vector3.zero, typeof(SpriteRenderer));
		GameObject[] windows = new[] { "rate_game_window", "daily_bonus_window" }.Select(window =>
			Go(Obj(window, null, Vector3.zero, typeof(DateTime_CHECKER)), V(0, 20, -1), V(0, 0, -1)).gameObject).ToArray();
		GameObject exit = Go(Obj("exit_dolne_okno", null, Vector3.zero), V(0, -20, -3), V(0, 0, -3)).gameObject;
		GameObject levelup = Go(Obj("level_up", null, Vector3.zero), V(0, 20, -3), V(0, 0, -3)).gameObject;

		// a tappable button per action of Button.Update, on a 6 x 7 grid, under what holds it, named as the code finds it
		var buttons = new (string action, GameObject holder, string name)[] {
			("open_world_1", title, null), ("open_world_2", title, null), ("open_world_3", title, null),
			("open_world_4", title, null), ("open_world_5", title, null), ("start spin", game, null),
			("bet", game, null), ("max bet", game, null), ("lines", game, null), ("max lines", game, null),
			("open options", game, null), ("close options", options, null), ("return to menu", game, null),
			("paytable", game, null), ("close paytable", paytable, null), ("exit confirm no", exit, null),
			("exit confirm yes", exit, null), ("music", options, "button_music_mute"), ("sounds", options, "button_sounds_mute"),
			("vibration", options, "button_music_vibration"), ("purchace 1", purchace, "purchace_1"), ("purchace 2", purchace, "purchace_2"),
			("purchace 3", purchace, "purchace_3"), ("purchace 4", purchace, "purchace_4"), ("purchace 5", purchace, "purchace_5"),
			("purchace 6", purchace, "purchace_6"), ("open purchace", game, null), ("close purchace", purchace, null),
			("levelup", levelup, null), ("free spins", null, null),
			("rate game star 1", windows[0], "star1"), ("rate game star 2", windows[0], "star2"), ("rate game star 3", windows[0], "star3"),
			("rate game star 4", windows[0], "star4"), ("rate game star 5", windows[0], "star5"),
			("open google play for rate game", windows[0], "bg_over4"), ("not rate game now", windows[0], "antibutton"),
			("daily bonus 1", windows[1], null), ("daily bonus 2", windows[1], null), ("daily bonus 3", windows[1], null),
			("daily bonus 4", windows[1], null), ("daily bonus 5", windows[1], null) };
		// The 42 entries fill 6 columns by 7 rows. i % 6 gives x from -2.25 to 2.25 in 0.9 steps,
		// and i / 6 gives y from 4.2 down to -3.0 in 1.2 steps. A null name becomes "button_" plus
		// the action with underscores for spaces, e.g. button_start_spin. A null holder leaves the
		// button at the root.
		for (int i = 0; i < buttons.Length; i++)
			Btn(Obj(buttons[i].name ?? "button_" + buttons[i].action.Replace(' ', '_'), buttons[i].holder?.transform,
				V(-2.25f + i % 6 * 0.9f, 4.2f - i / 6 * 1.2f, -2), typeof(SpriteRenderer)), buttons[i].action);
		// the rate window's stars light when rated; its store offer shows from four stars
		for (int i = 1; i <= 5; i++) GameObject.Find("star" + i).GetComponent<SpriteRenderer>().enabled = false;
		// Btn gave bg_over4 a BoxCollider; the collider and the renderer both start off.
		GameObject.Find("bg_over4").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("bg_over4").GetComponent<BoxCollider>().enabled = false;
		// the daily bonus window's marks, lit as each bonus is taken
		for (int i = 1; i <= 5; i++) Obj("db_" + i + "_done", windows[1].transform, V(0, 0, -2), typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().enabled = false;
		// the game starts on the title: the other screens hidden as their own actions leave them
		foreach (GameObject screen in new[] { game, paytable, purchace }) Button.setAllButtonsInMainHangarActive(screen, false);

		Obj("GAv4", null, Vector3.zero, typeof(GoogleAnalyticsV4));
		Obj("music", null, Vector3.zero, typeof(AudioSource));
	}
}
