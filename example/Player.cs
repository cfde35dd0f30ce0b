using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's side of the host: starts the program at the splash and turns each typed command
/// into input for the frames it steps.
/// </summary>
public static class Player
{
	public static void Start()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		Levels.Register();
		Application.LoadLevel("Splash");
		Engine.Frame();
	}

	public static void Run(string line, TextWriter output, TextWriter errors)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x = 0, y = 0;
		bool one = words.Length == 2 && float.TryParse(words[1], out x);
		bool two = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y);
		string command = words.Length > 0 ? words[0] : "";
		if (command == "click" && two)
		{
			// Pressed for one frame and released the next, at screen pixel (x, y) from the bottom left.
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseHeld = true;
			Engine.Frame();
			Input.mouseHeld = false;
			Engine.Frame();
		}
		else if (command == "escape" && words.Length == 1)
		{
			Input.escapeHeld = true;
			Engine.Frame();
			Input.escapeHeld = false;
		}
		else if (command == "swipe" && one)
		{
			Input.touches = new[] { new Touch { deltaPosition = new Vector2(x, 0) } };
			Engine.Frame();
			Input.touches = new Touch[0];
		}
		else if (command == "wait" && one)
			Engine.Run(x);
		else if (command == "show" && words.Length == 1)
			Show(output);
		else
			errors.WriteLine("cannot read: " + line);
	}

	static void Show(TextWriter output)
	{
		foreach (GameObject shown in Engine.Scene)
		{
			string line = shown.name + " @ " + shown.transform.position.x.ToString("0.00") + "," + shown.transform.position.y.ToString("0.00");
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			TextMesh text = shown.GetComponent<TextMesh>();
			if (sprite != null && sprite.sprite != null)
				line += " sprite " + sprite.sprite.name;
			else if (text != null)
				line += " text \"" + text.text.Replace("\n", "\\n") + "\"";
			if (shown.GetComponent<Renderer>() != null && !shown.GetComponent<Renderer>().enabled)
				line += " hidden";
			output.WriteLine(line);
		}
	}
}
