/*
 * Full-match scenarios run in the game scene after IntroStart, reading the game logic, gun and
 * labels directly between timed waits. Together they cover a kaiju's life from spawn to base
 * punches to death, rifle bursts, missile limits and the ulti charge. They also cover per-tag
 * scoring, bullet lifetime, losing and winning with the results screen, overlapping waves, and
 * kill counts and achievements. Most scoring checks go through Match.Scored after Match.Tough, so
 * points come from hits alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests {
	[Fact]
	public void KaijuRisesWalksToTheBasePunchesAndDies() {
		Host host = Play.Game();
		// The first kaiju appears about 5.1 s into the match, rising from the water with a splash.
		host.Run("wait 5.1");
		Kaiju k = Match.First;
		Vector3 spawned = k.transform.position;
		Assert.Equal(Kaiju.kaijuState.born, k.state);
		Assert.NotNull(GameObject.Find("waterSplash(Clone)"));
		host.Run("wait 1.8");
		// For the first 1.8 s after spawning it does not move.
		Assert.Equal(spawned, k.transform.position);
		// Polls once a second for at most 25 s until the kaiju reaches the base and attacks,
		// stopping between z 15 and 18.
		for (int i = 0; i < 25 && k.state != Kaiju.kaijuState.attack; i++) host.Run("wait 1");
		Assert.Equal(Kaiju.kaijuState.attack, k.state);
		Assert.True(k.transform.position.z < 18 && k.transform.position.z > 15);
		// Each punch takes 500 from the base's 5000, so the HP stays a multiple of 500.
		Assert.True(Scenes.Logic.baseHP < 5000 && Scenes.Logic.baseHP % 500 == 0);
		// Sends the other kaijus far off so the burst can only hit this one.
		foreach (GameObject other in Scenes.Logic.kaijus) if (other != k.gameObject) other.transform.position = new Vector3(50, 0, 50);
		host.Run("click BotFire");
		host.Run("wait 2");
		Assert.Equal(Kaiju.kaijuState.death, k.state);
		Assert.Equal(1, Scenes.Logic.kaijusDefeated);
		Assert.DoesNotContain(k.gameObject, Scenes.Logic.kaijus);
		Assert.Equal(150, Scenes.Logic.score);
		host.Run("wait 4");
		// Assert.Null would fail here: a destroyed Unity object is still a C# reference, and only
		// its overloaded == reports it as null.
		Assert.True(k == null);
		Assert.NotNull(GameObject.Find("kaijuDeath(Clone)"));
	}

	[Fact]
	public void RifleFiresABurstOfFiveThenReloads() {
		Host host = Play.Game();
		Match.Walking(host);
		Match.Tough();
		// A second click during the burst adds nothing; one burst of five scores 50 against a
		// tough kaiju.
		Assert.Equal(50, Match.Scored(host, "click BotFire", "click BotFire"));
		// The key and a click 1.2 s later together add just one burst's 50, and Scored's 2.5 s
		// wait leaves the rifle ready again.
		Assert.Equal(50, Match.Scored(host, "key Fire1", "wait 1.2", "click BotFire"));
		Assert.True(Scenes.Gun.rifleRdy);
	}

	[Fact]
	public void MissilesAreCountedOneSecondApartAndRunOut() {
		Host host = Play.Game();
		host.Run("click BotMissile");
		// A second shot within one second is refused, so two clicks spend only one missile.
		host.Run("click BotMissile");
		Assert.Equal("9/10", Scenes.MissileLabel.text);
		// The bar's x scale is the missiles left over 10.
		Assert.Equal(0.9f, GameObject.Find("missileBar").transform.localScale.x, 3);
		// Ten tries one second apart spend the nine missiles left, and the last try finds none.
		for (int i = 0; i < 10; i++) { host.Run("wait 1"); host.Run("key Fire2"); }
		Assert.Equal("0/10", Scenes.MissileLabel.text);
		host.Run("wait 1.1");
		// With no missiles left a click changes nothing, though the launcher still reports ready.
		host.Run("click BotMissile");
		Assert.Equal("0/10", Scenes.MissileLabel.text);
		Assert.True(Scenes.Gun.missileRdy);
	}

	[Fact]
	public void UltiChargesFiresAndCountsItsUses() {
		Host host = Play.Game();
		// Starting at four uses makes the next firing the fifth, which prints the 5x achievement.
		PlayerPrefs.SetInt("UltiTimesUsed", 4);
		host.Run("wait 0.1");
		host.Run("click BotUlti");
		// The ulti starts uncharged, so its button is disabled and refuses the click.
		Assert.True(Play.Printed("BotUlti is disabled"));
		host.Run("wait 10.1");
		Assert.True(Scenes.Gun.ultiRdy);
		Assert.True(GameObject.Find("BotUlti").GetComponent<UIButton>().isEnabled);
		host.Run("click BotUlti");
		Assert.False(Scenes.Gun.ultiRdy);
		host.Run("wait 1.5");
		Assert.Equal(5, PlayerPrefs.GetInt("UltiTimesUsed"));
		Assert.True(Play.Printed("achievement ACHIEVEMENT_ID_ULTI_5X"));
		// Fire3 while recharging fires nothing, so the use count stays at 5.
		host.Run("key Fire3");
		host.Run("wait 1.5");
		Assert.Equal(5, PlayerPrefs.GetInt("UltiTimesUsed"));
		host.Run("wait 10");
		Assert.True(Scenes.Gun.ultiRdy);
	}

	[Fact]
	public void BulletsScoreByTagAndMultiplierButHurtOnlyAWalkingKaiju() {
		Host host = Play.Game();
		host.Run("wait 5.1");
		Match.First.transform.position = new Vector3(0, 0, 40);
		// The kaiju is still rising, so the missile scores 30 but leaves its 50 HP alone.
		Assert.Equal(30, Match.Scored(host, "click BotMissile"));
		Assert.Equal(50, Match.First.hp);
		Match.Tough();
		Assert.Equal(30, Match.Scored(host, "click BotMissile"));
		Assert.Equal(100, Match.Scored(host, "click BotUlti", "wait 1"));
		// A higher aim hits a higher-scoring tag: 30 from the default aim, 60 at height 5 and 90
		// at height 9.
		Match.Aim(5);
		Assert.Equal(60, Match.Scored(host, "click BotMissile"));
		Match.Aim(9);
		Assert.Equal(90, Match.Scored(host, "click BotMissile"));
		Assert.Equal(50, Match.Scored(host, "click BotFire"));
		Scenes.Logic.multiplicador = 2;
		// A multiplier of 2 doubles the 90 to 180.
		Assert.Equal(180, Match.Scored(host, "click BotMissile"));
		// Hurt equals the points scored once the kaiju walks, so the two tough kaijus' 20000 loses
		// every score but the first 30: 20000 - 510 = 19490.
		Assert.Equal(20000 - 30 - 100 - 60 - 90 - 50 - 180, Scenes.Logic.kaijus.Sum(k => k.GetComponent<Kaiju>().hp));
	}

	[Fact]
	public void BulletsStopAtSceneryAndExpireAfterTheirTime() {
		Host host = Play.Game();
		host.Run("click BotFire");
		// Before any kaiju spawns, a shot from the default spot meets scenery and is gone within
		// 4.5 s.
		host.Run("wait 4.5");
		Assert.Null(GameObject.Find("rifleBullet(Clone)"));
		GameObject.Find("Player").transform.position = new Vector3(150, 1, -5);
		host.Run("click BotFire");
		host.Run("wait 4.5");
		// From x 150 nothing is in the way, so the bullet lives past 4.5 s but is gone by 7 s.
		Assert.NotNull(GameObject.Find("rifleBullet(Clone)"));
		host.Run("wait 2.5");
		Assert.Null(GameObject.Find("rifleBullet(Clone)"));
	}

	[Fact]
	public void PunchesBreakTheBaseUntilTheMatchIsLost() {
		Host host = Play.Game();
		// Polls every 0.2 s for up to 20 s until the first punch lands.
		for (int i = 0; i < 100 && Scenes.Logic.baseHP == 5000; i++) host.Run("wait 0.2");
		Assert.Equal(4500, Scenes.Logic.baseHP);
		// The HP bar's x scale is the base's share of 5000: 4500 / 5000 = 0.9.
		Assert.Equal(0.9f, GameObject.Find("HPBar").transform.localScale.x, 3);
		Assert.Equal(500, GameObject.Find("showDmg(Clone)").GetComponent<showPoints>().points);
		for (int i = 0; i < 100 && Scenes.Logic.baseHP > 2500; i++) host.Run("wait 0.2");
		// By 2500 HP the first base part has come loose and dropped while the third still hangs,
		// and only the first smoke emits.
		Assert.False(GameObject.Find("basePart1").GetComponent<Rigidbody>().isKinematic);
		Assert.NotEqual(3f, GameObject.Find("basePart1").transform.position.y);
		Assert.True(GameObject.Find("basePart3").GetComponent<Rigidbody>().isKinematic);
		Assert.True(GameObject.Find("smoke1").GetComponent<ParticleSystem>().enableEmission);
		Assert.False(GameObject.Find("smoke2").GetComponent<ParticleSystem>().enableEmission);
		Match.First.dano = 100000;
		host.Run("wait 3");
		// The huge punch leaves the HP at 0, not below it.
		Assert.Equal(0, Scenes.Logic.baseHP);
		Assert.Equal(gameController.gameState.loose, Scenes.Logic.estado);
		Assert.Null(GameObject.FindWithTag("Respawn"));
		Assert.True(Play.Printed("music: BGMloose"));
		Assert.Equal(Kaiju.kaijuState.end, Match.First.state);
		host.Run("wait 8");
		Assert.Equal("MISSION FAILED", Scenes.ResultLabels[0].text);
		Assert.Equal("0", Scenes.ResultLabels[4].text);
		int score = Scenes.Logic.score, kills = Scenes.Logic.kaijusDefeated;
		// On a loss the total is (score + kills × 100) × 1 with no base bonus; for example, a
		// score of 400 and 1 kill give 500.
		Assert.Equal(((score + kills * 100) * 1).ToString(), Scenes.ResultLabels[5].text);
		Assert.Equal(2, Scenes.Logic.kaijus.Count);
	}

	[Fact]
	public void KillingEveryKaijuWinsWithTheResults() {
		Host host = Play.Game();
		host.Run("wait 7");
		// Fires both weapons each second for at most 40 s until the match leaves the ingame state.
		for (int i = 0; i < 40 && Scenes.Logic.estado == gameController.gameState.ingame; i++) {
			host.Run("click BotFire");
			host.Run("click BotMissile");
			host.Run("wait 1");
			if (i == 8) Assert.Equal("WAVE 2", Scenes.WaveLabel.text);
		}
		Assert.Equal(gameController.gameState.win, Scenes.Logic.estado);
		Assert.Equal(4, Scenes.Logic.kaijusDefeated);
		Assert.True(Play.Printed("music: BGMwin"));
		host.Run("wait 8");
		string[] shown = Scenes.ResultLabels.Select(l => l.text).ToArray();
		Assert.Equal("MISSION COMPLETE", shown[0]);
		Assert.Equal(Scenes.Logic.score.ToString(), shown[1]);
		Assert.Equal("4  x100", shown[2]);
		Assert.Equal("5000", shown[3]);
		Assert.Equal("2x", shown[4]);
		// With the base intact and 4 kills, a score of 1000 would give (1000 + 5000 + 400) × 2 =
		// 12800.
		int total = (int.Parse(shown[1]) + 5000 + 400) * 2;
		Assert.Equal(total.ToString(), shown[5]);
		Assert.True(Play.Printed("score " + total + " to YOUR_TOTAL_SCORE_LEADERBOARD_ID"));
		Assert.True(Play.Printed("score 4 to YOUR_KAIJUS_DEFEATED_LEADERBOARD_ID"));
		Assert.True(Play.Printed("achievement ACHIEVEMENT_ID_DEFEATED_1X"));
		Assert.True(Play.Printed(" shown"));
		Assert.Equal(Vector3.one, Scenes.ResultsPanel.transform.localScale);
		Assert.Equal(0, Engine.Errors);
	}

	[Fact]
	public void AWaveThatStartsWhileTheLastStillSpawnsLeavesItsEntriesAlone() {
		Host host = Play.Game();
		// With nextWave at 1, a single kill starts wave 2 while wave 1 has spawned only its first
		// kaiju.
		GameObject.Find("Spawner").GetComponent<spawner>().wave[0].nextWave = 1;
		host.Run("wait 5.1");
		Scenes.Logic.KaijuKilled();
		Assert.Equal("WAVE 2", Scenes.WaveLabel.text);
		host.Run("wait 1");
		Assert.Equal(2, Scenes.Logic.kaijus.Count);
		// The second entry is still wave 1's kaiju with 50 HP, not one of wave 2's with 80.
		Assert.Equal(50, Scenes.Logic.kaijus[1].GetComponent<Kaiju>().hp);
		host.Run("wait 6");
		// Wave 2's kaijus are added after wave 1's two, leaving their HP untouched.
		Assert.Equal(new[] { 50, 50, 80, 80 }, Scenes.Logic.kaijus.Select(k => k.GetComponent<Kaiju>().hp));
	}

	[Fact]
	public void EitherKillReportWinsAtMaxKaijus() {
		Host host = Play.Game();
		Scenes.Logic.kaijusDefeated = 2;
		Scenes.Logic.KaijuKilled(true);
		// Both flag values count toward the total: 2 + 1 keeps the match going, and the fourth
		// kill wins.
		Assert.Equal(gameController.gameState.ingame, Scenes.Logic.estado);
		Scenes.Logic.KaijuKilled(false);
		Assert.Equal(gameController.gameState.win, Scenes.Logic.estado);
		Assert.Equal("KAIJUS DEFEATED: 4", Scenes.Logic.kaijusKilled.text);
	}

	[Fact]
	public void KillAchievementsGoAtExactLifetimeTotals() {
		Host host = Play.Game();
		PlayerPrefs.SetInt("KaijuDefeated", 9);
		Scenes.Logic.KaijuKilled();
		Scenes.Logic.KaijuKilled();
		Assert.Equal(11, PlayerPrefs.GetInt("KaijuDefeated"));
		Assert.True(Play.Printed("achievement ACHIEVEMENT_ID_DEFEATED_10X"));
		// Two kills take the lifetime count from 9 to 11, passing 10 exactly once, and no other
		// kill achievement is printed.
		Assert.Single(Engine.Output, l => l.Contains("ACHIEVEMENT_ID_DEFEATED"));
		host.Run("click pause");
		host.Run("click restart");
		host.Run("wait 0.1");
		// Restart clears the match's kill count but keeps the lifetime total in PlayerPrefs.
		Assert.Equal(0, Scenes.Logic.kaijusDefeated);
		Assert.Equal(11, PlayerPrefs.GetInt("KaijuDefeated"));
	}
}
