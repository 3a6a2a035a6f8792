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

public static class Match {
	public static Kaiju First { get { return Scenes.Logic.kaijus[0].GetComponent<Kaiju>(); } }

	// Waits for the first kaiju to stand up and walk.
	public static Kaiju Walking(Host host) {
		host.Run("wait 7.1");
		Assert.Equal(Kaiju.kaijuState.walk, First.state);
		return First;
	}

	// The score the commands add, once their bullets have flown.
	public static int Scored(Host host, params string[] commands) {
		int before = Scenes.Logic.score;
		foreach (string c in commands) host.Run(c);
		host.Run("wait 2.5");
		return Scenes.Logic.score - before;
	}

	// Makes every kaiju in the scene too tough to die and harmless, so a score counts only the hits.
	public static void Tough() {
		foreach (GameObject k in Scenes.Logic.kaijus) {
			k.GetComponent<Kaiju>().hp = 10000;
			k.GetComponent<Kaiju>().dano = 0;
		}
	}

	public static void Aim(float height) { GameObject.Find("Player").transform.position = new Vector3(0, height, -5); }
}
