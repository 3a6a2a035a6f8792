/*
 * Scenarios for the helpers around the fight: power-ups that fall, fade and pay out when shot, air
 * support called by kills, drops from dying kaijus, the drone's track, aim and volleys, the score
 * label pulse with floating points, and player and gun controls from axes and keys. Power-ups come
 * from the airSupport prefabs through Drop or Instantiate, and payouts are read through
 * Match.Scored.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SupportTests {
	/// <summary>
	/// The air support component sits on the same object as the game logic.
	/// </summary>
	static airSupport Air { get { return Scenes.Logic.GetComponent<airSupport>(); } }

	static GameObject Drop(int index, float z) {
		return (GameObject)Object.Instantiate(Air.powerups[index], new Vector3(0, 1, z), Quaternion.identity);
	}

	[Fact]
	public void PowerUpsFallFadeAndVanishUnlessShot() {
		Host host = Play.Game();
		GameObject p = (GameObject)Object.Instantiate(Air.powerups[3], new Vector3(0, 20, 40), Quaternion.identity);
		host.Run("wait 1.1");
		// Dropped from height 20, the power-up lands at 0 within 1.1 s.
		Assert.Equal(0f, p.transform.position.y, 3);
		host.Run("wait 6");
		float alpha = p.GetComponent<Renderer>().material.color.a;
		Assert.True(alpha < 1 && alpha > 0);
		// The fade acts on the copy's own material, so the prefab stays opaque.
		Assert.Equal(1f, Air.powerups[3].GetComponent<Renderer>().material.color.a);
		host.Run("wait 3");
		// The power-up is gone by about ten seconds; == catches Unity's destroyed objects where
		// Assert.Null would not.
		Assert.True(p == null);
	}

	[Fact]
	public void ShotPowerUpsScoreRefillDoubleAndHealWithinTheirCaps() {
		Host host = Play.Game();
		Drop(3, 10);
		// Shooting index 3 is worth 500 points.
		Assert.Equal(500, Match.Scored(host, "click BotFire"));
		host.Run("click BotMissile");
		Drop(2, 10);
		// After one missile is spent, shooting index 2 scores nothing and refills the launcher to
		// 10/10.
		Assert.Equal(0, Match.Scored(host, "click BotFire"));
		Assert.Equal("10/10", Scenes.MissileLabel.text);
		Drop(1, 10);
		Match.Scored(host, "click BotFire");
		// Index 1 doubles the multiplier and shows the doubleDamage marker, and both are gone
		// after 19 s more.
		Assert.Equal(2f, Scenes.Logic.multiplicador);
		Assert.NotNull(GameObject.Find("doubleDamage"));
		host.Run("wait 19");
		Assert.Equal(1f, Scenes.Logic.multiplicador);
		Assert.Null(GameObject.Find("doubleDamage"));
		Match.Tough();
		Scenes.Logic.baseHP = 3000;
		Drop(0, 10);
		Match.Scored(host, "click BotFire");
		// Index 0 restores 1000 base HP but not past 5000: 3000 becomes 4000, and 4500 becomes
		// 5000, not 5500.
		Assert.Equal(4000, Scenes.Logic.baseHP);
		Scenes.Logic.baseHP = 4500;
		Drop(0, 10);
		Match.Scored(host, "click BotFire");
		Assert.Equal(5000, Scenes.Logic.baseHP);
		Assert.Equal(1f, GameObject.Find("HPBar").transform.localScale.x, 3);
	}

	[Fact]
	public void EveryThirdKillCallsAirSupportThatDropsAPowerUp() {
		Host host = Play.Game();
		Scenes.Logic.KaijuKilled();
		Scenes.Logic.KaijuKilled();
		host.Run("wait 1.1");
		Assert.Null(GameObject.FindWithTag("PowerUp"));
		Scenes.Logic.KaijuKilled();
		// The third kill plays the airSupport animation, and its power-up lands between 0.9 and
		// 1.1 s later.
		Assert.Equal("airSupport", Air.anim.currentClip);
		host.Run("wait 0.9");
		Assert.Null(GameObject.FindWithTag("PowerUp"));
		host.Run("wait 0.2");
		Assert.NotNull(GameObject.FindWithTag("PowerUp"));
	}

	[Fact]
	public void ADyingKaijuSometimesDropsAPowerUp() {
		Host host = Play.Game();
		Kaiju k = Match.Walking(host);
		// A seed whose roll after the death sound's is above 90.
		Random.seed = Enumerable.Range(0, 1000).First(s => { System.Random r = new System.Random(s); r.Next(0, 1); return r.Next(0, 101) > 90; });
		k.CalcDamage(1000);
		Assert.NotNull(GameObject.FindWithTag("PowerUp"));
		host.Run("wait 2");
		// Clearing the first power-up lets the next check see only a new one.
		Object.Destroy(GameObject.FindWithTag("PowerUp"));
		host.Run("wait 0.1");
		Random.seed = Enumerable.Range(0, 1000).First(s => { System.Random r = new System.Random(s); r.Next(0, 1); return r.Next(0, 101) <= 90; });
		// The dead kaiju has left the list, so First is now another kaiju.
		Match.First.CalcDamage(1000);
		Assert.Null(GameObject.FindWithTag("PowerUp"));
	}

	[Fact]
	public void DroneSlidesWrapsAimsAndFiresVolleys() {
		Host host = Play.Game();
		botMove bot = GameObject.Find("bot").GetComponent<botMove>();
		host.Run("click DroneLeft");
		host.Run("wait 0.5");
		host.Run("click DroneLeft");
		host.Run("wait 0.6");
		// Two DroneLeft presses leave the drone at 0.4 along its track; ToString rounds to one
		// decimal, which absorbs float error in the position.
		Assert.Equal(0.4f, bot.actual, 3);
		Assert.Equal(new Vector3(-1.6f, 6, -3).ToString(), bot.transform.position.ToString());
		host.Run("key Alpha1");
		host.Run("wait 1.1");
		host.Run("key Alpha1");
		host.Run("wait 1.1");
		Assert.Equal(0f, bot.actual, 3);
		host.Run("click DroneRight");
		host.Run("wait 1.1");
		Assert.Equal(0.8f, bot.actual, 3);
		host.Run("key Alpha2");
		host.Run("wait 1.1");
		host.Run("key Alpha2");
		host.Run("wait 1.1");
		// The readings fit steps of 0.2 that wrap: Alpha1 twice takes 0.4 to 0, DroneRight wraps
		// to 0.8, and Alpha2 twice goes from 0.8 through 0 to 0.2.
		Assert.Equal(0.2f, bot.actual, 3);
		Match.Walking(host);
		Match.Tough();
		// The drone aims at a point 7 units above its target.
		Vector3 aim = (bot.target.position + new Vector3(0, 7, 0) - bot.transform.position).normalized;
		Assert.True(Vector3.Distance(aim, bot.transform.forward) < 0.05f);
		// A DroneFire volley followed by Alpha3 a second later adds 60, and Alpha3 alone also adds
		// 60.
		Assert.Equal(60, Match.Scored(host, "click DroneFire", "wait 1", "key Alpha3"));
		Assert.Equal(60, Match.Scored(host, "key Alpha3"));
	}

	[Fact]
	public void ScoreLabelPulsesAndFloatingPointsFlyToIt() {
		Host host = Play.Game();
		Scenes.Logic.AddScore(120);
		GameObject label = GameObject.Find("Score");
		Assert.Equal("120", label.GetComponent<UILabel>().text);
		host.Run("wait 0.1");
		// AddScore sets the label text at once and pulses its scale above 0.5, settling back to
		// 0.5 within 0.4 s.
		Assert.True(label.transform.localScale.x > 0.5f);
		host.Run("wait 0.3");
		Assert.Equal(0.5f, label.transform.localScale.x, 3);
		Drop(3, 10);
		host.Run("click BotFire");
		host.Run("wait 1.2");
		GameObject shown = GameObject.Find("showDmg(Clone)");
		Assert.Equal("500", shown.GetComponent<UILabel>().text);
		// The floating 500 is placed under the Anchor and is gone within two more seconds.
		Assert.Equal(GameObject.Find("Anchor").transform, shown.transform.parent);
		host.Run("wait 2");
		Assert.True(shown == null);
	}

	[Fact]
	public void AxesMoveThePlayerAndKeysWorkTheGun() {
		Host host = Play.Start("proof");
		// The game scene hides and locks the cursor on load.
		Assert.False(Screen.showCursor);
		Assert.True(Screen.lockCursor);
		// Return starts the match just as IntroStart does.
		host.Run("key Return");
		Assert.Equal(gameController.gameState.ingame, Scenes.Logic.estado);
		host.Run("axis Horizontal 1");
		host.Run("axis Altitude 0.5");
		host.Run("wait 1");
		host.Run("axis Horizontal 0");
		host.Run("axis Altitude 0");
		// One second at full Horizontal and half Altitude puts the gun at (10, 6, -5).
		Assert.Equal(new Vector3(10, 6, -5).ToString(), GameObject.Find("Gun").transform.position.ToString());
		host.Run("key Fire2");
		// Fire2 launches a missile.
		Assert.Equal("9/10", Scenes.MissileLabel.text);
	}
}
