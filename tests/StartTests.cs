/*
 * Follows the whole start of a session from intro to menu to preloader to game, then checks that
 * the game stays frozen in its intro state until IntroStart and that the first kaiju spawns
 * between 4.9 and 5.1 s into the match.
 */
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void IntroThenMenuThenPreloaderThenFrozenGameUntilStart() {
		Host host = Play.Start();
		host.Run("wait 3");
		Assert.Equal("main", Application.loadedLevelName);
		host.Run("click NonRAGame");
		host.Run("wait 0.1");
		Assert.Equal("proof", Application.loadedLevelName);
		Assert.True(Play.Printed("scene preloader"));
		host.Run("wait 1");
		// An unchanged Time.time across a one-second wait, with timeScale 0, proves the game is
		// frozen.
		float frozen = Time.time;
		host.Run("wait 1");
		Assert.Equal(gameController.gameState.intro, Scenes.Logic.estado);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(frozen, Time.time);
		host.Run("click IntroStart");
		Assert.Equal(gameController.gameState.ingame, Scenes.Logic.estado);
		Assert.Equal(Vector3.zero, GameObject.Find("IntroPanel").transform.localScale);
		Assert.NotNull(GameObject.Find("BotFire"));
		Assert.Equal("WAVE 1", Scenes.WaveLabel.text);
		Assert.Equal("10/10", Scenes.MissileLabel.text);
		host.Run("wait 4.9");
		Assert.Empty(Scenes.Logic.kaijus);
		host.Run("wait 0.2");
		Assert.Single(Scenes.Logic.kaijus);
		Assert.Equal(0, Engine.Errors);
	}
}
