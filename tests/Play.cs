using System.Linq;
using GameHost;
using UnityEngine;
using Xunit;

// The engine is one per process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
	// Runs the host as a user would, with fresh PlayerPrefs kept in memory.
	static class Play {
		/// <summary>
		/// A new host starts a new log, so the read position starts over.
		/// </summary>
		public static Host Start(string scene) { seen = 0; return new Host(scene); }

		public static void Do(this Host host, params string[] commands) {
			foreach (string c in commands) host.Run(c);
		}

		/// <summary>
		/// Slot 0 is empty so that sound numbers start at 1.
		/// </summary>
		public static string[] SE = { null, "_acDecide", "_acCancel", "_acJuwel", "_acSetsudan", "_acBomb",
			"_acStageClear", "_acSelectStage", "_acFanfale", "_acStartStage", "_acCheckPoint" };

		// the events logged since the last call
		static int seen;
		public static string[] Events() {
			// If the log is shorter than what was read, it was restarted, so reading begins from
			// 0.
			if (seen > Engine.Log.Count) seen = 0;
			string[] e = Engine.Log.Skip(seen).ToArray();
			seen = Engine.Log.Count;
			return e;
		}
		public static bool Played(this string[] events, int se) { return events.Contains("sound " + SE[se]); }

		public static GameObject Find(string name) { return GameObject.Find(name); }
	}
}
