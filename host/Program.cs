using System;

namespace GameHost {
	// dotnet run --project host -- [SCENE] [--prefs FILE], then one command a line (see README)
	static class Program {
		static void Main(string[] args) {
			string scene = "Logo", prefs = null;
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
				else scene = args[i];
			}
			Host host = new Host(scene, prefs);
			string line;
			while (!host.Quit && (line = Console.ReadLine()) != null) {
				string output = host.Run(line);
				if (output.Length > 0) Console.Write(output);
			}
			host.Run("quit");
		}
	}
}
