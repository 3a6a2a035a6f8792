// The host's part of Unity: registers the scenes, runs frames of 1/30 s and turns the user's
// commands into clicks, keys, axes, touches, releases, scene loads and waits.
using System;
using System.Globalization;
using UnityEngine;

public class Host {
	/// <summary>
	/// Frames are 1/30 s long, so "wait 1" runs round(1 / 0.0333) = 30 frames, and "wait 0.01"
	/// rounds to 0 frames and only prints the status.
	/// </summary>
	public const float FrameTime = 1f / 30;

	public Host() {
		Engine.Reset();
		Scenes.Register();
		AudioSource.Played = s => { if (s.name == "Music" && s.clip != null) Engine.Print("music: " + s.clip.name); };
		Engine.Load("intro");
		// One frame after the load lets the intro's scripts run Start before the first command is
		// read.
		Frame();
	}

	public bool Quit { get { return Engine.Quit; } }

	public void Run(string line) {
		line = line.Trim();
		int space = line.IndexOf(' ');
		string command = space < 0 ? line : line.Substring(0, space);
		string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
		switch (command) {
		case "click": Click(arg); break;
		// The key gets one frame, and that frame runs before Frame's Input.Release call, so
		// scripts can see the press during its updates.
		case "key": Input.Press(arg); Frame(); break;
		case "axis":
			// Splitting at the last space lets an axis name hold spaces: "axis Mouse X 0.5" sets
			// "Mouse X" to 0.5. No frame runs until a later key, load or wait command.
			int last = arg.LastIndexOf(' ');
			Input.SetAxis(arg.Substring(0, last), float.Parse(arg.Substring(last + 1), CultureInfo.InvariantCulture));
			break;
		case "touch":
			GameObject touched = GameObject.Find(arg);
			if (touched == null) Engine.Print("nothing named " + arg + " to touch");
			else EasyTouch.TouchStart(touched);
			break;
		case "release":
			GameObject button = GameObject.Find(arg);
			// Find sees only active objects, so an inactive button is reported as missing. The
			// event carries the name as it was typed.
			if (button == null || button.GetComponent<EasyButton>() == null) Engine.Print("no button named " + arg);
			else EasyButton.ButtonUp(arg);
			break;
		case "load": Engine.Load(arg); Frame(); break;
		case "wait":
			int frames = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / FrameTime);
			for (int i = 0; i < frames && !Quit; i++) Frame();
			Engine.Print(Status());
			break;
		case "": break;
		default:
			Engine.Print("commands: click NAME, key NAME, axis NAME VALUE, touch NAME, release NAME, load SCENE, wait SECONDS");
			break;
		}
	}

	public void Frame() {
		Engine.Frame(FrameTime);
		Input.Release();
	}

	// NGUI's OnClick, as a touch gives it: only an active object that is not scaled to nothing,
	// and not where its UIButton is disabled.
	void Click(string name) {
		GameObject g = GameObject.Find(name);
		if (g == null) { Engine.Print("nothing named " + name + " to click"); return; }
		// A zero x or y scale on the object or on any parent hides it. The quit dialogs start at
		// scale zero, so their buttons report hidden until some script scales them up.
		for (Transform t = g.transform; t != null; t = t.parent)
			if (t.localScale.x == 0 || t.localScale.y == 0) { Engine.Print(name + " is hidden"); return; }
		UIButton b = g.GetComponent<UIButton>();
		if (b != null && !b.isEnabled) { Engine.Print(name + " is disabled"); return; }
		g.SendMessage("OnClick");
	}

	public string Status() {
		string s = "[" + Application.loadedLevelName + "] time " + Time.time.ToString("F1", CultureInfo.InvariantCulture);
		gameController gc = Scenes.Logic;
		if (gc == null) return s;
		s += " | state " + gc.estado + " | score " + gc.score + " | base HP " + gc.baseHP + " | kills " + gc.kaijusDefeated
			+ " | " + Scenes.WaveLabel.text + " | missiles " + Scenes.MissileLabel.text + " | ulti " + (Scenes.Gun.ultiRdy ? "ready" : "charging");
		if (Scenes.ResultsPanel.activeInHierarchy && gc.GetComponent<iTween>() == null) {
			s += "\nresults:";
			foreach (UILabel l in Scenes.ResultLabels) s += " " + l.name + " " + l.text + " |";
		}
		return s;
	}
}
