// Stand-in for the Unity player, not the engine: loads level 0 from the builders the host registers and
// plays it from typed commands, one a line: click NAME, drag FROM TO, key Escape, wait SECONDS, show.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Player
	{
		// Script exceptions so far; Unity logs them and goes on.
		public static int Errors;

		public static bool HasQuit { get { return Application.sQuit; } }

		// Forgets every object and loads level 0 (when a builder is given).
		public static void Start(params Action[] levels)
		{
			Errors = 0;
			Engine.Reset(levels);
		}

		public static void Run(TextReader input)
		{
			string line;
			while (!HasQuit && (line = input.ReadLine()) != null)
			{
				Console.WriteLine("> " + line);
				Command(line);
			}
		}

		public static void Command(string line)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			string verb = words.Length > 0 ? words[0] : "";
			if (verb == "click" && words.Length == 2 && Find(words[1], true) != null)
			{
				Vector3 at = ScreenPoint(Find(words[1], true));
				Press(at);
				Release(at);
			}
			else if (verb == "drag" && words.Length == 3 && Find(words[1], false) != null && Find(words[2], false) != null)
			{
				Vector3 from = ScreenPoint(Find(words[1], false)), to = ScreenPoint(Find(words[2], false));
				Press(from);
				for (int i = 1; i <= 5; i++)
				{
					Input.mousePosition = Vector3.Lerp(from, to, i / 5f);
					Engine.Frame();
				}
				Release(to);
			}
			else if (line.Trim() == "key Escape")
			{
				Input.sEscape = true;
				Engine.Frame();
			}
			else if (verb == "wait" && words.Length == 2)
			{
				for (int i = (int)Math.Round(double.Parse(words[1], CultureInfo.InvariantCulture) * 60); i > 0 && !HasQuit; i--)
					Engine.Frame();
			}
			else if (verb == "show")
			{
				foreach (GameObject go in Engine.sObjects)
				{
					if (go.guiText && go.guiText.enabled && go.activeInHierarchy)
						Console.WriteLine(go.name + ": " + go.guiText.text);
					if (go.guiTexture && go.guiTexture.enabled && go.activeInHierarchy)
						Console.WriteLine(go.name + " [" + (go.guiTexture.texture ? go.guiTexture.texture.name : "") + "]");
				}
			}
			else
				Console.WriteLine("? commands: click NAME, drag FROM TO, key Escape, wait SECONDS, show (NAME: an active object)");
		}

		// The newest active object of that name (with a GUITexture, for a click).
		static GameObject Find(string name, bool gui)
		{
			for (int i = Engine.sObjects.Count - 1; i >= 0; i--)
			{
				GameObject go = Engine.sObjects[i];
				if (go.name == name && go.activeInHierarchy && (!gui || go.guiTexture))
					return go;
			}
			return null;
		}

		// A GUITexture's centre, or a world object seen through the enabled camera of greatest depth.
		static Vector3 ScreenPoint(GameObject go)
		{
			if (go.guiTexture)
			{
				Rect inset = go.guiTexture.pixelInset;
				return new Vector3(go.transform.position.x * Screen.width + inset.x + inset.width / 2f, go.transform.position.y * Screen.height + inset.y + inset.height / 2f, 0f);
			}
			Camera view = null;
			foreach (GameObject other in Engine.sObjects)
				if (other.camera && other.camera.enabled && other.activeInHierarchy && (view == null || other.camera.depth > view.depth))
					view = other.camera;
			return view.WorldToScreenPoint(go.transform.position);
		}

		static void Press(Vector3 at)
		{
			Input.mousePosition = at;
			Input.sHeld = Input.sDown = true;
			Engine.Frame();
		}

		static void Release(Vector3 at)
		{
			Input.mousePosition = at;
			Input.sHeld = false;
			Input.sUp = true;
			Engine.Frame();
		}
	}
}
