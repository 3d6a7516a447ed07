// The start program: builds the scene and plays it from commands typed one a line, running 60 frames a
// second of game time between them (see README).
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main() {
		Scene.Build();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
		// The engine saves the preferences when the program ends.
		PlayerPrefs.Save();
	}

	public static void Command(string line) {
		string[] w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		try {
			switch (w[0]) {
				case "move": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
				case "press": Engine.Press(true); break;
				case "release": Engine.Press(false); break;
				case "key": Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1])); break;
				case "wait": Frames((int)Math.Round(Number(w[1]) / Engine.FrameTime)); return;
				case "screen": Screen.width = (int)Number(w[1]); Screen.height = (int)Number(w[2]); break;
				case "hit": Hit(w[1], w[2]); break;
				case "collide": Collide(GameObject.Find(w[1]), GameObject.Find(w[2])); break;
				case "show": Show(); return;
				default: Console.WriteLine("unknown command: " + w[0]); return;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException) {
			Console.WriteLine("cannot do: " + line);
			return;
		}
		Frames(1);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(int count) {
		for (int i = 0; i < count && !Engine.quit; i++) Engine.Frame();
	}

	// The flying axe (the last one thrown that still has its body) strikes the object with its head or handle.
	static void Hit(string name, string part) {
		GameObject axe = Engine.objects.FindLast(g => g.active && g.name == "Axe" && g.GetComponent<Rigidbody>() != null);
		GameObject target = GameObject.Find(name);
		axe.transform.position = target.transform.position;
		Engine.Collide(axe, axe.transform.Find(part).GetComponent<Collider>(), target, target.GetComponent<Collider>(), target.transform.position);
	}

	static void Collide(GameObject a, GameObject b) {
		Engine.Collide(a, a.GetComponent<Collider>(), b, b.GetComponent<Collider>(), a.transform.position);
	}

	// Every active object's position, and its size when not plain, its texture and its text.
	static void Show() {
		foreach (GameObject g in Engine.objects) {
			TextMesh text = g.GetComponent<TextMesh>();
			Renderer look = g.renderer;
			if (!g.active || (text == null && (look == null || !look.enabled))) continue;
			string line = g.name + " at " + g.transform.position;
			if (g.transform.localScale.x != 1 || g.transform.localScale.y != 1) line += " size " + g.transform.localScale;
			Quaternion turn = g.transform.rotation;
			if (turn != Quaternion.identity) line += " turned " + (2 * Math.Acos(Math.Min(1, Math.Abs(turn.w))) * 180 / Math.PI).ToString("0.0", CultureInfo.InvariantCulture) + " deg";
			if (look != null && look.enabled && look.material.mainTexture != null) line += " " + look.material.mainTexture.name;
			if (text != null) line += " \"" + text.text + "\"";
			Console.WriteLine(line);
		}
	}
}
