// Drives the example's scenes with the commands a user types; the engine is one per process, so
// the tests run one at a time.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play {
	// The host starts in "intro"; the game scene is then loaded as the user's `load proof`.
	public static Host Start(string scene = null) {
		Host host = new Host();
		if (scene != null) host.Run("load " + scene);
		return host;
	}

	public static Host Game() {
		Host host = Start("proof");
		host.Run("click IntroStart");
		return host;
	}

	public static bool Printed(string text) { return Engine.Output.Any(l => l.Contains(text)); }
}
