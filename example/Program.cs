// Does the engine's part for this project, and no more: loads the scene, turns each command read
// from standard input into frames, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Runs the game without a device: Main registers loadScene as the level "Game", loads it, prints
/// the first screen, then turns each line from standard input into engine frames through run and
/// prints the screen again through show. Every load of the scene rebuilds the scene through
/// loadScene, including reloads the game asks for. That reassigns ui, player and buttons, so they
/// always point at the current scene's objects. Reading stops when input ends or the game sets
/// Engine.quit, and no screen is printed after a quit.
/// </summary>
public static class Program {
	// Each button that UIController matches by name, and the object that holds it.
	private static string[,] BUTTONS = {
		{ "Play", "MainMenuContainer" }, { "Home", "HomeButton" }, { "Share", "ShareButton" }, { "Review", "RateButton" },
		{ "SoundSetting", "SoundButton" }, { "Quit", "QuitButton" }, { "Replay", "ButtonsContainer" }, { "LeaderBoard", "ButtonsContainer" },
		{ "Achievements", "ButtonsContainer" }, { "Facebook", "ButtonsContainer" }, { "Twitter", "ButtonsContainer" }, { "CrossyJump", "ButtonsContainer" }
	};
	/// <summary>
	/// loadScene makes one object for each of these fields, and show reads the same fields back to
	/// print the screen.
	/// </summary>
	private static FieldInfo[] FIELDS = typeof(UIController).GetFields(BindingFlags.Public | BindingFlags.Instance);
	/// <summary>
	/// No collider stands at the origin, since buttons sit at y 10 and touched things at y -10, so
	/// a tap here hits nothing.
	/// </summary>
	private static Vector3 EMPTY_SCREEN = new Vector3(0, 0, 0);
	private static Vector3 PLAYFIELD = new Vector3(0, -10, 0);

	private static UIController ui;
	private static GameObject player;
	private static List<GameObject> buttons;

	public static void Main(string[] args) {
		// The name is matched without regard to case, and one that is not a SystemLanguage member
		// makes Enum.Parse throw.
		Application.systemLanguage = args.Length > 0 ? Enum.Parse<SystemLanguage>(args[0], true) : SystemLanguage.English;
		// Prefs are opened before the load because the scene's Awake methods read them.
		PlayerPrefs.Open("PlayerPrefs.txt");
		// The level must be registered before LoadLevel, which otherwise only prints that the
		// level is not in the build.
		Engine.levels["Game"] = loadScene;
		Engine.LoadLevel("Game");
		show();
		string line;
		// The quit flag is tested before reading, so lines after a quit command are never
		// consumed.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			run(line.Trim());
			if (!Engine.quit)
				show();
		}
	}

	/// <summary>
	/// The engine sends Awake only after this returns, so every UIController field is filled before
	/// UIController's Awake reads it.
	/// </summary>
	private static void loadScene() {
		ui = new GameObject("UIController").AddComponent<UIController>();
		foreach (FieldInfo field in FIELDS) {
			GameObject obj = new GameObject(field.Name);
			// Both kinds get a Renderer so that show can test enabled and describe can read alpha.
			if (field.FieldType == typeof(GameObject) || field.FieldType == typeof(TextMesh))
				obj.AddComponent<Renderer>();
			if (field.FieldType == typeof(GameObject)) {
				// All GameObject fields start active except Tutorial, horizonMoveAbleWarning and
				// those whose names start with "txt_".
				obj.SetActive(field.Name != "Tutorial" && field.Name != "horizonMoveAbleWarning" && !field.Name.StartsWith("txt_"));
				field.SetValue(ui, obj);
			} else {
				// Any other field type gets a fresh component of that type on its own object named
				// after the field.
				field.SetValue(ui, obj.AddComponent(field.FieldType));
			}
		}
		// The camera's rays start at its z and run toward +z, so z -10 puts the buttons at z 0
		// ahead of it.
		ui.UICamera.transform.position = new Vector3(0, 0, -10);

		GameObject sound = new GameObject("SoundController");
		sound.AddComponent<AudioSource>();
		SoundController soundController = sound.AddComponent<SoundController>();
		// These names are what AudioSource prints, as in "sound: click".
		soundController.clickSound = new AudioClip("click");
		soundController.scoreIncreaseSound = new AudioClip("score");
		soundController.catchCoinSound = new AudioClip("coin");

		player = new GameObject("Player");
		player.transform.position = PLAYFIELD;
		player.AddComponent<Rigidbody>();
		player.AddComponent<playerController>();

		buttons = new List<GameObject>();
		for (int i = 0; i < BUTTONS.GetLength(0); i++) {
			GameObject button = new GameObject(BUTTONS[i, 0]);
			button.transform.parent = ((GameObject)typeof(UIController).GetField(BUTTONS[i, 1]).GetValue(ui)).transform;
			// Buttons are 2 apart on x, from -11 for i 0 to 11 for i 11, and their colliders are 1
			// wide, so a tap at one's position hits no neighbour.
			button.transform.position = new Vector3(2 * i - 11, 10, 0);
			button.AddComponent<Collider>();
			buttons.Add(button);
		}
	}

	private static void run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float number = 0;
		// This holds only for exactly two words whose second parses as an invariant float, so
		// "wait 0,5" falls to the unknown-command branch.
		bool hasNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		switch(words.Length > 0 ? words[0] : "") {
		case "tap" when words.Length <= 2:
			// For a plain "tap" the predicate is false for all buttons, so button is null and the
			// tap lands on empty screen.
			GameObject button = buttons.FirstOrDefault(obj => words.Length == 2 && obj.name == words[1]);
			if (words.Length == 2 && button == null) {
				Console.WriteLine("no button " + words[1]);
				return;
			}
			Input.mousePosition = button != null ? button.transform.position : EMPTY_SCREEN;
			// Press and release go into separate frames, so Update sees GetKeyDown in one frame
			// and GetKeyUp in the next.
			Engine.Frame(down: KeyCode.Mouse0);
			Engine.Frame(up: KeyCode.Mouse0);
			break;
		case "back" when words.Length == 1:
			Engine.Frame(down: KeyCode.Escape);
			Engine.Frame(up: KeyCode.Escape);
			break;
		case "bar" when words.Length == 1:
			touch("Bar");
			break;
		case "coin" when words.Length == 1:
			touch("Coin");
			break;
		case "fall" when words.Length == 1:
			touch("DeadZone");
			break;
		case "tilt" when hasNumber:
			// The value stays set, so it keeps steering in later frames until another tilt command
			// changes it.
			Input.acceleration = new Vector3(number, 0, 0);
			Engine.Frame();
			break;
		case "wait" when hasNumber:
			// At the stub's fixed step of 1/32, "wait 0.5" runs 16 frames and "wait 0" runs none.
			for (float time = 0; time < number; time += Time.deltaTime)
				Engine.Frame();
			break;
		// Known commands with the wrong number of words also end up here.
		default:
			Console.WriteLine("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Each call leaves a new object in the scene, and its name picks the case in
	/// playerController's OnTriggerEnter.
	/// </summary>
	private static void touch(string name) {
		GameObject thing = new GameObject(name);
		thing.transform.position = PLAYFIELD;
		Engine.Touch(player, thing.AddComponent<Collider>());
		Engine.Frame();
	}

	/// <summary>
	/// Newlines in texts are printed as \n so that each text mesh stays on one line.
	/// </summary>
	private static void show() {
		foreach (FieldInfo field in FIELDS.Where(field => field.FieldType == typeof(TextMesh))) {
			TextMesh mesh = (TextMesh)field.GetValue(ui);
			if (mesh.gameObject.activeInHierarchy && mesh.GetComponent<Renderer>().enabled && !string.IsNullOrEmpty(mesh.text))
				Console.WriteLine(field.Name + ": " + mesh.text.Replace("\n", "\\n"));
		}
		Console.WriteLine("shown: " + string.Join(" ", FIELDS.Where(field => field.FieldType == typeof(GameObject))
			.Select(field => (GameObject)field.GetValue(ui)).Where(obj => obj.activeInHierarchy).Select(describe)));
		Console.WriteLine("buttons: " + string.Join(" ", buttons.Where(obj => obj.activeInHierarchy).Select(obj => obj.name)));
		// GameTests cuts the output into screens after each "player:" line, so this has to stay
		// the last line of a screen.
		Console.WriteLine("player: " + playerController.currentState + ", velocity " + player.GetComponent<Rigidbody>().velocity);
	}

	private static string describe(GameObject obj) {
		// Only x is read, so an object counts as unscaled when its x scale is 1; for example a
		// faded Tutorial prints "Tutorial(scale 0, alpha 0)".
		float scale = obj.transform.localScale.x;
		float alpha = obj.GetComponent<Renderer>().alpha;
		return obj.name + (scale == 1 && alpha == 1 ? "" : string.Format(CultureInfo.InvariantCulture, "(scale {0:0.##}, alpha {1:0.##})", scale, alpha));
	}
}
