// The start: it plays the engine's part and no more. It loads scene 0, then reads commands from
// standard input, one a line, until the input ends, and runs the scenes' frames and input from them.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scenes.Load(0);
		string line;
		// ReadLine gives null once standard input ends, and that ends the program.
		while ((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		// Runs of spaces count as one separator, and a blank line gives no words and is ignored.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		string rest = string.Join(" ", w.Skip(1));
		// This lookup runs for every command, so o is null when there is no second word or no
		// object of that name; only the object commands use it.
		GameObject o = w.Length > 1 ? GameObject.Find(w[1]) : null;
		try
		{
			if (w[0] == "load")
			{
				// A number is read as a scene index and anything else as a scene name: "load
				// level2" gives 2 and an unknown name gives -1, and both -1 and "load 7" are
				// refused below.
				int level = int.TryParse(rest, out int n) ? n : Array.IndexOf(Scenes.names, rest);
				if (level >= 0 && level < Scenes.names.Length)
					Scenes.Load(level);
				else
					Console.WriteLine($"no scene {rest}");
			}
			else if (w[0] == "frames")
				Frames(int.Parse(w[1]));
			else if (w[0] == "click")
			{
				// GUI.Press matches this against the style, or else the text, of the buttons it
				// draws, and clears it on the first match, so one click presses once.
				GUI.clicked = rest;
				Console.WriteLine($"click {rest}: pressed when next drawn");
			}
			else if (w[0] == "release")
			{
				Input.fingers.Clear();
				Console.WriteLine("released every finger");
			}
			else if (w[0] == "key" && w[1] == "space")
			{
				// Any third word but down releases the key, and "key" with a second word other
				// than space falls through to the unknown-command message.
				if (w[2] == "down")
					Input.keys.Add(KeyCode.Space);
				else
					Input.keys.Remove(KeyCode.Space);
				Console.WriteLine($"key space {w[2]}");
			}
			else if (!new[] { "touch", "move", "speed", "tilt", "hit", "enter", "send", "show" }.Contains(w[0]))
				Console.WriteLine($"unknown command: {line}");
			else if (!o)
				Console.WriteLine($"no object {(w.Length > 1 ? w[1] : "named")}");
			else
				OnObject(w, o);
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// Missing words, unparsable numbers and unknown touch phases end in this one message
			// instead of stopping the loop.
			Console.WriteLine($"cannot read: {line}");
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
			// Scenes.Load resets levelToLoad to -1, so a scene asked for during a frame is loaded
			// once, before the next frame.
			if (Application.levelToLoad >= 0)
				Scenes.Load(Application.levelToLoad);
		}
		// GUI.drawn is cleared at the start of each frame, so only the last frame's drawing is
		// printed.
		Console.WriteLine($"ran {count} frames; the last drew:");
		foreach (string d in GUI.drawn)
			Console.WriteLine("  " + d);
	}

	static float F(string s) => float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);

	static void OnObject(string[] w, GameObject o)
	{
		switch (w[0])
		{
			case "touch":
				if (!o.guiTexture)
				{
					Console.WriteLine($"{o.name} has no GUITexture");
					return;
				}
				// The gaz button, at (980, 600) and 150 square, is touched at its centre, (1055,
				// 675).
				Vector2 p = o.guiTexture.GetScreenRect().center;
				// A second touch on the same point replaces that finger, which changes its phase
				// instead of adding a second finger.
				Input.fingers.RemoveAll(f => f.position.x == p.x && f.position.y == p.y);
				Input.fingers.Add(new Touch { position = p, phase = Enum.Parse<TouchPhase>(w[2]) });
				Console.WriteLine($"touch {o.name} {w[2]} at ({p.x}, {p.y})");
				break;
			case "move":
				o.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
				Console.WriteLine($"{o.name} moved to {o.transform.position}");
				break;
			case "speed":
				if (!o.rigidbody)
				{
					Console.WriteLine($"{o.name} has no Rigidbody");
					return;
				}
				o.rigidbody.velocity = o.transform.forward * F(w[2]);
				Console.WriteLine($"{o.name} velocity {o.rigidbody.velocity}");
				break;
			case "tilt":
				// Multiplying on the right rolls the object about its own z axis, which adds to
				// any roll it already has.
				o.transform.rotation = o.transform.rotation * Quaternion.Euler(0, 0, F(w[2]));
				Console.WriteLine($"{o.name} rotation {o.transform.rotation}, up {o.transform.up}");
				break;
			case "hit":
				Console.WriteLine($"{o.name} collides with an object tagged {w[2]}");
				Deliver(o, "OnCollisionEnter", new Collision { gameObject = Other(w[2]) });
				break;
			case "enter":
				Console.WriteLine($"{o.name} enters a trigger tagged {w[2]}");
				Deliver(o, "OnTriggerEnter", Other(w[2]).collider);
				break;
			case "send":
				Console.WriteLine($"{o.name}.SendMessage(\"{w[2]}\")");
				o.SendMessage(w[2]);
				break;
			case "show":
				Console.WriteLine($"{o.name} at {o.transform.position} rotation {o.transform.rotation}");
				foreach (Component c in o.components)
					Console.WriteLine("  " + string.Join(" ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)
						.Where(f => f.FieldType.IsPrimitive || f.FieldType.Name.StartsWith("Vector"))
						.Select(f => $"{f.Name}={f.GetValue(c)}").Prepend(c.GetType().Name)));
				break;
		}
	}

	/// <summary>The other side of a collision or trigger: a collider tagged tag, outside the scene.</summary>
	static GameObject Other(string tag)
	{
		// The object leaves Engine.objects at once, so Find, Raycast and frames never see it.
		GameObject other = new GameObject(tag) { tag = tag };
		other.AddComponent<BoxCollider>();
		Engine.objects.Remove(other);
		return other;
	}

	static void Deliver(GameObject o, string method, object arg)
	{
		foreach (Component c in o.components.ToArray())
			Engine.Call(c, method, arg);
	}
}
