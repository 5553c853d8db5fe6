// The engine's part: loads "menu", then plays the game from commands typed one a line
// (set, load, send, enter, hit, wait, show) and prints what the game and the stand-ins print.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		// The scenes must be registered before LoadLevel; otherwise Engine.Load only logs that the
		// scene couldn't be loaded and builds nothing.
		Scenes.Register();
		Application.LoadLevel("menu");
		// This first frame runs Awake and Start on the new menu's scripts, then their Update.
		Engine.Frame();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) {
				try {
					Run(words[0], words.Skip(1).ToArray());
				} catch (Exception e) {
					// Messages reach scripts through MethodInfo.Invoke, which wraps their
					// exceptions, so the inner message is printed. Bad numbers or too few words
					// end only the current command.
					Console.WriteLine((e.InnerException ?? e).Message);
				}
			}
		}
	}

	/// <summary>
	/// set, wait, show and unknown commands return without a frame; load, send, enter and hit are
	/// followed by one frame, so new scripts start and Update sees the change.
	/// </summary>
	static void Run(string command, string[] words)
	{
		string rest = string.Join(" ", words);
		switch (command) {
		case "set":
			PlayerPrefs.SetInt(words[0], int.Parse(words[1]));
			return;
		case "wait":
			// "wait 0.5" runs Math.Round(0.5 × 60) = 30 frames; the invariant culture makes the
			// decimal point a dot.
			Engine.Wait(float.Parse(rest, CultureInfo.InvariantCulture));
			return;
		case "show":
			Show(rest);
			return;
		case "load":
			Application.LoadLevel(rest);
			break;
		case "send":
			// The last word is the method and the rest the object's name, so "send Steering Wheel
			// X" targets "Steering Wheel".
			Active(string.Join(" ", words.Take(words.Length - 1)))?.SendMessage(words.Last());
			break;
		case "enter":
			Deliver(rest, Scenes.Enter);
			break;
		case "hit":
			Deliver(rest, Scenes.Hit);
			break;
		default:
			Console.WriteLine("unknown command " + command);
			return;
		}
		Engine.Frame();
	}

	static GameObject Active(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null) {
			Console.WriteLine("no active object named " + name);
		}
		return found;
	}

	static void Deliver(string name, Action<GameObject> contact)
	{
		GameObject found = Active(name);
		// Scenes.Enter and Hit send to police_bus, so a contact is delivered only while it is
		// active; in the menu this prints "no active object named police_bus".
		if (found != null && Active("police_bus") != null) {
			contact(found);
		}
	}

	static void Show(string name)
	{
		// Unlike Active, this searches inactive objects too, so hidden screens can still be shown.
		GameObject shown = Engine.objects.FirstOrDefault(o => o.name == name);
		if (shown == null) {
			Console.WriteLine("no object named " + name);
			return;
		}
		string text = name + ": active " + shown.activeSelf + ", position " + shown.transform.position
			+ ", rotation " + shown.transform.rotation + ", scale " + shown.transform.localScale;
		Image image = shown.GetComponent<Image>();
		tk2dSprite sprite = shown.GetComponent<tk2dSprite>();
		if (image != null || sprite != null) {
			// If an object has both, the Image colour is the one printed.
			text += ", colour " + (image != null ? image.color : sprite.color);
		}
		Rigidbody body = shown.GetComponent<Rigidbody>();
		if (body != null) {
			text += ", kinematic " + body.isKinematic;
		}
		Console.WriteLine(text);
	}
}
