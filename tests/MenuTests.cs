/*
 * Menu and flow scenarios check the intro sign-in and banner, menu buttons routed through the
 * preloader, pause and the quit dialog, and restart and return from the results. They also cover
 * the leaderboard and achievement screens and the banner controls. Each test starts the host,
 * issues clicks, loads and waits, then checks the loaded scene name, object scales or the engine's
 * printed output, where banner actions appear as lines ending in shown, hidden or destroyed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void IntroSignsInLoadsAHiddenBannerPlaysItsSoundAndOpensTheMenu() {
		Host host = Play.Start();
		// Starting the host runs the intro, which signs in to Play Games, authenticates the local
		// user and loads a banner hidden.
		Assert.True(Play.Printed("Play Games activated"));
		Assert.True(Play.Printed("Usuário autenticado"));
		Assert.True(Social.localUser.authenticated);
		Assert.Contains(Engine.Output, l => l.EndsWith(" hidden"));
		// The intro sound is playing 0.6 s in, and the main menu has loaded by 2.6 s.
		host.Run("wait 0.6");
		Assert.True(GameObject.Find("introAnimation").GetComponent<AudioSource>().isPlaying);
		host.Run("wait 2");
		Assert.Equal("main", Application.loadedLevelName);
		host.Run("click NonRAGame");
		host.Run("wait 0.2");
		Assert.NotNull(GameObject.FindWithTag("ADS"));
	}

	[Fact]
	public void MenuButtonsGoThroughThePreloader() {
		Host host = Play.Start("main");
		// Each button loads the preloader within 0.07 s, which shows one of its tips and then
		// loads the scene named by the level key in PlayerPrefs.
		foreach (string button in new[] { "ARGame", "ARTest", "credits" }) {
			host.Run("click " + button);
			host.Run("wait 0.07");
			Assert.Equal("preloader", Application.loadedLevelName);
			Assert.Contains(GameObject.Find("tip").GetComponent<UILabel>().text, GameObject.Find("preloader").GetComponent<preloader>().tipsTxt);
			host.Run("wait 0.1");
			Assert.Equal(PlayerPrefs.GetString("level"), Application.loadedLevelName);
			// Credits returns through its own button, while the other scenes are left with a
			// direct load.
			host.Run(button == "credits" ? "click mainMenu" : "load main");
			host.Run("wait 0.2");
			Assert.Equal("main", Application.loadedLevelName);
		}
		// One of the buttons asked for a scene this host does not have, and the host printed so.
		Assert.True(Play.Printed("no scene named User_Defined_Target"));
		host.Run("click NonRAGame");
		host.Run("wait 0.2");
		Assert.Equal("proof", Application.loadedLevelName);
		host.Run("click pause");
		host.Run("click mainMenu");
		host.Run("wait 0.2");
		Assert.Equal("main", Application.loadedLevelName);
	}

	[Fact]
	public void PauseContinueAndTheQuitDialog() {
		Host host = Play.Start("proof");
		host.Run("click pause");
		host.Run("wait 0.2");
		// Pausing takes the pause object off full scale.
		Assert.NotEqual(Vector3.one, GameObject.Find("pause").transform.localScale);
		// IntroStart while paused leaves the HUD hidden at zero scale.
		host.Run("click IntroStart");
		Assert.Equal(Vector3.zero, GameObject.Find("HUD").transform.localScale);
		host.Run("click quit");
		// The quit dialog scales in within 0.6 s, and cancel scales it back to zero.
		host.Run("wait 0.6");
		Assert.Equal(Vector3.one, GameObject.Find("QuitDialog").transform.localScale);
		host.Run("click cancelQuit");
		host.Run("wait 0.6");
		Assert.Equal(Vector3.zero, GameObject.Find("QuitDialog").transform.localScale);
		// Continue restores the HUD and removes the pause menu.
		host.Run("click continueGame");
		Assert.Equal(Vector3.one, GameObject.Find("HUD").transform.localScale);
		Assert.Null(GameObject.Find("PauseMenu"));
		host.Run("click pause");
		host.Run("click quit");
		host.Run("wait 0.6");
		host.Run("click confirmQuit");
		// Confirming quit destroys the banner and asks the host to quit.
		Assert.Contains(Engine.Output, l => l.EndsWith(" destroyed"));
		Assert.True(host.Quit);
	}

	[Fact]
	public void RestartAndMainMenuReloadTheGame() {
		Host host = Play.Game();
		Scenes.Logic.AddScore(300);
		host.Run("click pause");
		host.Run("click restart");
		host.Run("wait 0.1");
		// Restart clears the score and returns to the frozen intro state.
		Assert.Equal(0, Scenes.Logic.score);
		Assert.Equal(gameController.gameState.intro, Scenes.Logic.estado);
		host.Run("click IntroStart");
		// Four kill reports win the match, and 4.1 s later the results' MainMenu button reloads
		// the game scene in its intro state rather than going to main.
		Scenes.Logic.KaijuKilled(); Scenes.Logic.KaijuKilled(); Scenes.Logic.KaijuKilled(); Scenes.Logic.KaijuKilled();
		host.Run("wait 4.1");
		host.Run("click MainMenu");
		host.Run("wait 0.1");
		Assert.Equal("proof", Application.loadedLevelName);
		Assert.Equal(gameController.gameState.intro, Scenes.Logic.estado);
	}

	[Fact]
	public void LeaderboardsAndAchievementsOpen() {
		Host host = Play.Start("main");
		host.Run("click leaderboards");
		host.Run("click achievements");
		Assert.True(Play.Printed("leaderboards screen opened"));
		Assert.True(Play.Printed("achievements screen opened"));
	}

	[Fact]
	public void BannerControlsActAFrameAfterTheyAreEnabled() {
		Host host = Play.Start("main");
		ADScontrol control = GameObject.Find("menuBanner").GetComponent<ADScontrol>();
		foreach (ADScontrol.adsType type in new[] { ADScontrol.adsType.show, ADScontrol.adsType.hide, ADScontrol.adsType.create, ADScontrol.adsType.destroy }) {
			int before = Engine.Output.Count;
			// Setting a type and toggling the component prints nothing in the same call, but the
			// banner line appears within 0.04 s; create leaves the banner hidden.
			control.tipo = type;
			control.enabled = false;
			control.enabled = true;
			Assert.Equal(before, Engine.Output.Count);
			host.Run("wait 0.04");
			string expected = type == ADScontrol.adsType.show ? " shown" : type == ADScontrol.adsType.destroy ? " destroyed" : " hidden";
			Assert.Contains(Engine.Output.Skip(before), l => l.EndsWith(expected));
		}
		ingameADS own = GameObject.Find("ingameADS").GetComponent<ingameADS>();
		own.showADS();
		own.hideADS();
		own.destroyADS();
		// The third word of each of the last three lines names the banner action, in call order.
		Assert.Equal(new[] { "shown", "hidden", "destroyed" }, Engine.Output.Skip(Engine.Output.Count - 3).Select(l => l.Split(' ')[2]));
	}
}
