// The start: the engine's part for the scenes "Menu" and "Level1"; prints what the scripts computed.
using UnityEngine;
using UnityEngine.UI;
using static System.Console;

/// <summary>
/// Scene builders plus static handles to the objects they create, so Main and the tests can reach
/// them after each load.
/// </summary>
public static class Scenes {
	public static pays_camera cam;
	public static ambiance sky;
	public static Weapon gun;
	public static fast_move player;
	public static RCCUIController pedal;
	public static GameObject lamp;
	public static Ending end;

	// The engine starts on an empty scene 0, "Menu", with no input; it builds "Level1" on each load.
	public static void Menu () {
		Engine.Reset();
		// Engine.Reset clears Input.axes but not the touch input, so the held axes and buttons are
		// cleared here.
		ETCInput.axes.Clear();
		ETCInput.buttons.Clear();
		// LoadLevel destroys every object not kept and then calls this hook with the level name,
		// so each load of "Level1" builds a fresh set of its objects.
		Engine.loaded = name => { if (name == "Level1") Level1(); };
		// AddComponent runs Awake at once, so GameManager.me is set and the manager is marked to
		// outlive loads before anything else is built.
		var gm = Add<GameManager>("GameManager");
		gm.money = 100;
		// lvl and lvl_star need the same length, because saveProgress indexes both by lvl.Length;
		// city 1 starts with a best of 250.
		gm.lvl = new[] { 0, 250, 0, 0 };
		gm.lvl_star = new int[4];
		gm.pub_ready = true;
		Country("France", new Sprite { name = "tricolore" }, "Paris", "Lyon");
		// The two countries give four cities, one per lvl entry; Japan has no flag, and the tests
		// expect fake_flag to be shown for its cities.
		Country("Japan", null, "Tokyo", "Osaka");
		cam = Add<pays_camera>("Camera");
		cam.lvl = new();
		cam.txt_city = Add<Text>("city");
		cam.txt_pays = Add<Text>("country");
		cam.txt_gold = Add<Text>("gold");
		cam.flag = Add<Image>("flag");
		cam.Star = new GameObject("Star");
		cam.Loading = new GameObject("Loading");
		cam.Distance = 5;
		cam.fake_flag = new Sprite { name = "fake_flag" };
	}

	/// <summary>
	/// Each city is a child transform placed at its index in the country, height 10, and depth
	/// equal to the country name's length. Lyon in France gets (1, 10, 6).
	/// </summary>
	static void Country (string name, Sprite flag, params string[] cities) {
		var pays = Add<Pays>(name);
		pays.flag = flag;
		pays.obj_city = new();
		foreach (var city in cities) {
			var t = new GameObject(city).transform;
			t.parent = pays.transform;
			// Count is read before the Add, which makes it the city's index: 0, then 1.
			t.localPosition = new Vector3(pays.obj_city.Count, 10, name.Length);
			pays.obj_city.Add(t);
		}
	}

	public static void Level1 () {
		var game = Add<easy>("easy");
		game.score = 120;
		game.score_distance = 80;
		game.youwin = true;
		sky = Add<ambiance>("ambiance");
		sky.sky = new[] { new Material { name = "day" }, new Material { name = "night" } };
		sky.colfog = new[] { new Color(0, 0.5f, 1), new Color(1, 0.5f, 0) };
		sky.light = Add<Light>("sun");
		gun = Add<Weapon>("archer");
		gun.gameObject.tag = "hum";
		gun.gameObject.AddComponent<AudioSource>();
		gun.sound = new[] { new AudioClip(), new AudioClip() };
		gun.fireRate = 0.5f;
		gun.shoot = true;
		gun.shoot_pos = new GameObject("shoot_pos");
		gun.effect = new GameObject("muzzle");
		gun.missile = Add<Missile>("arrow").gameObject;
		// An inactive template is skipped by FindObjectsOfType and by the frame's Start and Update
		// calls.
		gun.missile.SetActive(false);
		player = Add<fast_move>("player");
		player.min = -3;
		player.max = 3;
		pedal = Add<RCCUIController>("pedal");
		// Physics.Raycast only meets SphereColliders, and the test expects the lamp to take this
		// sphere, 4 above the origin, as its parent.
		Add<SphereCollider>("roof").transform.position = new Vector3(0, 4, 0);
		lamp = Add<getchild>("lamp").gameObject;
		end = Add<Ending>("end");
		end.son = end.gameObject.AddComponent<AudioSource>();
		end.fin_score = Add<Text>("fin_score");
		// The end screen starts inactive, so its scripts get no Start or Update until Ended
		// activates it.
		end.gameObject.SetActive(false);
	}

	/// <summary>
	/// Awake runs inside AddComponent, before the caller sets any field, so Awake sees only default
	/// values.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() => new GameObject(name).AddComponent<T>();

	/// <summary>
	/// Runs whole 0.02 s frames: 0.06 s is 3 frames, and 1.1 s is 55.
	/// </summary>
	public static void Run (float seconds) {
		for (int i = 0; i < System.Math.Round(seconds * 50); i++) Engine.Frame(0.02f);
	}

	/// <summary>
	/// ETCInput.held copies the buttons at the end of each frame, so GetButtonDown is true only on
	/// the first of the three held frames. The released frame lets the next press count as new.
	/// </summary>
	public static void Press (string button) {
		ETCInput.buttons.Add(button);
		Run(0.06f);
		ETCInput.buttons.Remove(button);
		Run(0.02f);
	}

	public static string Shown () =>
		$"{cam.txt_city.text}, {cam.txt_pays.text}, {cam.flag.sprite.name}, gold {cam.txt_gold.text}, star {cam.Star.activeSelf}";

	// Runs the end screen to its end.
	public static string Ended () {
		end.gameObject.SetActive(true);
		Run(1.1f);
		// The GameManager built by Menu is the one kept, and inlevel is the city chosen there.
		var gm = GameManager.me;
		int i = gm.inlevel;
		return $"{end.fin_score.text}; money {gm.money}, best {gm.lvl[i]}, stars {gm.lvl_star[i]}, ads {SA_Singleton<AndroidAdMobController>.instance.interstitials}; " +
			$"saved {PlayerPrefs.GetInt("money")}, {PlayerPrefs.GetInt("lvl" + i)}, {PlayerPrefs.GetInt("lvl_star" + i)}";
	}

	/// <summary>
	/// Walks four cities right and then four left, and presses START, which loads "Level1".
	/// </summary>
	static void Main () {
		Menu();
		Run(0.02f);
		foreach (var button in "droite droite droite droite gauche gauche gauche gauche START".Split()) {
			WriteLine(Shown() + ": " + button);
			Press(button);
		}
		ETCInput.axes["Horizontal"] = 1;
		pedal.OnPointerDown(null);
		Run(0.2f);
		Write($"level {Application.loadedLevel}, city {GameManager.me.inlevel}; x {player.transform.localPosition.x}, pedal {pedal.input}");
		ETCInput.axes.Clear();
		pedal.OnPointerUp(null);
		Run(1);
		var m = GameObject.FindObjectsOfType<Missile>();
		WriteLine($", then {player.transform.localPosition.x}, {pedal.input}; {m.Length} missiles tagged {m[0].gameObject.tag} aim at {gun.taged}");
		WriteLine($"lamp under {lamp.transform.parent?.name}; fog {RenderSettings.fogColor}, light {sky.light.color}, sky {RenderSettings.skybox.name}");
		// Retry reloads "Level1", which replaces Scenes.end, so this reference keeps change_scene
		// on the first screen.
		var screen = end;
		WriteLine(Ended());
		screen.Retry();
		Write($"Retry: level {Application.loadedLevel}; ");
		screen.change_scene();
		WriteLine($"change_scene: level {Application.loadedLevel}");
	}
}
