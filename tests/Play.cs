using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host on a new save folder, as a person starts the program.
/// </summary>
public static class Play
{
	public static Host NewGame(string folder = null)
	{
		return new Host(folder ?? NewFolder());
	}

	/// <summary>A new game, moved on past the splash (2 s) and the menu (5 s) into "operateNow".</summary>
	public static Host Hospital(string folder = null)
	{
		Host host = NewGame(folder);
		host.Run("wait 8");
		Assert.Equal("operateNow", host.SceneName);
		return host;
	}

	public static string NewFolder()
	{
		string folder = Path.Combine(Path.GetTempPath(), "hospital-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		return folder;
	}

	/// <summary>The component T on the object at path, to read what a command changed.</summary>
	public static T Get<T>(string path) where T : Component
	{
		GameObject go = EngineHost.Find(path);
		Assert.True(go != null, "no object " + path);
		return go.GetComponent<T>();
	}

	/// <summary>Runs each command and fails on one that is refused or names no object.</summary>
	public static void Ok(Host host, params string[] lines)
	{
		foreach (string line in lines)
		{
			string answer = host.Run(line);
			Assert.False(answer.StartsWith("no ") || answer.StartsWith("refused"), line + ": " + answer);
			Assert.True(EngineHost.Errors.Count == 0, line + ": " + string.Join("\n", EngineHost.Errors));
		}
	}

	public static bool Active(string path)
	{
		return EngineHost.Find(path).activeInHierarchy;
	}

	public static string Text(string path)
	{
		return Get<Text>(path).text;
	}
}
