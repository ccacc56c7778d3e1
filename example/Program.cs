using System;

/// <summary>
/// Starts the game at "Splash" and reads commands from standard input, one a line.
/// The save folder is the first argument, else ./save.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host(args.Length > 0 ? args[0] : "save");
		Console.WriteLine("Started at " + host.SceneName + ". Commands: wait S, click PATH, tap PATH, drag FROM TO, pinch D, choose PATH ITEM, key K, show PATH, quit.");
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			if (line.Trim().Length > 0)
				Console.WriteLine(host.Run(line));
		}
	}
}
