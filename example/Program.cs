// The example: starts the game server stand-in, loads the scene named on the command line and plays it
// by commands typed one a line (see README). After each command it prints one status line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		if(args.Length > 0 && args[0] == "samples")
		{
			Samples.Run();
			return 0;
		}
		using(GameServer server = new GameServer())
		{
			// The server's address is handed over before the first scene loads, so any
			// ServerExamination request made while building or running that scene goes to this
			// server.
			ServerExamination.BaseURL = server.BaseURL;
			SceneHost host = new SceneHost();
			host.Load(args.Length > 0 ? args[0] : "Title");
			// Runs the frames that fit in 0.02 s, so the scene's start code has run before the
			// first status line is printed.
			host.Wait(0.02f);
			Console.WriteLine(host.Status());
			string line;
			while((line = Console.ReadLine()) != null)
			{
				// Splits into at most three words: for "press" and "pref", whatever follows the
				// second word stays in one piece, spaces included.
				string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
				if(words.Length == 0 || words[0].StartsWith("#")) continue;
				try
				{
					switch(words[0])
					{
						case "tap": if(!host.Tap(words[1])) Console.WriteLine("no object " + words[1]); break;
						case "press": host.Press(words[1], words.Length > 2 ? words[2] : null); break;
						case "wait": host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
						case "pause": Player.Pause(true); break;
						case "resume": Player.Pause(false); break;
						// A value that parses as an int is stored with SetInt, and anything else
						// with SetString. For example, "pref Volume 3" stores the number 3.
						case "pref": if(int.TryParse(words[2], out int n)) PlayerPrefs.SetInt(words[1], n); else PlayerPrefs.SetString(words[1], words[2]); break;
						// "show" and the help text use continue, so no status line follows them.
						// All other commands end with one.
						case "show": Console.WriteLine(host.Show(words[1])); continue;
						case "load": host.Load(words[1]); host.Wait(0.02f); break;
						default: Console.WriteLine("commands: tap NAME, press [Type.]Method [ARG], wait SECONDS, pause, resume, pref KEY VALUE, show NAME, load SCENE"); continue;
					}
				}
				catch(Exception e)
				{
					// A command missing a word, such as "tap" alone, throws an
					// IndexOutOfRangeException and lands here. Press calls methods through
					// reflection, which wraps their exceptions, so the inner message is printed
					// when there is one.
					Console.WriteLine("error: " + (e.InnerException ?? e).Message + (Environment.GetEnvironmentVariable("EXAMPLE_TRACE") != null ? "\n" + e : ""));
				}
				Console.WriteLine(host.Status());
			}
		}
		return 0;
	}
}
