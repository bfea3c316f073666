// The player: does the host's part of Unity for the game's scripts. It loads the scenes, runs the frames,
// takes the keyboard and mouse from standard input and prints what the screen shows.
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

public static class Player {
	public static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "0");
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	// A new game in the given scene (a number, or "web" for the web main menu).
	public static void Start(string scene) {
		Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 1024;
		Screen.height = 768;
		Engine.Reset();
		Scenes.web = scene == "web";
		Engine.scenes = Scenes.All;
		Engine.Load(Scenes.web ? 0 : int.Parse(scene));
	}

	public static void Command(string line) {
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0 || w[0].StartsWith("#")) return;
		switch(w[0]) {
			case "wait":
				Frames(w.Length > 1 ? int.Parse(w[1]) : 1);
				break;
			case "mouse":
				Mouse(w);
				break;
			case "click":
				Mouse(w);
				Engine.click = true;
				break;
			case "hold":
				Mouse(w);
				Engine.mouseHeld = true;
				Frames(int.Parse(w[3]));
				Engine.mouseHeld = false;
				break;
			case "press":
				Engine.buttons.Add(w[1]);
				Engine.buttonsDown.Add(w[1]);
				Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				Engine.buttons.Remove(w[1]);
				break;
			case "axis":
				Engine.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
				Frames(int.Parse(w[3]));
				Engine.axes.Remove(w[1]);
				break;
			case "screen":
				Show();
				break;
			default:
				Console.WriteLine("unknown command: " + line.Trim());
				break;
		}
	}

	static void Mouse(string[] w) {
		Engine.mouseX = float.Parse(w[1], CultureInfo.InvariantCulture);
		Engine.mouseY = float.Parse(w[2], CultureInfo.InvariantCulture);
	}

	static void Frames(int count) {
		for(int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	static void Show() {
		foreach(string drawn in Engine.lastFrame) Console.WriteLine(drawn);
		foreach(GameObject o in Engine.objects) {
			MeshRenderer mesh = o.GetComponent<MeshRenderer>();
			if(mesh != null && mesh.enabled) {
				Vector3 p = o.transform.position;
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "mesh {0} {1:0.##},{2:0.##},{3:0.##}", o.name, p.x, p.y, p.z));
			}
			GUITexture gui = o.GetComponent<GUITexture>();
			if(gui != null) Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "guitexture {0} {1:0.##}", o.name, Math.Round(gui.color.a, 2) + 0.0));
		}
	}
}
