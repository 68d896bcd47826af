// The start: plays the engine's part, loads 00Splash and drives the game with typed commands (tap, swipe, type, wait, screen, quit).
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static partial class PkStart {
	/// <summary>
	/// Started at most once, and only when PK_SERVICE_URL is unset: the ??= reuses an existing
	/// server.
	/// </summary>
	static PkServer server;

	public static void Boot () {
		string url = Environment.GetEnvironmentVariable("PK_SERVICE_URL");
		if (string.IsNullOrEmpty(url))
			url = (server ??= PkServer.Start(0)).Url;
		// service_path is set before 00Splash loads, so every service call made by scene objects
		// uses this URL.
		PkData.service_path = url;
		Host.Load("00Splash");
	}

	public static void Tap (string name) {
		// Takes the first active object whose name matches exactly. Buttons are named after their
		// class, so duplicates resolve to the first one found.
		GameObject g = Host.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		if (!g) {
			Console.WriteLine("no active " + name);
			return;
		}
		Vector3 p = Camera.main.WorldToScreenPoint(g.transform.position);
		Host.MouseDown(p.x, p.y);
		// Down and up happen on separate frames, so PkInputManager sees GetMouseButtonDown and
		// GetMouseButtonUp one after the other. Releasing at the same point makes Hit return the
		// same button, so Activate runs.
		Host.Frame();
		Host.MouseUp(p.x, p.y);
		Host.Run(10);
	}

	public static void Swipe (float x1, float y1, float x2, float y2) {
		Host.MouseDown(x1, y1);
		Host.Frame();
		for (int i = 1; i <= 5; i++) {
			// Five steps, each a fifth of the way. From (100, 100) to (100, 600) the y values are
			// 200, 300, 400, 500 and 600. PkPlay only shoots on a swipe of at least 30 pixels.
			Host.MouseMove(x1 + (x2 - x1) * i / 5, y1 + (y2 - y1) * i / 5);
			Host.Frame();
		}
		Host.MouseUp(x2, y2);
		Host.Run(10);
	}

	public static void Type (string text) {
		TouchScreenKeyboard k = Host.Keyboard;
		if (k == null) {
			Console.WriteLine("no keyboard");
			return;
		}
		k.text = text;
		Host.Frame();
		// The text is set and one frame runs before the keyboard closes, so the game can read the
		// text while it is still active.
		k.active = false;
		Host.Run(5);
	}

	// On screen: active, not scaled to nothing, inside the main camera's view.
	static bool Seen (GameObject g) {
		if (!g.activeInHierarchy)
			return false;
		Vector3 s = g.transform.lossyScale;
		if (s.x == 0 || s.y == 0)
			return false;
		// Without a main camera the point counts as (0, 0), which is inside the screen.
		Vector3 p = Camera.main ? Camera.main.WorldToScreenPoint(g.transform.position) : Vector3.zero;
		return p.x >= 0 && p.y >= 0 && p.x <= UnityEngine.Screen.width && p.y <= UnityEngine.Screen.height;
	}

	static string Spell (PkText t) {
		// Characters are sorted by x, so the letters read left to right. Each gives the name of
		// its first active glyph child, alpha before num, or a space when none is active.
		return string.Concat(t.charObj.Where(c => c && c.activeSelf).OrderBy(c => c.transform.localPosition.x).Select(c => {
			PkChar pc = c.GetComponent<PkChar>();
			GameObject on = pc.alpha.Concat(pc.num).FirstOrDefault(k => k.activeSelf);
			return on ? on.name : " ";
		}));
	}

	static string Yellow (PkText t) {
		return t.color == PkText.PkFontColor.yellow ? " (yellow)" : "";
	}

	static bool InRow (Transform t) {
		// Walks up the parents, so the row itself and everything under it count as in a row.
		for (; t; t = t.parent)
			if (t.GetComponent<PkRankBox>())
				return true;
		return false;
	}

	public static string Screen () {
		StringBuilder sb = new StringBuilder("scene " + Host.Scene + "\n");
		GameObject[] seen = Host.Objects.Where(Seen).ToArray();
		sb.Append("buttons: " + string.Join(" ", seen.Where(g => g.GetComponent<PkButton>()).Select(g => g.name)) + "\n");
		foreach (GameObject g in seen) {
			PkRankBox row = g.GetComponent<PkRankBox>();
			if (row)
				sb.Append("row: " + Spell(row.txt_rank) + " | " + Spell(row.txt_name) + " | " + Spell(row.txt_score) + " | " +
					row.flag.flags.Where(f => f.activeSelf).Select(f => f.name).FirstOrDefault() + Yellow(row.txt_name) + "\n");
			// Row parts were already printed on the row line, so their texts and textures are
			// skipped here.
			if (InRow(g.transform))
				continue;
			PkText t = g.GetComponent<PkText>();
			if (t)
				sb.Append("text " + g.name + ": " + Spell(t) + Yellow(t) + "\n");
			Renderer r = g.GetComponent<Renderer>();
			if (r && r.enabled && r.materials.Any(m => m.mainTexture))
				sb.Append("texture " + g.name + ": " + string.Join(", ", r.materials.Select(m => m.mainTexture ? m.mainTexture.name : "-")) + "\n");
			Animation a = g.GetComponent<Animation>();
			if (a && a.playing != null)
				sb.Append("playing " + g.name + ": " + a.playing + "\n");
		}
		if (Host.GuiLabels.Count > 0)
			sb.Append("gui: " + string.Join(" | ", Host.GuiLabels) + "\n");
		return sb.ToString();
	}

	public static void Main () {
		Register();
		Boot();
		Host.Run(5);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splitting into at most two parts keeps the spaces inside the argument, so "type a b"
			// types "a b".
			string[] a = line.Trim().Split(' ', 2);
			string arg = a.Length > 1 ? a[1] : "";
			Console.WriteLine("> " + line.Trim());
			try {
			switch (a[0]) {
			case "tap": Tap(arg); break;
			case "swipe":
				// Fewer than four numbers raise IndexOutOfRangeException and a word that is not a
				// number raises FormatException. The catch below reports both as a bad command.
				float[] n = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
				Swipe(n[0], n[1], n[2], n[3]);
				break;
			case "type": Type(arg); break;
			case "wait": Host.RunSeconds(float.Parse(arg, CultureInfo.InvariantCulture)); break;
			case "screen": Console.Write(Screen()); break;
			case "quit": return;
			case "": break;
			default: Console.WriteLine("commands: tap NAME, swipe X1 Y1 X2 Y2, type TEXT, wait SECONDS, screen, quit"); break;
			}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("bad command: " + line);
			}
		}
	}
}
