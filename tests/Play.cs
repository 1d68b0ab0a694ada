// Drives the game as a user would: the example's scenes, the host's typed commands, what was printed.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share this static state, so the assembly runs them one at a time.
/// </summary>
static class Play {
	public static void Start(params string[] lines) {
		// Output is discarded; assertions read Host.log.
		Host.output = line => { };
		// A fixed seed keeps runs repeatable.
		Random.seed = 7;
		Game.Start();
		Run(lines);
	}

	public static void Run(params string[] lines) {
		foreach(string line in lines) {
			Game.Run(line);
		}
	}

	public static bool Printed(string text) {
		return Host.log.Any(line => line.Contains(text));
	}

	public static string Show() {
		return Host.Show();
	}
}
