// The tests' way into the game: the example's scene and commands, with a save folder of their own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	/// <summary>One save folder for the run: Constant keeps the first persistentDataPath it reads.</summary>
	public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
	/// <summary>The data server's files as the build copies them from stubs/server.</summary>
	public static readonly string Server = Path.Combine(AppContext.BaseDirectory, "server");

	/// <summary>A first start: an empty save folder, then the main scene.</summary>
	public static void Start(string server = null) {
		if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
		Directory.CreateDirectory(DataPath);
		Restart(server);
	}

	/// <summary>The main scene again, keeping what was saved.</summary>
	public static void Restart(string server = null) {
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", DataPath);
		Environment.SetEnvironmentVariable("WWW_SERVER_ROOT", server ?? Server);
		Host.Echo = false;
		Example.Scene.Load();
	}

	/// <summary>Runs example commands, one a line; fails on an error the engine or a command logged.</summary>
	public static void Run(params string[] commands) {
		foreach (string c in commands) Example.Commands.Run(c);
		string error = Host.Output.FirstOrDefault(l => l.StartsWith("error:") || l.StartsWith("not tappable"));
		Assert.True(error == null, error);
	}

	public static GameObject Find(string path) { return GameObject.Find(path); }
	public static string Show(string path = null) { return Example.Commands.Show(path == null ? null : Example.Commands.Find(path)); }
	public static GameData Data { get { return GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>(); } }
	public static bool Printed(string line) { return Host.Output.Contains(line); }
}
