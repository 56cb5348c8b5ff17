using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does and types its commands; each launch starts from the
/// game's static values as they are when the program starts.
/// </summary>
public static class GameSession
{
	public static string PrefsFile;

	/// <summary>
	/// A tap on the cross promo's close button.
	/// </summary>
	public const string s_ClosePromo = "tap 1060 580";
	static Dictionary<FieldInfo, object> Dic_Statics;

	/// <summary>
	/// Notes the game's static values before any test runs.
	/// </summary>
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void NoteStatics ()
	{
		Dic_Statics = typeof (SC_Manager).Assembly.GetTypes ().Where (t => !t.ContainsGenericParameters)
			.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			.Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));
	}

	/// <summary>
	/// A launch with a new save file, or with the given one.
	/// </summary>
	public static void Launch (string s_PrefsFile = null)
	{
		if (s_PrefsFile == null)
		{
			s_PrefsFile = Path.GetTempFileName ();
			File.Delete (s_PrefsFile);
		}
		PrefsFile = s_PrefsFile;
		foreach (KeyValuePair<FieldInfo, object> kv in Dic_Statics) kv.Key.SetValue (null, kv.Value);
		Time.timeScale = 1f;
		AudioListener.volume = 1f;
		Host.QuitRequested = false;
		Host.Errors.Clear ();
		Printed (() => Program.Start (s_PrefsFile));
	}

	/// <summary>
	/// Runs the commands and returns what the game printed meanwhile.
	/// </summary>
	public static string Do (params string[] Li_Commands)
	{
		return Printed (() => { foreach (string s in Li_Commands) Program.Run (s); });
	}

	/// <summary>
	/// What the game printed while the action ran; it must throw nothing in its messages and
	/// report no error, as Unity's console would show either.
	/// </summary>
	public static string Printed (Action Act)
	{
		TextWriter Out = Console.Out;
		StringWriter Printed = new StringWriter ();
		Console.SetOut (Printed);
		try
		{
			Act ();
		}
		finally
		{
			Console.SetOut (Out);
		}
		Assert.Empty (Host.Errors);
		Assert.DoesNotContain ("Error: ", Printed.ToString ());
		return Printed.ToString ();
	}

	/// <summary>
	/// Closes the cross promo and starts a run.
	/// </summary>
	public static void Play ()
	{
		Do (s_ClosePromo, "wait 1", "tap 640 396", "wait 0.1");
	}

	/// <summary>
	/// Plays for up to the given seconds, or until the condition holds, punching each time the
	/// ball comes back left within (f_From, f_To) of world x; returns what the game printed. The
	/// default window sends it back with a plain punch.
	/// </summary>
	public static string Rally (float f_Seconds, Func<bool> Until, float f_From = -4.3f, float f_To = -3.35f)
	{
		StringBuilder Printed = new StringBuilder ();
		float f_LastX = 0f;
		int i_Rest = 0;
		for (int i = 0; i < f_Seconds * 60f && !Until (); i++)
		{
			float f_X = GameObject.Find ("Ball").transform.position.x;
			i_Rest--;
			bool b_Punch = f_X > f_From && f_X < f_To && f_X < f_LastX && i_Rest < 0;
			f_LastX = f_X;
			if (b_Punch) i_Rest = 20;
			Printed.Append (Do (b_Punch ? "tap 640 600" : "wait 0.01"));
		}
		return Printed.ToString ();
	}

	/// <summary>
	/// The line of `look` for the object of that name, or null when it is not shown.
	/// </summary>
	public static string Seen (string s_Name)
	{
		return Do ("look").Split ('\n').Select (l => l.Trim ()).FirstOrDefault (l => l.StartsWith (s_Name + ": "));
	}
}
