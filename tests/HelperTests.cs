/*
 * Two scenario tests drive scenes through the command host and check small helper scripts by
 * reading found objects after timed waits. In the game scene these are the HUD clock, a
 * camera-facing billboard, a spinning radar, the scrolling sea texture, the minimap viewport and
 * the music crossfade. In the sample scene they are touch replacement, a key push,
 * platform-dependent joystick display and the exit button.
 */
using UnityEngine;
using Xunit;

public class HelperTests {
	[Fact]
	public void HudHelpersClockBillboardSpinnerSeaMiniCameraAndMusic() {
		Host host = Play.Start("proof");
		host.Run("wait 2");
		UILabel clock = GameObject.Find("clock").GetComponent<UILabel>();
		Assert.Equal("0:0", clock.text);
		host.Run("click IntroStart");
		host.Run("wait 6.5");
		// Keeps every kaiju from dying or hurting the base, so the match is still under way when
		// the clock is read.
		Match.Tough();
		// Time stands still until IntroStart, so the clock has counted 6.5 + 54.7 = 61.2 s here,
		// shown unpadded as 1:1.
		host.Run("wait 54.7");
		Assert.Equal("1:1", clock.text);
		Transform billboard = GameObject.Find("billboard").transform;
		Assert.True(Vector3.Distance(Vector3.back, billboard.forward) < 1e-3f);
		Quaternion before = GameObject.Find("radar").transform.rotation;
		Vector2 sea = GameObject.Find("sea").GetComponent<Renderer>().material.mainTextureOffset;
		host.Run("wait 1");
		Assert.NotEqual(before, GameObject.Find("radar").transform.rotation);
		Vector2 moved = GameObject.Find("sea").GetComponent<Renderer>().material.mainTextureOffset;
		// One second moves the sea offset by 0.1 in x and 0.05 in y, compared to three decimals.
		Assert.Equal(sea.x + 0.1f, moved.x, 3);
		Assert.Equal(sea.y + 0.05f, moved.y, 3);
		Rect r = GameObject.Find("minicam").GetComponent<Camera>().pixelRect;
		// The minimap is a square a quarter of the screen height on each side, with its bottom
		// edge 200 pixels below the top of the screen.
		Assert.Equal(new Rect(0, Screen.height - 200, Screen.height * 0.25f, Screen.height * 0.25f), r);
		musicManager music = GameObject.Find("musicManager").GetComponent<musicManager>();
		music.musicPart(2);
		host.Run("wait 1");
		float half = music.som[2].volume;
		host.Run("wait 1.1");
		// musicPart(2) fades track 2 in over about two seconds: partway at 1 s and full by 2.1 s,
		// with track 1 silenced.
		Assert.True(half > 0 && half < 1);
		Assert.Equal(1f, music.som[2].volume);
		Assert.Equal(0f, music.som[1].volume);
	}

	[Fact]
	public void SamplesTouchReplaceReleaseExitPushAndJoystick() {
		Host host = Play.Start("skydome");
		host.Run("touch cube");
		host.Run("wait 0.1");
		Assert.Null(GameObject.Find("cube"));
		Vector3 top = GameObject.Find("monsterPrefab(Clone)").transform.position;
		Assert.True(top.y > 1.3f && top.z > -9.5f && top.z < -9.3f);
		Transform ball = GameObject.Find("ball").transform;
		host.Run("key Return");
		host.Run("wait 0.1");
		Assert.True(ball.position.x > 1 && ball.position.y > 0);
		EasyJoystick stick = GameObject.Find("joystick").GetComponent<EasyJoystick>();
		host.Run("axis Horizontal 1");
		// The joystick shows on the Linux platform and hides on Windows a frame later, while its
		// axis still reads the full Horizontal input.
		Application.platform = RuntimePlatform.LinuxPlayer;
		host.Run("wait 0.1");
		Assert.True(stick.visible);
		Application.platform = RuntimePlatform.WindowsPlayer;
		host.Run("wait 0.1");
		Assert.False(stick.visible);
		Assert.Equal(1f, stick.joystickAxis.x);
		host.Run("release ExitButton");
		host.Run("wait 0.1");
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}
}
