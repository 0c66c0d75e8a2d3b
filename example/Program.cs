// The host's part, as Unity would do it: loads scene 0, then runs frames from the commands
// typed on standard input, a command a line, and prints the screen after each.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {
	const string Commands = "commands: click LABEL [#N], fire, type TEXT, key Return, wait SECONDS, quit";

	public static void Main() {
		Scenes.Register();
		Engine.Load(0);
		Step();
		Print();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && line != "quit") {
			// Splitting into at most two parts keeps the rest of the line as one argument, so
			// "type Ann Lee" types "Ann Lee". An empty line leaves words[0] empty and gets the
			// command list.
			string[] words = line.Trim().Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : "";
			// A " #" at index 0 would leave no label, so only mark > 0 counts as a number suffix.
			int mark = arg.LastIndexOf(" #");
			int number = 1;
			KeyCode key;
			float seconds;
			// A suffix that does not parse, as in "click Red #x", sends the whole command to the
			// command list, not to a click.
			if (words[0] == "click" && arg != "" && (mark <= 0 || int.TryParse(arg.Substring(mark + 2), out number))) {
				Engine.clickNumber = number;
				Engine.click = mark > 0 ? arg.Substring(0, mark) : arg;
				Step();
			} else if (words[0] == "fire") {
				Engine.button = "Fire1";
				Step();
			} else if (words[0] == "type") {
				Engine.typed = arg;
				Step();
			} else if (words[0] == "key" && Enum.TryParse(arg, out key)) {
				Engine.key = key;
				Step();
			} else if (words[0] == "wait" && float.TryParse(arg, out seconds)) {
				// Waiting runs whole frames of Engine.step each, and stops early once a frame
				// quits.
				for (float t = 0; t < seconds && !Engine.quit; t += Engine.step) {
					Step();
				}
			} else {
				Console.WriteLine(Commands);
				// An unknown command prints only the command list, with no frame and no screen.
				continue;
			}
			Print();
		}
	}

	// One frame; after a scene load, one more, so that the new scene has started and drawn.
	static void Step() {
		int level = Application.loadedLevel;
		Engine.Frame();
		// A changed level means this frame loaded another scene.
		if (Application.loadedLevel != level) {
			Engine.Frame();
		}
	}

	static void Print() {
		Console.WriteLine("== scene " + Application.loadedLevel);
		foreach (string line in Engine.lines) {
			Console.WriteLine(line);
		}
		foreach (GUIText t in Object.FindObjectsOfType(typeof(GUIText))) {
			if (!string.IsNullOrEmpty(t.text)) {
				Console.WriteLine(t.gameObject.name + " text: " + t.text + " " + t.color);
			}
		}
		foreach (TextMesh t in Object.FindObjectsOfType(typeof(TextMesh))) {
			if (!string.IsNullOrEmpty(t.text)) {
				Console.WriteLine(t.gameObject.name + " text: " + t.text);
			}
		}
		foreach (Renderer r in Object.FindObjectsOfType(typeof(Renderer))) {
			Console.WriteLine(r.gameObject.name + " material: " + r.material.name + " " + r.material.color);
		}
		foreach (Rigidbody body in Object.FindObjectsOfType(typeof(Rigidbody))) {
			Console.WriteLine(body.gameObject.name + " at " + body.position);
		}
	}
}
