// The example that plays the engine's part, and no more: it builds the scenes (Scenes.cs), runs the
// frames and reads typed commands, one a line, from standard input:
//   tap PATH [N]   presses the button at PATH N times, running one frame after each press
//   wait SECONDS   runs that many seconds of frames
//   screen         prints each active Text, Slider, Button and Image sprite with its path
//   quit           quits (so does the end of input)
// The saves go to the folder given as the first argument, else to the engine's own folder.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {
	public static void Main(string[] args) {
		start(args.Length > 0 ? args[0] : null);
		while (run(Console.ReadLine() ?? "quit")) {
		}
	}

	// Opens the game as the engine does: the "Loader" scene, which goes on to the game.
	public static void start(string saves) {
		Engine.quit();
		if (saves != null) {
			Application.persistentDataPath = saves;
		}
		Scenes.register();
		SceneManager.LoadScene("Loader");
		frames(3);
	}

	public static bool run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "tap" && words.Length > 1) {
			for (int i = 0; i < (words.Length > 2 ? int.Parse(words[2]) : 1); i++) {
				tap(words[1]);
				frames(1);
			}
		} else if (command == "wait" && words.Length > 1) {
			frames((int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * Engine.framesPerSecond));
		} else if (command == "screen") {
			foreach (GameObject root in Engine.rootObjects) {
				print(root.transform, root.name);
			}
		} else if (command == "quit") {
			Engine.quit();
			return false;
		} else {
			Console.WriteLine("commands: tap PATH [N], wait SECONDS, screen, quit");
		}
		return true;
	}

	static void frames(int count) {
		for (int i = 0; i < count; i++) {
			Engine.frame();
		}
	}

	static void tap(string path) {
		string[] parts = path.Split('/', 2);
		foreach (GameObject root in Engine.rootObjects) {
			Transform found = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
			if (root.name == parts[0] && found != null && found.gameObject.activeInHierarchy && found.gameObject.GetComponent<Button>() != null) {
				Button button = found.gameObject.GetComponent<Button>();
				if (button.interactable) {
					button.onClick.Invoke();
				} else {
					Console.WriteLine(path + " is not interactable");
				}
				return;
			}
		}
		Console.WriteLine("no button on screen at " + path);
	}

	static void print(Transform transform, string path) {
		GameObject g = transform.gameObject;
		if (!g.activeSelf) {
			return;
		}
		Text text = g.GetComponent<Text>();
		Slider slider = g.GetComponent<Slider>();
		Button button = g.GetComponent<Button>();
		Image image = g.GetComponent<Image>();
		if (text != null) {
			Console.WriteLine(path + ": " + text.text.Replace("\n", " / "));
		}
		if (slider != null) {
			Console.WriteLine(FormattableString.Invariant($"{path}: slider {slider.value:0.##} of {slider.minValue} to {slider.maxValue}"));
		}
		if (button != null) {
			Console.WriteLine(path + ": button" + (button.interactable ? "" : ", not interactable"));
		} else if (image != null && image.sprite != null) {
			Console.WriteLine(path + ": image " + image.sprite.name);
		}
		foreach (Transform child in transform) {
			print(child, path + "/" + child.gameObject.name);
		}
	}
}
