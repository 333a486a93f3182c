using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then takes one command a line, runs a frame and prints the screen.
/// Usage: dotnet run --project example [-- WIDTH HEIGHT]
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length == 2)
		{
			UnityEngine.Screen.width = int.Parse(args[0]);
			UnityEngine.Screen.height = int.Parse(args[1]);
		}
		Scene.Build();
		Console.Write(Scene.Print());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			try
			{
				string error = Command(words);
				if (error != null)
				{
					Console.WriteLine("error: " + error);
					continue;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e.GetBaseException().Message);
				continue;
			}
			Host.Frame(Scene.FrameTime);
			Console.Write(Scene.Print());
		}
	}

	/// <summary>
	/// Carries out one command; returns an error, or null.
	/// </summary>
	private static string Command(string[] words)
	{
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0] + " " + (words.Length - 1))
		{
			// The player's part, as NGUI and the device deliver it.
			case "click 1":
				return Scene.Click(arg) ? null : "no visible button " + arg;
			case "slide 2":
				return Scene.Slide(arg, float.Parse(words[2], CultureInfo.InvariantCulture)) ? null : "no visible slider " + arg;
			case "key 1":
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
				return null;
			case "wait 1":
				Scene.Run(float.Parse(arg, CultureInfo.InvariantCulture));
				return null;
			// The rest of the game, outside this code.
			case "set 2":
				return Set(arg, words[2]);
			case "send 1":
				Messenger.Broadcast(arg);
				return null;
		}
		return "unknown command: " + string.Join(" ", words);
	}

	/// <summary>
	/// Sets a public static field of a game class, named Type.field, as int, float, bool or enum.
	/// </summary>
	private static string Set(string target, string value)
	{
		int dot = target.IndexOf('.');
		Type type = dot > 0 ? typeof(GameData).Assembly.GetType(target.Substring(0, dot)) : null;
		FieldInfo field = type == null ? null : type.GetField(target.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
		if (field == null)
		{
			return "no static field " + target;
		}
		Type t = field.FieldType;
		field.SetValue(null, t.IsEnum ? Enum.Parse(t, value) : Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
		return null;
	}
}
