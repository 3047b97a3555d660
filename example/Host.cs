// The start: plays the engine's part. It builds the menu scene and the level scenes P1..P7 from the game's classes,
// wired as the scenes would be, runs frames through the engine stand-in and takes typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Implements the button listener so that the fire button built in BuildLevel reports each click by
/// printing its name.
/// </summary>
public class Host : gui_button.ButtonClickEventListner
{
	public const string Menu = "MainMenu";
	/// <summary>
	/// Every frame advances the game clock by this fixed step. "wait s" runs the frames whose index
	/// i satisfies i &lt; s / 0.125: "wait 2" runs 16 frames, "wait 4.5" runs 36 and "wait 0.1"
	/// runs one. A zero or negative wait runs none.
	/// </summary>
	public const float FrameTime = 0.125f;
	static readonly Touch[] noTouches = new Touch[0];

	public string scene;
	readonly Dictionary<string, Action> buttons = new Dictionary<string, Action>();
	gui_button fire;
	/// <summary>
	/// Objects that should start active. Add builds every object inactive, and Load turns these on
	/// together only after the whole scene is wired, so each OnEnable sees its fields already set.
	/// </summary>
	List<GameObject> awake;

	public static void Main()
	{
		var host = new Host();
		// The loop ends at the end of input, or once Application.Quit has cleared isPlaying.
		host.Load(Menu);
		Console.WriteLine(host.View());
		for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
			Console.WriteLine(host.Command(line));
	}

	// The old scene's objects go (their OnDisable runs), the named scene is built, and its first frame runs.
	public void Load(string level)
	{
		// Inactive objects are destroyed too, so hidden panels and car prefabs of the old scene
		// go; Destroy also drops their pending Invoke calls.
		foreach (var old in Object.FindObjectsOfType<GameObject>(true))
			Object.Destroy(old);
		// Cleared before the new scene runs; otherwise Frame would find the same name still
		// recorded and load it again after every frame.
		Application.levelToLoad = null;
		scene = level;
		buttons.Clear();
		fire = null;
		awake = new List<GameObject>();
		if (level == Menu) BuildMenu();
		else BuildLevel();
		foreach (var gameObject in awake)
			gameObject.SetActive(true);
		// This frame sends Start to every active behaviour. Loading panels are built inactive, so
		// none of them loads a level here.
		Frame(noTouches);
	}

	public string Command(string line)
	{
		// Repeated spaces are ignored. An empty line leaves verb as "", which no branch accepts,
		// so it is reported as unknown.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.FirstOrDefault() ?? "", last = words.LastOrDefault();
		// A button name counts only as a one-word command; "Start now" is unknown.
		if (buttons.TryGetValue(verb, out var click) && words.Length == 1)
		{
			click();
			// The frame after the click lets the click take effect: a Loading panel turned on by
			// the click gets its Start here, records a level, and Frame then loads it.
			Frame(noTouches);
		}
		else if (verb == "key" && words.Length == 2 && Enum.TryParse(last, out KeyCode key))
			Frame(noTouches, key);
		else if (verb == "touch" && words.Length == 4 && float.TryParse(words[1], out var x) && float.TryParse(words[2], out var y) && Enum.TryParse(last, out TouchPhase phase))
			Frame(new[] { new Touch { position = new Vector2(x, y), phase = phase } });
		else if (verb == "wait" && words.Length == 2 && float.TryParse(last, out var seconds))
			for (int i = 0; i < seconds / FrameTime; i++)
				Frame(noTouches);
		else if (verb == "set" && words.Length == 3 && Static(words[1]) is FieldInfo field)
		{
			// The text is converted to the field's own type, so "set GameManager.isFailed true"
			// stores a bool. Text that does not convert throws.
			field.SetValue(null, Convert.ChangeType(last, field.FieldType));
			Frame(noTouches);
		}
		else
			Console.WriteLine("Unknown command: " + line);
		// An unknown command is printed and still returns the view, unchanged by any frame.
		return View();
	}

	// A public static of the game's, named Class.field.
	static FieldInfo Static(string name)
	{
		var parts = name.Split('.');
		// Looks the class up in the game's own assembly. A name with other than one dot, an
		// unknown class or a field that is not public static gives null, and the command is then
		// unknown.
		return parts.Length == 2 ? typeof(GameManager).Assembly.GetType(parts[0])?.GetField(parts[1], BindingFlags.Public | BindingFlags.Static) : null;
	}

	void Frame(Touch[] touches, params KeyCode[] keys)
	{
		MonoBehaviour.Step(FrameTime, touches, keys);
		// The fire button polls this frame's touches after the behaviours' Update. It is drawn
		// only in frames that carry a touch, so draw lines appear only after touch commands.
		fire?.checkInputTouches();
		if (touches.Length > 0)
			fire?.DrawTexture();
		// A LoadLevel during this frame moves to that scene at the frame's end. Load runs its own
		// first frame, so a chain of loads is followed.
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
	}

	// The scene, then each active object: its position and Y angle when not zero, its toggle and its texts.
	public string View()
	{
		// Without includeInactive only active objects are listed, in the order they were created.
		return scene + " |" + string.Concat(Object.FindObjectsOfType<GameObject>().Select(gameObject => " " + Shown(gameObject)));
	}

	static string Shown(GameObject gameObject)
	{
		var shown = gameObject.name;
		var position = gameObject.transform.position;
		// A position at the origin is left out to keep the line short.
		if (position.x != 0 || position.y != 0 || position.z != 0)
			shown += "@" + position;
		if (gameObject.transform.eulerAngles.y != 0)
			shown += $"@{gameObject.transform.eulerAngles.y:0.#}deg";
		var toggle = gameObject.GetComponent<Toggle>();
		// For example the menu shows TglMusic=off until the Music button flips it.
		if (toggle != null)
			shown += toggle.isOn ? "=on" : "=off";
		var texts = gameObject.GetComponents<Text>();
		// Each text is shown under the name Label gave it, e.g. Hud[TxtScore="0", TxtTarget="3/3",
		// TxtTime="0"].
		if (texts.Length > 0)
			shown += "[" + string.Join(", ", texts.Select(text => $"{text.name}=\"{text.text}\"")) + "]";
		return shown;
	}

	public void onClick(string buttonName) => Console.WriteLine(buttonName + " clicked");

	GameObject Add(string name, bool active = true)
	{
		var gameObject = new GameObject(name);
		// Built inactive so that no OnEnable runs before the scene is wired; Load activates the
		// objects listed in awake.
		gameObject.SetActive(false);
		if (active)
			awake.Add(gameObject);
		return gameObject;
	}

	T Add<T>(string name, bool active = true) where T : Component, new() => Add(name, active).AddComponent<T>();

	static Text Label(GameObject panel, string name)
	{
		var text = panel.AddComponent<Text>();
		text.name = name;
		return text;
	}

	Loading LoadingPanel(string level)
	{
		// Kept inactive so that Loading.Start, which loads the level, runs only after a button
		// turns the panel on.
		var loading = Add<Loading>("Loading", false);
		loading.LevelToLoad = level;
		return loading;
	}

	static Texture2D Image(string name) => new Texture2D { name = name };

	void BuildMenu()
	{
		var menu = Add<MainMenu>("MainMenu");
		menu.ObjMusic = Add("Music");
		menu.TglMusic = Add<Toggle>("TglMusic");
		menu.TglSound = Add<Toggle>("TglSound");
		// The level is left null here. The Play and Next buttons turn their panel on only after
		// calling the game's handler, so any level that handler stores in LevelToLoad is in place
		// before Loading.Start reads it.
		menu.loading = LoadingPanel(null);

		var rotator = Add<showcase_rotator>("Showcase");
		rotator.inner = Add("inner");
		rotator.middle = Add("middle");
		rotator.outer = Add("outer");

		var logo = Add<align>("Logo");
		logo.transform.position = new Vector3(0, 3, 0);
		// A logo 2 wide and 1 high, placed 3 above the origin.
		logo.gameObject.AddComponent<Renderer>().bounds.size = new Vector3(2, 1, 0);
		logo.uicam = Add<Camera>("UICamera");
		// The UI camera sits 10 back along z, looking along +z at the scene.
		logo.uicam.transform.position = new Vector3(0, 0, -10);

		buttons["Play"] = () => { menu.PlayClick(); menu.loading.gameObject.SetActive(true); };
		buttons["More"] = menu.MoreClick;
		buttons["Rate"] = menu.RateClick;
		// The toggle is flipped before the handler runs, as a real click would flip it, so the
		// handler reads the new isOn.
		buttons["Sound"] = () => { menu.TglSound.isOn = !menu.TglSound.isOn; menu.SoundClick(); };
		buttons["Music"] = () => { menu.TglMusic.isOn = !menu.TglMusic.isOn; menu.MusicClick(); };
	}

	void BuildLevel()
	{
		var manager = Add<GameManager>("GameManager");
		var player = Add("Player");
		// The HUD and controls start hidden; LevelTests expects Start to show them.
		manager.Hud = Add("Hud", false);
		manager.Controls = Add("Controls", false);
		manager.TxtScore = Label(manager.Hud, "TxtScore");
		manager.TxtTarget = Label(manager.Hud, "TxtTarget");
		manager.TxtTime = Label(manager.Hud, "TxtTime");

		// Every panel starts inactive; which one shows is left to the game's own code.
		var starter = Add<Starter>("Starter", false);
		manager.Starter = starter.gameObject;
		starter.txtTitle = Label(manager.Starter, "txtTitle");
		starter.txtMission = Label(manager.Starter, "txtMission");
		starter.Player = player;
		starter.Hud = manager.Hud;
		starter.Controls = manager.Controls;

		var paused = Add<Paused>("Paused", false);
		manager.Paused = paused.gameObject;
		paused.Hud = manager.Hud;
		paused.Controls = manager.Controls;

		var complete = Add<Complete>("Cleared", false);
		manager.Cleared = complete.gameObject;
		complete.TxtCurrentScore = Label(manager.Cleared, "TxtCurrentScore");
		complete.TxtBestScore = Label(manager.Cleared, "TxtBestScore");
		complete.TxtBonusScore = Label(manager.Cleared, "TxtBonusScore");
		complete.TxtTotalcore = Label(manager.Cleared, "TxtTotalcore");
		complete.loading = LoadingPanel(null);
		manager.Failed = Add<Failed>("Failed", false).gameObject;

		var traffic = Add<GamePlayController>("GamePlayController");
		traffic.playerObj = player;
		// LevelTests expects each spawned car to drive at its prefab's speed divided by this
		// value.
		traffic.mScaleDeviser = 2;
		// Thirty inactive car prefabs, Car0 to Car29, with speeds 10 to 39. They never move
		// themselves; LevelTests expects traffic to appear as CarN(Clone) copies.
		traffic.trafficCars = Enumerable.Range(0, 30).Select(i =>
		{
			var car = Add<trafficCar>("Car" + i, false);
			car.speed = 10 + i;
			return car.gameObject;
		}).ToArray();

		// Laid out on the 800 × 480 design; on the 1280 × 720 screen, ButtonTests expects it drawn
		// at (1088, 540, 160, 150).
		fire = new gui_button(Image("fire"), Image("fire_pressed"), new Rect(680, 360, 100, 100), "Fire", this, true);

		// Restart reloads the current scene by name; Home goes back to the menu.
		var restart = LoadingPanel(scene);
		var home = LoadingPanel(Menu);
		buttons["Start"] = starter.StartGame;
		buttons["Pause"] = manager.TrigerPaused;
		buttons["Resume"] = paused.Resume;
		buttons["FreeGame"] = paused.FreeGame;
		buttons["Next"] = () => { complete.Next(); complete.loading.gameObject.SetActive(true); };
		buttons["Restart"] = () =>
		{
			// Paused's own handler runs only when that panel is showing, but the scene reloads in
			// either case.
			if (paused.gameObject.activeSelf) paused.Restart();
			restart.gameObject.SetActive(true);
		};
		buttons["Home"] = () =>
		{
			// When both panels are active, Complete's handler wins.
			if (complete.gameObject.activeSelf) complete.Home();
			else if (paused.gameObject.activeSelf) paused.Home();
			home.gameObject.SetActive(true);
		};
	}
}
