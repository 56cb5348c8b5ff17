// The start: builds the Loader and Level1 scenes, loads Loader, runs frames of 1/60 s and takes a
// player's typed commands, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	const float f_Frame = 1f / 60f;
	static Vector2 V2_Pointer = new Vector2 (640f, 360f);

	public static void Main ()
	{
		Start (Path.Combine (Environment.CurrentDirectory, "playerprefs.json"));
		Console.WriteLine ("Commands: tap X Y, drag X1 Y1 X2 Y2, wait S, key escape, look");
		string s_Line;
		while (!Host.QuitRequested && (s_Line = Console.ReadLine ()) != null) Run (s_Line);
		if (Host.QuitRequested) Console.WriteLine ("The game quit.");
	}

	/// <summary>
	/// Registers the scenes, names the PlayerPrefs file, loads Loader and runs until Level1 is up.
	/// </summary>
	public static void Start (string s_PlayerPrefsFile)
	{
		Scenes.Register ();
		Host.PlayerPrefsFile = s_PlayerPrefsFile;
		Host.LoadScene ("Loader");
		Frames (3);
	}

	/// <summary>
	/// Runs one typed command.
	/// </summary>
	public static void Run (string s_Command)
	{
		string[] Li_Words = s_Command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (Li_Words.Length == 0) return;
		float[] f = Array.ConvertAll (Li_Words[1..], w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN);
		switch (Li_Words[0] + "/" + f.Length)
		{
		case "tap/2":
			Frame (new Vector2 (f[0], f[1]), true);
			Frame (V2_Pointer, false);
			break;
		case "drag/4":
			Frame (new Vector2 (f[0], f[1]), true);
			for (int i = 1; i <= 10; i++) Frame (Vector2.Lerp (new Vector2 (f[0], f[1]), new Vector2 (f[2], f[3]), i / 10f), true);
			Frame (V2_Pointer, false);
			break;
		case "wait/1":
			Frames (Mathf.RoundToInt (f[0] * 60f));
			break;
		case "key/1" when Li_Words[1] == "escape":
			Frame (V2_Pointer, false, KeyCode.Escape);
			break;
		case "look/0":
			foreach (string s in Host.Visible ()) Console.WriteLine (s);
			break;
		default:
			Console.WriteLine ("Unknown command: " + string.Join (" ", Li_Words));
			break;
		}
	}

	static void Frames (int i_Count)
	{
		for (int i = 0; i < i_Count && !Host.QuitRequested; i++) Frame (V2_Pointer, false);
	}

	static void Frame (Vector2 V2_At, bool b_Pressed, params KeyCode[] keys)
	{
		if (Host.QuitRequested) return;
		V2_Pointer = V2_At;
		Host.SetInput (V2_At, b_Pressed, keys);
		Host.RunFrame (f_Frame);
	}
}
