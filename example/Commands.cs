// The player's input as typed commands: open a window, tap a button, swipe on the battle pad,
// send a message, wait, show the active tree.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Example {
	public static class Commands {
		public const string Usage = "commands: open <prefab> [parent path] | tap <path> | swipe up|down|left|right | send <path> <Method> [arg] | wait <seconds> | show [path] | quit";

		/// <summary>Runs one command line; what it shows is printed through the engine.</summary>
		public static void Run(string line) {
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) return;
			try {
				switch (w[0]) {
				case "open": Open(w[1], w.Length > 2 ? w[2] : "Set_UI"); break;
				case "tap":
					if (!Host.Tap(Find(w[1]))) Host.Print("not tappable: " + w[1]);
					Host.Frame();
					break;
				case "swipe": Swipe(w[1]); break;
				case "send":
					GameObject target = Find(w[1]);
					if (w.Length > 3) target.SendMessage(w[2], Arg(string.Join(" ", w.Skip(3))));
					else target.SendMessage(w[2]);
					Host.Frame();
					break;
				case "wait": Host.Step(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "show": Host.Print(Show(w.Length > 1 ? Find(w[1]) : null).TrimEnd('\n')); break;
				case "quit": Application.Quit(); break;
				default: Host.Print(Usage); break;
				}
			} catch (Exception e) {
				Host.Print("error: " + e.Message);
			}
		}

		/// <summary>An active object by name or path, such as "ItemWindow" or "allItemScroll/3".</summary>
		public static GameObject Find(string path) {
			return GameObject.Find(path) ?? throw new ArgumentException("no active object " + path);
		}

		/// <summary>What a menu button of the home screen does: a window from its prefab, under a parent.</summary>
		public static GameObject Open(string prefab, string parent) {
			string path = prefab.Contains("/") ? prefab : FindPrefab(prefab);
			GameObject asset = Resources.Load<GameObject>(path) ?? throw new ArgumentException("no prefab " + prefab);
			GameObject w = UnityEngine.Object.Instantiate(asset);
			w.transform.SetParent(Find(parent).transform);
			Host.Frame();
			return w;
		}

		static string FindPrefab(string name) {
			string root = Path.Combine(Resources.Root, "Prefabs");
			string file = Directory.GetFiles(root, name + ".json", SearchOption.AllDirectories).FirstOrDefault()
				?? throw new ArgumentException("no prefab " + name);
			return Path.GetRelativePath(Resources.Root, file).Replace('\\', '/').Replace(".json", "");
		}

		/// <summary>Press on the battle pad, drag 100 units that way, release.</summary>
		public static void Swipe(string direction) {
			GameObject pad = Find("padBg");
			Vector3 from = pad.transform.position;
			Vector3 by = direction switch {
				"up" => new Vector3(0, 100), "down" => new Vector3(0, -100),
				"left" => new Vector3(-100, 0), "right" => new Vector3(100, 0),
				_ => throw new ArgumentException("swipe up, down, left or right"),
			};
			Host.SetPointer(from, true); Host.Frame();
			Host.SetPointer(from + by, true); Host.Frame();
			Host.SetPointer(from + by, false); Host.Frame();
		}

		static object Arg(string s) {
			if (int.TryParse(s, out int i)) return i;
			if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
			return s;
		}

		/// <summary>The active tree: names, texts, sprite names, switched-off images and buttons, animator triggers.</summary>
		public static string Show(GameObject root) {
			var sb = new StringBuilder();
			if (root != null) Dump(root, 0, sb);
			else foreach (GameObject g in Host.Roots) if (g.activeSelf) Dump(g, 0, sb);
			return sb.ToString();
		}

		static void Dump(GameObject g, int depth, StringBuilder sb) {
			sb.Append(new string(' ', depth * 2)).Append(g.name);
			if (g.GetComponent<Text>() is Text t && t.text.Length > 0) sb.Append(" \"").Append(t.text.Replace("\r", "").Replace("\n", "\\n")).Append('"');
			if (g.GetComponent<Image>() is Image img) {
				if (img.sprite != null && img.sprite.name.Length > 0) sb.Append(" [").Append(img.sprite.name).Append(']');
				if (!img.enabled) sb.Append(" (image off)");
			}
			if (g.GetComponent<Button>() is Button b && (!b.enabled || !b.interactable)) sb.Append(" (button off)");
			if (g.GetComponent<Slider>() is Slider s) sb.Append(" =").Append(s.value.ToString("0.0", CultureInfo.InvariantCulture));
			if (g.GetComponent<Animator>() is Animator a && a.lastTrigger != null) sb.Append(" <").Append(a.lastTrigger).Append('>');
			sb.Append('\n');
			foreach (Transform c in g.transform) if (c.gameObject.activeSelf) Dump(c.gameObject, depth + 1, sb);
		}
	}
}
