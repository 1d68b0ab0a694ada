// The host's part of Stump It, as the Unity player would do it: it loads MainMenu and runs frames
// for the commands typed on standard input (see the README for the commands).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {
	public static void Start() {
		Host.Reset();
		Host.AddScene("MainMenu", Scenes.MainMenu);
		Host.AddScene("levelSelection", Scenes.LevelSelection);
		Host.AddScene("database", Scenes.Database);
		Host.AddScene("Stadium_01_Low3-stumpit", Scenes.Stadium);
		// LoadLevel only queues the scene, which is built at the end of the first frame, so the
		// second frame is the one that sends Start to the menu's scripts.
		Application.LoadLevel("MainMenu");
		Frames(2);
	}

	static void Frames(int count) {
		for(int i = 0; i < count && !Host.quit; i++) {
			Host.Frame();
		}
	}

	public static void Run(string line) {
		string[] words = line.Trim().Split(' ');
		// Each word after the command becomes a number; a word that does not parse gives 0, and a
		// missing one throws, which Main reports as a bad command.
		float[] n = words.Skip(1).Select(w => { float f; float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out f); return f; }).ToArray();
		switch(words[0]) {
		case "click":
			Host.Mouse(n[0], n[1], true);
			Frames(1);
			Host.Mouse(n[0], n[1], false);
			Frames(1);
			break;
		case "drag":
			// Six held positions from the first point to the second, then a release: drag 0 0 100
			// 50 presses at x 0, 20, 40, 60, 80 and 100.
			for(int i = 0; i <= 5; i++) {
				Host.Mouse(n[0] + (n[2] - n[0]) * i / 5, n[1] + (n[3] - n[1]) * i / 5, true);
				Frames(1);
			}
			Host.Mouse(n[2], n[3], false);
			Frames(1);
			break;
		case "tap":
			Host.Touch(TouchPhase.Began, n[0], n[1], 0, 0);
			Frames(1);
			Host.Touch(TouchPhase.Ended, n[0], n[1], 0, 0);
			Frames(1);
			break;
		case "swipe":
			Host.Touch(TouchPhase.Began, n[0], n[1], 0, 0);
			Frames(1);
			// Unlike drag, the last two numbers are an offset, not an end point, and each Moved
			// step carries a fifth of it as its delta.
			for(int i = 1; i <= 5; i++) {
				Host.Touch(TouchPhase.Moved, n[0] + n[2] * i / 5, n[1] + n[3] * i / 5, n[2] / 5, n[3] / 5);
				Frames(1);
			}
			Host.Touch(TouchPhase.Ended, n[0] + n[2], n[1] + n[3], 0, 0);
			Frames(1);
			break;
		case "key":
			KeyCode key;
			if(!Enum.TryParse(words.Last(), true, out key)) {
				Host.Print("unknown key " + words.Last());
				break;
			}
			Host.Key(key);
			Frames(3);
			break;
		case "wait":
			// Seconds become frames at 30 per second: wait 1.5 runs 45 frames.
			Frames((int)Math.Round(n[0] / Host.frameTime));
			break;
		case "waitfor":
			// Drops the 8 characters of "waitfor " and keeps the rest of the line, spaces
			// included.
			string text = line.Trim().Substring(8);
			bool found = false;
			// Runs at most 1800 frames and searches only the lines logged during the latest frame,
			// so a line printed before the command does not count.
			for(int i = 0; i < 60 / Host.frameTime && !found && !Host.quit; i++) {
				int seen = Host.log.Count;
				Frames(1);
				found = Host.log.Skip(seen).Any(l => l.Contains(text));
			}
			if(!found) {
				Host.Print("waitfor: \"" + text + "\" not seen in 60 s");
			}
			break;
		case "pref":
			int value;
			// Skips "pref ", the key and one space; a value that is not an integer is stored as a
			// string, with a typed \n turned into a line break.
			string v = line.Trim().Substring(6 + words[1].Length);
			if(int.TryParse(v, out value)) {
				PlayerPrefs.SetInt(words[1], value);
			}
			else {
				PlayerPrefs.SetString(words[1], v.Replace("\\n", "\n"));
			}
			break;
		case "show":
			// Written straight to output, so it does not enter the log that waitfor searches and
			// is never folded with a repeated line.
			Host.output(Host.Show().TrimEnd());
			break;
		case "":
			break;
		default:
			Host.Print("unknown command: " + line);
			break;
		}
	}
}

static class Program {
	static void Main() {
		Game.Start();
		string line;
		while(!Host.quit && (line = Console.ReadLine()) != null) {
			try {
				Game.Run(line);
			}
			catch(Exception) {
				Host.Print("bad command: " + line);
			}
		}
	}
}
