// The start: sets up the stand-in engine, loads the main scene and reads commands, one a line, from
// standard input (see Commands.Usage).
using System;
using System.IO;
using UnityEngine;

namespace Example {
	public static class Program {
		public static void Main() {
			// The game's fixed server address is answered from this machine's folder of files.
			if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("WWW_SERVER_ROOT")))
				Environment.SetEnvironmentVariable("WWW_SERVER_ROOT", Path.Combine(AppContext.BaseDirectory, "server"));
			Scene.Load();
			Host.Print(Commands.Usage);
			string line;
			while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
				Host.Print("> " + line);
				Commands.Run(line);
			}
		}
	}
}
