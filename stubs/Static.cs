// Stands in for the Unity engine's input, time, screen, preferences, audio, level loading and
// immediate-mode GUI: only the members that src/ and example/ call. The GUI draws nothing; it
// records what each OnGUI drew so that the host can print it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode { Space = 32 }
	public enum ScaleMode { StretchToFill }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		/// <summary>Set by the host: the fingers down and the keys held.</summary>
		public static readonly List<Touch> fingers = new List<Touch>();
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static int touchCount => fingers.Count;
		public static Touch[] touches => fingers.ToArray();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 1280, height = 800;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
	}

	public static class Application
	{
		/// <summary>Set by the host: the build's scene names, in build order.</summary>
		public static string[] levels = new string[0];
		public static int loadedLevel;
		public static int levelCount => levels.Length;
		/// <summary>The level asked for in this frame, which the host loads after it; -1 for none.</summary>
		public static int levelToLoad = -1;
		public static void LoadLevel(int index) => levelToLoad = index;
		public static void LoadLevel(string name) => levelToLoad = Array.IndexOf(levels, name);
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
		/// <summary>What this frame's OnGUI calls drew, a line each.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>Set by the host: the style, or text, of the button to press when next drawn.</summary>
		public static string clicked;

		static void Draw(string kind, string style, string text, Texture image) =>
			drawn.Add($"{kind} {style ?? "-"} \"{text}\" {(image ? image.name : "-")}");

		public static void Label(Rect position, string text) => Draw("label", null, text, null);
		public static void Label(Rect position, string text, string style) => Draw("label", style, text, null);
		public static void Label(Rect position, Texture image, string style) => Draw("label", style, "", image);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) => Draw("texture", null, "", image);
		public static bool Button(Rect position, string text) => Press(position, null, text, null);
		public static bool Button(Rect position, Texture image, string style) => Press(position, style, "", image);

		/// <summary>A button that the matrix (a scale and a move, as the scripts set it) places wholly
		/// off the screen can't be pressed.</summary>
		static bool Press(Rect position, string style, string text, Texture image)
		{
			Draw("button", style, text, image);
			float[] m = matrix.m;
			float x = m[0] * position.x + m[3], y = m[5] * position.y + m[7];
			if (x >= Screen.width || y >= Screen.height || x + m[0] * position.width <= 0 || y + m[5] * position.height <= 0)
				return false;
			if (clicked == null || clicked != (style ?? text))
				return false;
			clicked = null;
			return true;
		}
	}
}
