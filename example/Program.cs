// Does the engine's part: builds the scene that the scripts look up by name, runs one frame per
// line of standard input (the keys that went down in it) and prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.UI;

Scene.Build();
string line;
while ((line = Console.ReadLine()) != null) {
	Engine.RunFrame(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
	Scene.Print();
	System.Threading.Thread.Sleep(16);
}

public static class Scene {
	// Horse i gallops with the letters at 2i (left) and 2i + 1 (right).
	public const string horseKeys = "qwertyuiasdfghjk";

	public static void Build() {
		new GameObject("LogoImage").AddComponent<Renderer>();
		new GameObject("FinalScores").AddComponent<Renderer>();
		new GameObject("Final").AddComponent<Canvas>();
		GameObject clock = new GameObject("Timer");
		clock.AddComponent<Text>();
		clock.AddComponent<timer>();
		for (int i = 0; i < 8; i++) {
			GameObject theHorse = new GameObject("Horse" + i);
			theHorse.transform.position = new Vector3(-8.22f, i, 0f);
			theHorse.AddComponent<Animator>();
			Horse horse = theHorse.AddComponent<Horse>();
			horse.leftKey = horseKeys[2 * i].ToString();
			horse.rightKey = horseKeys[2 * i + 1].ToString();
		}
		for (int i = 0; i < 8; i++) {
			new GameObject("Place" + i).AddComponent<Text>();
			new GameObject("Score" + i).AddComponent<Text>();
		}
		new GameObject("Game").AddComponent<Main>();
	}

	public static string TextOf(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

	public static void Print() {
		string screen = "Timer " + TextOf("Timer") + (GameObject.Find("LogoImage").GetComponent<Renderer>().enabled ? " logo" : "") + " x:";
		for (int i = 0; i < 8; i++) {
			screen += " " + GameObject.Find("Horse" + i).transform.position.x.ToString("0.00");
		}
		Console.WriteLine(screen);
		if (GameObject.Find("Final").GetComponent<Canvas>().enabled) {
			for (int i = 0; i < 8; i++) {
				Console.WriteLine("  Horse" + i + ": " + TextOf("Place" + i) + " " + TextOf("Score" + i));
			}
		}
	}
}
