// The scenes "Loader", "Resume" and "Scene", built in code as the engine would load them from their
// files: each root is built inactive, its [SerializeField] fields are set, then it is activated.
// Art and sounds are missing: sprites and clips are blank placeholders with the names the code asks for.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Scenes {
	/// <summary>
	/// Holds the roots made by root() since the last activate(). A builder fills them while they
	/// are inactive, so no Awake runs until every [SerializeField] field has been set.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();

	public static void register() {
		// Each scene name maps to its builder; these are the names that Host and the game's loader
		// ask for.
		SceneManager.scenes["Loader"] = loader;
		SceneManager.scenes["Resume"] = resume;
		SceneManager.scenes["Scene"] = game;
	}

	// The persistent managers, the message panels, the music and the loader that opens the game.
	static void loader() {
		// Loader's Start can read DataManager.instance because Start waits for the first frame,
		// after every root here has been activated and has run Awake.
		root("DataManager").AddComponent<DataManager>();
		GameObject sounds = root("SoundManager");
		sounds.AddComponent<AudioSource>();
		set(sounds.AddComponent<SoundManager>(), "_tap", clip("tap"), "_buy", clip("buy"), "_levelUp", clip("levelUp"), "_levelUp2", clip("levelUp2"),
			"_locked", clip("locked"), "_coins", new[] { clip("coin1"), clip("coin2") });
		root("EnemyOwn").AddComponent<EnemyOwn>();
		GameObject rate = root("Rate");
		set(rate.AddComponent<Rate>(), "rateButton", button(rate, "Rate"), "closeButton", button(rate, "Close"));
		GameObject settings = root("Settings");
		Button sound = button(settings, "Sound"), music = button(settings, "Music");
		set(settings.AddComponent<Settings>(), "soundButton", sound, "soundText", text(sound.gameObject, "Text"), "musicButton", music,
			"musicText", text(music.gameObject, "Text"), "rateButton", button(settings, "Rate"), "shareButton", button(settings, "Share"),
			"removeAdsButton", button(settings, "RemoveAds"), "restoreButton", button(settings, "Restore"), "resetButton", button(settings, "Reset"),
			"closeButton", button(settings, "Close"));
		root("StubManager").AddComponent<StubManager>();
		root("IapManager").AddComponent<IapManager>();
		set(root("FMSpriteManager").AddComponent<FMSpriteManager>(), "generic", sprites("play", "pause"), "userFlags", sprites("100"),
			"enemyFlags", sprites(new[] { "usa", "russia" }.Concat(Enumerable.Range(0, 14).Select(i => i.ToString())).ToArray()));
		// The message component sits on the root and only its "Panel" child starts hidden, so the
		// component keeps running Update while nothing is shown.
		GameObject message = root("CustomMessage"), panel = hidden(message);
		set(message.AddComponent<CustomMessage>(), "panel", panel, "messageText", text(panel, "Text"));
		GameObject levelUp = root("LevelUpMessage");
		panel = hidden(levelUp);
		set(levelUp.AddComponent<LevelUpMessage>(), "panel", panel, "messageText", text(panel, "Text"), "closeButton", button(panel, "Close"));
		GameObject player = root("Music");
		// The clip is set before activation because MusicPlayer's Awake fetches this AudioSource,
		// loops it and plays it.
		player.AddComponent<AudioSource>().clip = clip("music");
		player.AddComponent<MusicPlayer>();
		root("Loader").AddComponent<Loader>();
		activate();
	}

	// The welcome back screen.
	static void resume() {
		GameObject canvas = root("Canvas");
		set(canvas.AddComponent<ResumeController>(), "coinsText", text(canvas, "Reward"), "takeItButton", button(canvas, "TakeIt"), "x2Button", button(canvas, "x2"));
		activate();
	}

	// The game: its screen, the unit panels, the league table, the shed, the coin rain and the App.
	static void game() {
		GameObject canvas = root("Canvas");
		GameObject prefabs = node(canvas, "Prefabs");
		// The templates live under an inactive node, and the engine's Update and physics only see
		// active objects, so the coin templates never fall.
		prefabs.SetActive(false);
		// This layout is what MachineView.refresh looks up by path: an Image root, Name and Own
		// texts, Capacity and Price images that each have a Text child, and Buy and Sell buttons.
		GameObject row = image(prefabs, "Row").gameObject;
		text(row, "Name");
		text(row, "Own");
		text(image(row, "Capacity").gameObject, "Text");
		text(image(row, "Price").gameObject, "Text");
		button(row, "Buy");
		button(row, "Sell");

		// Order matters here: MachineView uses a panel's index as its branch, 0 army, 1 air force
		// and 2 navy.
		GameObject[] panels = { node(canvas, "Army"), node(canvas, "Airforce"), node(canvas, "Navy") };
		Button pause = button(canvas, "Pause"), armyTab = button(canvas, "ArmyTab"), airforceTab = button(canvas, "AirforceTab"), navyTab = button(canvas, "NavyTab");
		image(pause.gameObject, "Image", "pause");
		SceneView view = set(canvas.AddComponent<SceneView>(), "currentLevelText", text(canvas, "Timer"), "currentLevelSlider", slider(canvas, "LevelSlider"),
			"totalCoinsText", text(canvas, "Coins"), "coinsPerSecondText", text(canvas, "PerSecond"), "clickerButton", button(canvas, "Earn"),
			"pauseButton", pause, "settingsButton", button(canvas, "Settings"), "x2Slider", slider(canvas, "x2Slider"),
			"x2RewardedVideoButton", button(canvas, "x2"), "ownedArmyText", text(armyTab.gameObject, "Owned"),
			"ownedAirforceText", text(airforceTab.gameObject, "Owned"), "ownedNavyText", text(navyTab.gameObject, "Owned"),
			"armyTabButton", armyTab, "airforceTabButton", airforceTab, "navyTabButton", navyTab, "unitPanels", panels);

		GameObject table = node(canvas, "Table");
		// One row per team, named from Row1 upward, each with ten columns. Flag holds an Image and
		// every other column a Text, each under a child named after the column.
		GameObject[] rows = new GameObject[Data.totalTeams];
		for (int i = 0; i < rows.Length; i++) {
			rows[i] = node(table, "Row" + (i + 1));
			foreach (string column in new[] { "Rank", "Flag", "Squad", "Tank", "SAM", "Jet", "Helicopter", "Submarine", "Carrier", "Points" }) {
				if (column == "Flag") {
					image(node(rows[i], column), "Image");
				} else {
					text(node(rows[i], column), "Text");
				}
			}
		}

		// The shed's big coin shows the "bigcoin" sprite, while its copies come from a template
		// that falls at full gravity.
		GameObject shed = node(canvas, "Shed");
		set(shed.AddComponent<Shed>(), "originalBigCoin", image(shed, "BigCoin", "bigcoin").gameObject, "bigCoinPrefab", body(prefabs, "BigCoin", 1),
			"bigCoinPanel", node(shed, "BigCoins"));
		// Rain's coins fall at a tenth of the big coins' gravity, and the rain node is given for
		// both coinPanel and spawnerPanel.
		GameObject rain = node(canvas, "Rain");
		set(rain.AddComponent<Rain>(), "coinPrefab", body(prefabs, "Coin", 0.1f), "coinPanel", rain, "spawnerPanel", rain);
		// The Collector's trigger lies across the screen's bottom edge, below where coins are seen.
		GameObject collector = node(canvas, "Collector");
		collector.transform.position = new Vector3(0, -8);
		collector.AddComponent<Collector>();
		Collider2D box = collector.AddComponent<Collider2D>();
		box.isTrigger = true;
		// Coins carry a box from body(), so physics calls Collector's OnTriggerEnter2D once each
		// time a coin's box first overlaps this one.
		box.size = new Vector2(100, 2);

		GameObject appObject = root("App");
		// App's view and controller slots are public, so they are filled directly. MvcBehaviour
		// finds this App by searching the scene, so it must be in the loaded scene.
		App app = appObject.AddComponent<App>();
		app.view.sceneView = view;
		app.view.table = set(table.AddComponent<Table>(), "rowPanels", rows);
		app.view.machine = set(node(canvas, "Units").AddComponent<MachineView>(), "rowPrefab", row, "unitPanels", panels);
		app.controller.sceneController = appObject.AddComponent<SceneController>();
		app.controller.machineController = appObject.AddComponent<MachineController>();
		activate();
	}

	/// <summary>
	/// Because the object is inactive from the start, components added afterwards stay unwoken
	/// until Engine.activate calls Awake on them at first activation.
	/// </summary>
	static GameObject root(string name) {
		GameObject g = new GameObject(name);
		g.SetActive(false);
		roots.Add(g);
		return g;
	}

	static void activate() {
		foreach (GameObject g in roots) {
			g.SetActive(true);
		}
		// Clearing the list means the next builder activates only its own roots.
		roots.Clear();
	}

	static GameObject node(GameObject parent, string name) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		return g;
	}

	static GameObject hidden(GameObject parent) {
		GameObject panel = node(parent, "Panel");
		panel.SetActive(false);
		return panel;
	}

	static Text text(GameObject parent, string name) => node(parent, name).AddComponent<Text>();

	static Slider slider(GameObject parent, string name) => node(parent, name).AddComponent<Slider>();

	static Image image(GameObject parent, string name, string sprite = null) {
		Image image = node(parent, name).AddComponent<Image>();
		image.sprite = sprite == null ? null : new Sprite { name = sprite };
		return image;
	}

	/// <summary>
	/// Every button is built on an Image object, so it can be coloured like one; Host's listing
	/// prints it as a button rather than an image.
	/// </summary>
	static Button button(GameObject parent, string name) => image(parent, name).gameObject.AddComponent<Button>();

	// A coin prefab: a falling body with an image and a box.
	static GameObject body(GameObject parent, string name, float gravity) {
		GameObject g = image(parent, name, "coin").gameObject;
		g.AddComponent<Rigidbody2D>().gravityScale = gravity;
		g.AddComponent<Collider2D>();
		return g;
	}

	static AudioClip clip(string name) => new AudioClip { name = name };

	static Sprite[] sprites(params string[] names) => names.Select(n => new Sprite { name = n }).ToArray();

	// Sets a component's fields, private [SerializeField] ones included, by name and value.
	static T set<T>(T target, params object[] fields) {
		// Fields come in name and value pairs, so ("panel", panel, "messageText", text) sets two
		// fields; an odd count fails on the missing value.
		for (int i = 0; i < fields.Length; i += 2) {
			// GetField on the component's own type finds its private fields but not private fields
			// declared in a base class. A name that matches nothing gives null, and this line then
			// throws.
			target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
		}
		// Returning the target lets a builder keep the component, as game() does with SceneView
		// and Table.
		return target;
	}
}
