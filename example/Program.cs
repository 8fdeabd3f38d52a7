// The example host: builds the game's scene as the Unity editor would have it, runs its frames on the stand-in
// engine and reads a player's commands from standard input, one a line (see the README).
using System;
using UnityEngine;

static class Program
{
	static void Main(string[] args)
	{
		bool quit = false;
		Application.quitting += () => quit = true;
		Host.Start(args.Length > 1 ? int.Parse(args[0]) : 1280, args.Length > 1 ? int.Parse(args[1]) : 720);
		for (string line; !quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
		{
			try { Host.Execute(line); }
			catch (Exception e) { Console.WriteLine(e.Message); }
		}
	}
}
