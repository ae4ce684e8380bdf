// The host's part: builds each scene from the scripts, as Unity loads the game's scenes, with the
// objects, names, tags and wiring of README.md. Textures and clips are blank named placeholders.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// A new GameObject adds itself to Engine.objects, so a scene is built only through Build, after
/// Engine.Load has cleared the old objects.
/// </summary>
public static class Scenes
{
	/// <summary>The build order: Application.LoadLevel's index.</summary>
	public static readonly string[] names = { "mainmenu", "level_1", "level_2", "level_3", "parking" };
	/// <summary>
	/// Counts the buttons made in the current scene to place each one in a grid. Build resets it,
	/// so every scene's layout starts from the top left.
	/// </summary>
	static int buttons;
	/// <summary>
	/// One clip is shared by every button in every scene.
	/// </summary>
	static readonly AudioClip click = new AudioClip { name = "click" };

	public static void Build(object level)
	{
		// Application.LoadLevel may give either a build index or a name. An index outside 0 to 4
		// throws here.
		string name = level is int index ? names[index] : (string)level;
		buttons = 0;
		if (name == "mainmenu")
			MainMenu();
		else if (name == "parking")
			Parking();
		else if (name.StartsWith("level_") && names.Contains(name))
			Level(int.Parse(name.Substring(6)));
		else
		{
			// Load has already cleared the objects, so an unknown name leaves an empty scene.
			Console.WriteLine("no scene " + name);
			return;
		}
		Console.WriteLine("scene " + name);
	}

	static GameObject Make(string name, GameObject parent = null, string tag = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		// A null tag becomes "Untagged".
		var g = new GameObject(name) { active = active, tag = tag ?? "Untagged" };
		// The position is set before parenting, and the parent setter keeps world position, so x,
		// y and z are world coordinates.
		g.transform.position = new Vector3(x, y, z);
		// Uses Object's bool conversion, so a null parent leaves the object at the top level.
		if (parent)
			g.transform.parent = parent.transform;
		return g;
	}

	static Texture2D Tex(string name) => new Texture2D { name = name };
	/// <summary>
	/// Names are numbered from 1: Texs("car", 3) gives car_1, car_2 and car_3.
	/// </summary>
	static Texture2D[] Texs(string name, int count) => Enumerable.Range(1, count).Select(i => Tex(name + "_" + i)).ToArray();

	static GUIText Text(string name, GameObject parent = null) => Make(name, parent).AddComponent<GUIText>();

	static GUITexture Image(string name, GameObject parent = null, bool active = true)
	{
		// The texture takes the object's own name, so "show" prints "car_image [car_image]".
		var image = Make(name, parent, active: active).AddComponent<GUITexture>();
		image.texture = Tex(name);
		return image;
	}

	/// <summary>A button: its own rectangle on the screen, a click sound, and its script with normal and selected textures.</summary>
	static T Button<T>(string name, GameObject parent = null) where T : MonoBehaviour, new()
	{
		var image = Image(name, parent);
		// The grid holds six buttons a row, 100 px apart, with each row 50 px lower. The 3rd
		// button (buttons = 2) sits at x 210, y 700, and the 7th (buttons = 6) at x 10, y 650.
		// GUITexture.HitTest tests against this 80 by 40 rectangle.
		image.pixelInset = new Rect(10 + buttons % 6 * 100, 700 - buttons / 6 * 50, 80, 40);
		buttons++;
		image.gameObject.AddComponent<AudioSource>();
		var script = image.gameObject.AddComponent<T>();
		// Each field is set only when the script type declares a public field of that exact name;
		// GetField returns null otherwise and the value is skipped.
		foreach (var (field, value) in new (string, object)[] { ("normal_texture", image.texture), ("selectr_texture", Tex(name + "_selected")), ("btn_sound", click), ("ButtonClickSound", click) })
			typeof(T).GetField(field)?.SetValue(script, value);
		return script;
	}

	static WheelCollider Wheel(string name, GameObject car, float x, float z)
	{
		// The wheel takes the car's height and is parented to the car, and x and z are world
		// coordinates.
		var wheel = Make(name, car, x: x, y: car.transform.position.y, z: z).AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.suspensionDistance = 0.2f;
		return wheel;
	}

	static GameObject Car(string name, string tag, float x)
	{
		// Every car stands at y 0.5 and gets a Rigidbody, an AudioSource and a Collider.
		var car = Make(name, tag: tag, x: x, y: 0.5f);
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		car.AddComponent<Collider>();
		return car;
	}

	/// <summary>
	/// All cars share this one array, so a change to one car's GearRatio elements shows in every
	/// car.
	/// </summary>
	static readonly float[] gears = { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };

	static void MainMenu()
	{
		Make("Music").AddComponent<AudioSource>().gameObject.AddComponent<Backmuc>();
		var money = Text("money");
		var carWindow = Make("window_select_car");
		// The inactive windows make their children not live. Their scripts neither start nor
		// update until a window is activated.
		var trackWindow = Make("window_select_track", active: false);
		var settingWindow = Make("window_select_setting", active: false);
		var loading = Image("loading", active: false).gameObject;
		// Every menu button gets the same windows, money text and loading image.
		mainmenu Menu(string name, Status btn, GameObject parent)
		{
			var m = Button<mainmenu>(name, parent);
			m.btn = btn;
			m.window_select_car = carWindow;
			m.window_select_track = trackWindow;
			m.window_select_setting = settingWindow;
			m.text_total_doller = money;
			m.loading = loading;
			return m;
		}

		var carImage = Image("car_image", carWindow);
		var carPrice = Image("car_price", carWindow);
		var carLock = Image("car_lock", carWindow).gameObject;
		var buyButton = Button<buy>("buy", carWindow);
		var play = Menu("car_play", Status.Next, carWindow);
		play.lock_car = carLock;
		play.buy_car = buyButton.gameObject;
		// One price for each of the three car textures below.
		buyButton.price = new[] { 0, 500, 1500 };
		buyButton.lock_ = carLock;
		buyButton.start_ = play.gameObject;
		buyButton.text_total = money;
		// A back arrow starts before its next arrow, which hides it; a hidden one would start later.
		var carArrows = new[] { Button<arrow_cars>("car_back", carWindow), Button<arrow_cars>("car_next", carWindow) };
		// Only the back arrow is set; the next arrow keeps the field's default value.
		carArrows[0].btn = arrow_cars.Arrow.Back;
		var (prices, cars) = (Texs("price", 3), Texs("car", 3));
		// Both arrows get the same references, including each other's GUITexture.
		foreach (var a in carArrows)
		{
			(a.lock_g, a.buy_g, a.play_g, a.gui_price, a.gui_cars) = (carLock, buyButton.gameObject, play.gameObject, carPrice, carImage);
			(a.tex_price, a.tex_cars, a.shop_type) = (prices, cars, "is_car_buyed");
			(a.gui_next, a.gui_back) = (carArrows[1].guiTexture, carArrows[0].guiTexture);
		}

		var trackImage = Image("track_image", trackWindow);
		var trackNo = Text("track_no", trackWindow);
		var trackArrows = new[] { Button<arrow_track>("track_back", trackWindow), Button<arrow_track>("track_next", trackWindow) };
		trackArrows[0].btn = arrow_track.Arrow_track.Back;
		// The track lock starts hidden, unlike the car lock.
		var trackLock = Image("track_lock", trackWindow, false).gameObject;
		var trackPlay = Menu("track_play", Status.Setting, trackWindow);
		// The home button needs no wiring beyond Menu, so its script is not kept.
		Menu("track_home", Status.home, trackWindow);
		var tracks = Texs("track", 3);
		foreach (var a in trackArrows)
		{
			(a.lock_g, a.play_g, a.gui_track, a.tex_track, a.shop_type) = (trackLock, trackPlay.gameObject, trackImage, tracks, "unlocklevel");
			(a.text_trackno, a.gui_next, a.gui_back) = (trackNo, trackArrows[1].guiTexture, trackArrows[0].guiTexture);
		}

		var laps = Text("laps", settingWindow);
		var difficulty = Text("difficulty", settingWindow);
		foreach (var btn in Enum.GetValues<arrow_setting.Arrow_setting>())
		{
			// A value "next_X" becomes a button named "X_next", and any other value "X_back", with
			// both prefixes removed first.
			var a = Button<arrow_setting>(btn.ToString().Replace("next_", "").Replace("back_", "") + (btn.ToString().StartsWith("next") ? "_next" : "_back"), settingWindow);
			(a.btn, a.text_laps, a.text_difficulty) = (btn, laps, difficulty);
		}
		var autoSelected = Image("auto_selected", settingWindow).gameObject;
		var manualSelected = Image("manual_selected", settingWindow).gameObject;
		foreach (var (name, btn) in new[] { ("auto", Status.simulation_auto), ("manual", Status.simulation_manual) })
		{
			var m = Menu(name, btn, settingWindow);
			(m.auto, m.manual) = (autoSelected, manualSelected);
		}
		Button<setsensitivity>("sensitivity", settingWindow).bar = Image("sensitivity_handle", settingWindow);
		foreach (var (name, type) in new[] { ("sound_button", "sound"), ("music_button", "Music") })
		{
			var s = Button<btns_sound>(name, settingWindow);
			(s.Type, s.btns_gui, s.btns_texture) = (type, s.guiTexture, new[] { Tex(type + "_on"), Tex(type + "_off") });
		}
		// The start button's lock_car is the track lock, while car_play holds the car lock.
		Menu("start", Status.Start, settingWindow).lock_car = trackLock;

		// A null parent makes these top-level buttons, visible in every window.
		Menu("more", Status.More, null);
		Menu("rateus", Status.Rateus, null);
		Menu("more_games", Status.More_games, null);
	}

	static void Level(int number)
	{
		// Both windows start inactive, so their buttons and texts do nothing until they are shown.
		var gameover = Make("window_gameover", active: false);
		var pauseWindow = Make("window_pause", active: false);
		var laps = Text("laps");
		var checkpointList = Enumerable.Range(1, 4).Select(i =>
		{
			// Four checkpoints, tagged "checkpoint", stand at z 50, 100, 150 and 200.
			var c = Make("checkpoint_" + i, tag: "checkpoint", z: 50 * i);
			c.AddComponent<Renderer>();
			c.AddComponent<Collider>();
			var script = c.AddComponent<checkpoints>();
			(script.Lab, script.window_gameovar) = (laps, gameover);
			// The checkpoints are returned as transforms, in order, for CarCheckpoint.
			return c.transform;
		}).ToArray();

		var rivals = Enumerable.Range(1, 4).Select(i =>
		{
			// Rivals stand at x 4, 8, 12 and 16 and are untagged, because the tag is null.
			var car = Car("rival_" + i, null, 4 * i);
			var drive = car.AddComponent<enemy_car>();
			(drive.FrontLeftWheel, drive.FrontRightWheel, drive.GearRatio) = (Wheel(car.name + "_wheel_fl", car, 4 * i - 1, 1.5f), Wheel(car.name + "_wheel_fr", car, 4 * i + 1, 1.5f), gears);
			var count = car.AddComponent<ckp_enemy>();
			(count.car_scrt, count.car, count.totalcheckpost) = (drive, car.rigidbody, 4);
			return count;
		}).ToArray();

		var player = Car("Player", "Player", 0);
		var ca = player.AddComponent<PlayerCa>();
		player.AddComponent<CarCheckpoint>().checkPointArray = checkpointList;
		var position = player.AddComponent<Positioncheck>();
		var antiroll = player.AddComponent<Antiroll_Bar>();
		(ca.FrontLeftWheel, ca.FrontRightWheel) = (antiroll.WheelL, antiroll.WheelR) = (Wheel("Player_wheel_fl", player, -1, 1.5f), Wheel("Player_wheel_fr", player, 1, 1.5f));
		// Three inactive children of the player, car_1 to car_3.
		ca.activecar = Enumerable.Range(1, 3).Select(i => Make("car_" + i, player, active: false)).ToArray();
		(ca.gui_race, ca.gui_break, ca.tex_race, ca.tex_break) = (Image("race"), Image("brake"), Texs("race", 2), Texs("brake", 2));
		(ca.GearRatio, ca.guit_Time, ca.guit_speed, ca.window_Pause) = (gears, Text("time"), Text("speed"), pauseWindow);
		(position.enemy_check_points, position.position_check) = (rivals, Text("position"));
		// Only the fourth entry has a name.
		position.name_player = new[] { "", "", "", "You" };
		// Five rows of names and times on the game-over window.
		position.Text_name = Enumerable.Range(1, 5).Select(i => Text("name_" + i, gameover)).ToArray();
		position.Text_time = Enumerable.Range(1, 5).Select(i => Text("time_" + i, gameover)).ToArray();
		gameover.AddComponent<Gameover>().enemy_check_points = rivals;

		var start = Make("start_setting").AddComponent<startsetting>();
		(start.text_timer, start.enemycar) = (Text("countdown"), rivals.Select(r => r.car_scrt).ToArray());

		// is_gameover is true only for the two buttons under the game-over window, home and
		// replay.
		foreach (var (name, btn, parent) in new[] { ("pause", sPause.Pause, null), ("reset", sPause.reset, null), ("resume", sPause.Resume, pauseWindow),
			("pause_home", sPause.Home, pauseWindow), ("home", sPause.Home, gameover), ("replay", sPause.Replay, gameover) })
		{
			var b = Button<PauseButton>(name, parent);
			(b.btn, b.currentlevel, b.window_Pause, b.is_gameover) = (btn, number, pauseWindow, parent == gameover);
		}
		Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTISInterstitial>();
		// The camera starts behind and above the origin and follows the player.
		Make("MainCamera", y: 5, z: -10).AddComponent<camera>().followObj = player.transform;
		var waypoints = Make("waypoints");
		waypoints.AddComponent<DrawWaypointGizmos_Script>();
		for (int i = 1; i <= 4; i++)
			Make("waypoint_" + i, waypoints, x: 10 * (i % 2), z: 25 * i).AddComponent<DrawWaypoints>();
	}

	static void Parking()
	{
		var car = Car("Car", "Player", 0);
		var drive = car.AddComponent<PlayerCar>();
		var antiroll = car.AddComponent<AntiRollBar>();
		(drive.FrontLeftWheel, drive.FrontRightWheel) = (antiroll.WheelL, antiroll.WheelR) = (Wheel("Car_wheel_fl", car, -1, 1.5f), Wheel("Car_wheel_fr", car, 1, 1.5f));
		(drive.RearLeftWheel, drive.RearRightWheel, drive.GearRatio) = (Wheel("Car_wheel_rl", car, -1, -1.5f), Wheel("Car_wheel_rr", car, 1, -1.5f), gears);
		(drive.gameOvermenu, drive.levelComplete) = (Image("game_over", active: false).gameObject, Image("level_complete", active: false).gameObject);

		var skid = Make("skid");
		skid.AddComponent<DestroyTimerScript>();
		// Once out of Engine.objects the unparented skid object is never live, so its scripts
		// never start or update. It serves only as a template, and Instantiate copies its
		// components into a live clone.
		Engine.objects.Remove(skid);
		// This wheel_fl is a separate top-level object, not a child of the car.
		var wheel = Make("wheel_fl").AddComponent<WheelAlignment_Script>();
		(wheel.CorrespondingCollider, wheel.SlipPrefab) = (drive.FrontLeftWheel, skid);

		// The hurdle stands at z 15, halfway to the parking spot at z 30.
		var hurdle = Make("hurdle", tag: "hurdle", z: 15);
		hurdle.AddComponent<Collider>();
		hurdle.AddComponent<Rigidbody>();
		hurdle.AddComponent<CenterOfMass>();
		var park = Make("park", tag: "park", z: 30);
		park.AddComponent<Collider>();
		Make("timer").AddComponent<GameTimer>();
		var hud = Make("hud").AddComponent<HudDisplay>();
		(hud.guit_Time, hud.guit_speed) = (Text("time"), Text("speed"));
		Make("reset_zone", x: 20).AddComponent<Collider>().gameObject.AddComponent<SceneReset>();
		// The AI car stands at x 20, the same place as the reset zone.
		Make("ai_car", tag: "AI", x: 20).AddComponent<Collider>();
		var view = Make("MainCamera", y: 5, z: -10);
		view.AddComponent<camera>().followObj = car.transform;
		// Both checkrotation and the camera script sit on the camera object. Reference is the car
		// and Target the parking spot.
		var check = view.AddComponent<checkrotation>();
		(check.Reference, check.Target) = (car.transform, park.transform);
	}
}
