// The game's scenes, built in code as the host's stand-in for Unity's scene files: each holds the
// objects, names, tags and links that its scripts look up. Placeholders stand for art and sound.
using System.Collections.Generic;
using UnityEngine;
using Btn = buttonClick.buttontype;
using Menu = pauseBtn.pauseBtnType;

/// <summary>
/// Builders run inside Engine.Load, after the previous scene's root objects are gone and before any
/// Awake, so every link set here is in place when the scripts wake.
/// </summary>
public static class Scenes {
	// What the host's status line reads in "proof".
	public static gameController Logic;
	/// <summary>
	/// These keep pointing at the last Proof build. Loading another scene destroys them unless they
	/// were kept, and a destroyed component compares equal to null, so Host.Status then prints only
	/// the scene and time.
	/// </summary>
	public static UILabel WaveLabel, MissileLabel;
	public static Gun Gun;
	public static GameObject ResultsPanel;
	public static UILabel[] ResultLabels;

	/// <summary>
	/// The order of registration gives the level index that Engine.Load stores: intro 0, main 1,
	/// preloader 2, proof 3, credits 4, skydome 5.
	/// </summary>
	public static void Register() {
		Engine.Register("intro", Intro);
		Engine.Register("main", MainMenu);
		Engine.Register("preloader", Preloader);
		Engine.Register("proof", Proof);
		Engine.Register("credits", Credits);
		Engine.Register("skydome", Skydome);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are relative to the parent. Scale
	/// starts at one, because Host.Click reports any object with a zero-scaled self or ancestor as
	/// hidden.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		g.transform.localScale = Vector3.one;
		return g;
	}

	static UILabel Label(string name, GameObject parent, string text = "") {
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	/// <summary>
	/// Without a clip name the source has no clip. Host's Played hook prints only for a source
	/// named Music that has a clip.
	/// </summary>
	static AudioSource Audio(GameObject g, string clip = null) {
		AudioSource a = g.AddComponent<AudioSource>();
		if (clip != null) a.clip = new AudioClip(clip);
		return a;
	}

	// A clip with its events given as time, method pairs.
	static AnimationClip Clip(string name, float length, bool loop, params object[] events) {
		List<AnimationEvent> list = new List<AnimationEvent>();
		for (int i = 0; i < events.Length; i += 2) list.Add(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
		return new AnimationClip { name = name, length = length, loop = loop, events = list.ToArray() };
	}

	static Animator Anim(GameObject g, params AnimationClip[] clips) {
		Animator a = g.AddComponent<Animator>();
		a.clips.AddRange(clips);
		return a;
	}

	static Collider Box(GameObject g, float x, float y, float z, bool trigger = false) {
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	/// <summary>
	/// The effect becomes a prefab and leaves the scene's object list. Only copies made by
	/// Instantiate run, and each carries TimedDestroy = life.
	/// </summary>
	static GameObject Effect(string name, float life) {
		GameObject g = Obj(name);
		g.AddComponent<ParticleSystem>();
		g.AddComponent<particleDestroyer>().TimedDestroy = life;
		return Engine.Prefab(g);
	}

	/// <summary>
	/// The MainCamera tag lets tag lookups find it. The camera's z defaults to -10.
	/// </summary>
	static Camera MainCamera(float x = 0, float y = 0, float z = -10) {
		return Obj("Main Camera", null, x, y, z, "MainCamera").AddComponent<Camera>();
	}

	static pauseBtn MenuButton(string name, GameObject parent, Menu type) {
		pauseBtn b = Obj(name, parent).AddComponent<pauseBtn>();
		b.button = type;
		return b;
	}

	static buttonClick GameButton(string name, GameObject parent, Btn type) {
		buttonClick b = Obj(name, parent).AddComponent<buttonClick>();
		b.btn = type;
		return b;
	}

	static void Intro() {
		MainCamera();
		Obj("ADS", null, 0, 0, 0, "ADS").AddComponent<googleSVCs>();
		Obj("ingameADS").AddComponent<ingameADS>();
		GameObject intro = Obj("introAnimation");
		// The clip lasts 2.5 s, about 75 host frames, with one event at 0.5 s and one at its end.
		Anim(intro, Clip("intro", 2.5f, false, 0.5f, "Tocasom", 2.5f, "CarregaNivel"));
		Audio(intro, "introSound");
		intro.AddComponent<introPlaySnd>();
		intro.AddComponent<introNextLevel>().nivel = "main";
	}

	static void MainMenu() {
		MainCamera();
		GameObject menu = Obj("menu");
		GameObject dialog = Obj("quitDialog", menu);
		// Scale zero hides the dialog and its two buttons from Host.Click. The object stays
		// active, so Find still returns it.
		dialog.transform.localScale = Vector3.zero;
		Menu[] types = { Menu.NonRAGame, Menu.ARGame, Menu.ARTest, Menu.credits, Menu.leaderboards, Menu.achievements, Menu.quit };
		// Buttons take the names of their enum values, so "click quit" reaches the quit button.
		// All the menu buttons share the one dialog.
		foreach (Menu t in types) MenuButton(t.ToString(), menu, t).quitGO = dialog;
		MenuButton("cancelQuit", dialog, Menu.cancelQuit).quitGO = dialog;
		MenuButton("confirmQuit", dialog, Menu.confirmQuit).quitGO = dialog;
		Obj("menuBanner").AddComponent<ADScontrol>().tipo = ADScontrol.adsType.hide;
	}

	static void Preloader() {
		MainCamera();
		preloader p = Obj("preloader").AddComponent<preloader>();
		// The tips array is empty while tipsTxt has three entries. Both labels are children of the
		// preloader object.
		p.tips = new GameObject[0];
		p.tipsTxt = new[] { "Missiles do double damage on arms and triple on heads.", "Shoot the power-ups that fall.", "The drone aims by itself." };
		p.tipText = Label("tip", p.gameObject);
		p.loadProgress = Label("progress", p.gameObject);
	}

	static void Credits() {
		MainCamera();
		GameObject credits = Obj("credits");
		Label("creditsText", credits, "Kaiju defence");
		MenuButton("mainMenu", credits, Menu.mainMenu);
	}

	static void Skydome() {
		MainCamera(0, 1, -10);
		// EasyButton and ExitButton share one object named ExitButton, which is what Host's
		// release command checks for before it raises the button-up event.
		Obj("ExitButton").AddComponent<EasyButton>().gameObject.AddComponent<ExitButton>();
		Obj("cube", null, 0, 0, 5);
		GameObject monster = Obj("monsterPrefab");
		monster.AddComponent<Renderer>();
		// The monster template is made a prefab before Monster receives it, so it is out of the
		// scene and only its copies are seen.
		Obj("Monster").AddComponent<Monster>().enemy = Engine.Prefab(monster);
		Obj("ManualControl").AddComponent<ManualControl>().Joystick = Obj("joystick").AddComponent<EasyJoystick>();
		Obj("target");
		GameObject ball = Obj("ball", null, 1, 0, 0);
		ball.AddComponent<Rigidbody>().isKinematic = true;
		ball.AddComponent<kinematicExample>();
	}

	static void Proof() {
		MainCamera(0, 6, -15);
		Obj("UICam", null, 0, 0, -100).AddComponent<Camera>();

		// The HUD: 0 intro, 1 and 2 in game, 3 results, 4 the pause button.
		GameObject root = Obj("UI Root (2D)");
		root.AddComponent<UIRoot>();
		GameObject anchor = Obj("Anchor", root);
		GameObject introPanel = Obj("IntroPanel", anchor);
		GameObject hud = Obj("HUD", anchor);
		GameObject hud2 = Obj("HUD2", anchor);
		GameObject resultsPanel = Obj("ResultsPanel", anchor);
		GameObject pausePanel = Obj("PausePanel", anchor);
		// The panel is inactive at build time, so Find and Load's Awaken skip it and its labels.
		// Host.Status lists the results only once the panel is active in the hierarchy.
		resultsPanel.SetActive(false);

		GameButton("IntroStart", introPanel, Btn.IntroStart);
		// Five HUD buttons take their enum names. BotUlti is built separately because it also
		// needs a UIButton.
		foreach (Btn b in new[] { Btn.BotFire, Btn.BotMissile, Btn.DroneLeft, Btn.DroneRight, Btn.DroneFire }) GameButton(b.ToString(), hud, b);
		GameObject ultiButton = GameButton("BotUlti", hud, Btn.BotUlti).gameObject;
		// With a UIButton present, Host.Click refuses the click while isEnabled is false.
		ultiButton.AddComponent<UIButton>();
		ultiButton.AddComponent<ultiBtnActive>();

		UILabel score = Label("Score", anchor, "0");
		score.transform.localScale = new Vector3(0.5f, 0.5f, 1);
		MissileLabel = Label("UIMissile", hud2);
		GameObject missileBar = Obj("missileBar", hud2);
		UILabel kills = Label("Kills", hud2, "KAIJUS DEFEATED: 0");
		GameObject hpBar = Obj("HPBar", hud2);
		WaveLabel = Label("wave", hud2);
		UILabel waveIntro = Label("waveIntro", hud2);
		// The zero y scale makes Host.Click treat waveIntro as hidden until it is rescaled.
		waveIntro.transform.localScale = new Vector3(60, 0, 1);
		Label("doubleDamage", hud2, "x2");
		Label("clock", hud2, "0:0").gameObject.AddComponent<debugTime>();

		string[] resultNames = { "title", "score", "kaijus", "base", "clear", "total" };
		ResultLabels = new UILabel[resultNames.Length];
		// ResultLabels keeps the order of resultNames, and the results fields below rely on it:
		// index 0 is the title and index 5, "total", is finalscore.
		for (int i = 0; i < resultNames.Length; i++) ResultLabels[i] = Label(resultNames[i], resultsPanel);
		ADScontrol resultsBanner = resultsPanel.AddComponent<ADScontrol>();
		GameButton("MainMenu", resultsPanel, Btn.MainMenu);
		ResultsPanel = resultsPanel;

		GameObject pauseMenu = Obj("PauseMenu", anchor);
		GameObject quitDialog = Obj("QuitDialog", anchor);
		// This quit dialog also starts at scale zero, so cancelQuit and confirmQuit count as
		// hidden for Host.Click.
		quitDialog.transform.localScale = Vector3.zero;
		// The loop below gives all seven pause buttons (three here, four added next) the same
		// links to the HUD, the pause menu and the quit dialog.
		List<pauseBtn> menu = new List<pauseBtn> { MenuButton("pause", pausePanel, Menu.pause),
			MenuButton("cancelQuit", quitDialog, Menu.cancelQuit), MenuButton("confirmQuit", quitDialog, Menu.confirmQuit) };
		// Find is case-sensitive, so "mainMenu" here and "MainMenu" on the results panel stay
		// distinct.
		foreach (Menu m in new[] { Menu.continueGame, Menu.restart, Menu.mainMenu, Menu.quit }) menu.Add(MenuButton(m.ToString(), pauseMenu, m));
		foreach (pauseBtn p in menu) {
			p.ingameGO = hud;
			p.pauseGO = pauseMenu;
			p.quitGO = quitDialog;
		}
		// The menu is deactivated after its buttons are added. Load wakes only active objects, so
		// these buttons get Awake and OnEnable when the menu is first activated.
		pauseMenu.SetActive(false);

		// Prefabs: the floating label, effects, bullets and power-ups.
		GameObject showDmg = Obj("showDmg");
		showDmg.AddComponent<UILabel>();
		showDmg.AddComponent<showPoints>();
		// The floating label is passed to the power-ups, bullets, kaiju and logic. It lies outside
		// their trees, so their copies all keep this same prefab.
		Engine.Prefab(showDmg);
		GameObject explosion = Effect("explosion", 2);
		GameObject hitEffect = Effect("hitEffect", 1);

		powerUp.powerups[] kinds = { powerUp.powerups.RecoverHP, powerUp.powerups.DoubleDamage, powerUp.powerups.Missile, powerUp.powerups.ExtraPoints };
		GameObject[] powerups = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) {
			// The names come from the enum, giving powerUpRecoverHP, powerUpDoubleDamage,
			// powerUpMissile and powerUpExtraPoints, and all four carry the PowerUp tag.
			GameObject p = Obj("powerUp" + kinds[i], null, 0, 0, 0, "PowerUp");
			Box(p, 3, 3, 3);
			p.AddComponent<Renderer>();
			powerUp pu = p.AddComponent<powerUp>();
			pu.powerUpType = kinds[i];
			pu.showPts = showDmg;
			// The array holds the prefabs in the order of kinds, and the kaiju and airSupport
			// share it.
			powerups[i] = Engine.Prefab(p);
		}

		// The world: sea, floor, a cliff behind the spawn points, the base inside its area.
		GameObject sea = Obj("sea", null, 0, -1, 100, "Floor");
		Box(sea, 400, 1, 400);
		sea.AddComponent<Renderer>();
		ocean_offset waves = sea.AddComponent<ocean_offset>();
		waves.velX = 0.1f;
		waves.velY = 0.05f;
		Box(Obj("cliff", null, 0, 5, 150, "Scenario"), 200, 20, 2);
		// Three spawn points share one name and one tag. A tag search returns them in creation
		// order: z 60, 80, 100.
		foreach (float z in new[] { 60f, 80f, 100f }) Obj("SpawnPoint", null, 0, 0, z, "SpawnPoint");
		// The base area is a trigger, so the engine's trigger check tests it against the active
		// colliders of other objects, such as a kaiju's box, and tells both sides.
		Box(Obj("BaseArea", null, 0, 0, 0, "BaseArea"), 30, 10, 30, true);
		GameObject baseObj = Obj("Base", null, 0, 0, 0, "Base");
		int[] partHP = { 4000, 2500, 1000 };
		for (int i = 0; i < partHP.Length; i++) {
			// Part HPs of 4000, 2500 and 1000 go to parts at x = i * 4 - 4, which is -4, 0 and 4.
			GameObject part = Obj("basePart" + (i + 1), baseObj, i * 4 - 4, 3, 0);
			part.AddComponent<Rigidbody>().isKinematic = true;
			destructionPart dp = part.AddComponent<destructionPart>();
			dp.HP = partHP[i];
			dp.explosao = explosion;
			dp.explode = true;
		}
		int[] smokeHP = { 3000, 1500 };
		for (int i = 0; i < smokeHP.Length; i++) {
			// The two smokes sit at x -2 and 2 and start with emission off.
			GameObject smoke = Obj("smoke" + (i + 1), baseObj, i * 4 - 2, 6, 0);
			smoke.AddComponent<ParticleSystem>().enableEmission = false;
			smoke.AddComponent<destructionParticle>().HP = smokeHP[i];
		}
		Obj("billboard", baseObj, 0, 15, 0).AddComponent<CameraFacing>();
		Obj("radar", baseObj, 0, 12, 0).AddComponent<giraOBJ>().vel = 2;
		Obj("minicam", null, 0, 50, 0).AddComponent<Camera>().gameObject.AddComponent<minicam>().yPos = 200;
		GameObject music = Obj("musicManager");
		musicManager mm = music.AddComponent<musicManager>();
		// Of the four layers, only layer 0 is audible at volume 1; the others start at 0.
		mm.som = new AudioSource[4];
		for (int i = 0; i < mm.som.Length; i++) {
			mm.som[i] = Audio(Obj("layer" + i, music), "music layer " + i);
			mm.som[i].volume = i == 0 ? 1 : 0;
		}

		// The kaiju: a body that walks, a model that animates, hit boxes by damage class.
		GameObject kaiju = Obj("Kaiju");
		Box(kaiju, 4, 1, 4);
		kaiju.AddComponent<NavMeshAgent>();
		Audio(kaiju);
		Kaiju k = kaiju.AddComponent<Kaiju>();
		k.pontos = 100;
		k.showDmg = showDmg;
		k.dmgDisplay = Obj("dmgDisplay", kaiju, 0, 14, 0).transform;
		k.particlePoint = Obj("particlePoint", kaiju, 0, 5, 0).transform;
		k.particula = Effect("kaijuDeath", 3);
		k.waterSplash = Effect("waterSplash", 2);
		k.powerups = powerups;
		k.BornSnd = new[] { new AudioClip("kaiju cry") };
		k.DeathSnd = new[] { new AudioClip("kaiju death") };
		GameObject model = Obj("model", kaiju);
		// The punch clip loops every 1.5 s, with Soco at 0.5 s and KaijuPunch at 0.75 s. Only the
		// death clip does not loop.
		k.anim = Anim(model, Clip("andar", 1.2f, true, 0.6f, "Anda"), Clip("soco", 1.5f, true, 0.5f, "Soco", 0.75f, "KaijuPunch"),
			Clip("morre", 2, false, 1.5f, "Cair"), Clip("idle", 2, true, 1f, "Berro"));
		kaiju_animTrigger trigger = model.AddComponent<kaiju_animTrigger>();
		trigger.kaijuBody = k;
		trigger.som = Audio(model);
		trigger.andar = new[] { new AudioClip("step 1"), new AudioClip("step 2") };
		trigger.berrin = new AudioClip("roar");
		trigger.queda = new AudioClip("fall");
		trigger.soco = new AudioClip("punch");
		string[] hitTags = { "KaijuNormalDmg", "KaijuMediumDmg", "KaijuHeavyDmg" };
		for (int i = 0; i < hitTags.Length; i++) {
			// The three hit boxes are stacked at y 2, 6 and 10, tagged by damage class in the
			// order listed.
			GameObject hit = Obj("hit" + hitTags[i], kaiju, 0, 2 + i * 4, 0, hitTags[i]);
			Box(hit, 6, 4, 4);
			hit.AddComponent<kaijuCol>().kaijuBody = k;
		}
		// The kaiju becomes a prefab only after all its parts are built, so the whole tree leaves
		// the scene. The spawner's entries hold this prefab.
		Engine.Prefab(kaiju);

		// The game's logic.
		GameObject logics = Obj("Logics", null, 0, 0, 0, "Logics");
		Logic = logics.AddComponent<gameController>();
		Logic.baseHP = 5000;
		Logic.showDmg = showDmg;
		Logic.dmgDisplay = Obj("dmgDisplay", logics, 0, 10, 0).transform;
		Logic.UserInterfaces = new[] { introPanel, hud, hud2, resultsPanel, pausePanel };
		Logic.explosaofinal = explosion;
		Logic.kaijusKilled = kills;
		Logic.HPInfo = hpBar.transform;
		Logic.golpes = new[] { new AudioClip("hit 1"), new AudioClip("hit 2") };
		Logic.SFXstart = new AudioClip("start");
		Logic.BGMwin = new AudioClip("BGMwin");
		Logic.BGMloose = new AudioClip("BGMloose");
		// The child is named Music, so Host's Played hook prints its clip, BGMgame at the start.
		Logic.musica = Audio(Obj("Music", logics), "BGMgame");
		// A second source with no clip sits on the logic object itself, apart from the Music
		// child.
		Audio(logics);
		results res = logics.AddComponent<results>();
		Logic.resultado = res;
		res.title = ResultLabels[0];
		res.ACscore = ResultLabels[1];
		res.kaijubonus = ResultLabels[2];
		res.basebonus = ResultLabels[3];
		res.clearbonus = ResultLabels[4];
		res.finalscore = ResultLabels[5];
		res.painel = resultsPanel;
		res.ad = resultsBanner;
		airSupport air = logics.AddComponent<airSupport>();
		air.powerups = powerups;
		air.support = 3;
		air.Alvo = Obj("dropPoint", null, 0, 20, 40).transform;
		GameObject rot = Obj("airSupportRot", null, 0, 30, 40);
		air.rot = rot.transform;
		// The plane is a child 20 units along z from the pivot at (0, 30, 40), so turning
		// airSupportRot swings it around that point.
		GameObject plane = Obj("airSupportPlane", rot, 0, 0, 20);
		air.anim = Anim(plane, Clip("idle", 1, true), Clip("airSupport", 2, false));
		Obj("rotor", plane).AddComponent<giraOBJ>().vel = 30;

		spawner sp = Obj("Spawner", null, 0, 0, 0, "Respawn").AddComponent<spawner>();
		sp.waveTxt = WaveLabel;
		sp.waveIntro = waveIntro;
		sp.MaxKaijus = 4;
		// Both waves spawn two kaijus from the same prefab. The second wave raises hp from 50 to
		// 80 and speed from 5 to 6, with dano 500 in each.
		sp.wave = new[] {
			new spawnWaves { nextWave = 2, objs = new[] { Entry(kaiju, 50, 500, 5), Entry(kaiju, 50, 500, 5) } },
			new spawnWaves { nextWave = 4, objs = new[] { Entry(kaiju, 80, 500, 6), Entry(kaiju, 80, 500, 6) } }
		};

		// The player's gun with its bullet pools, and the drone on its rail.
		GameObject player = Obj("Player", null, 0, 1, -5);
		GameObject gunObj = Obj("Gun", player, 0, 0, 0, "gun");
		Gun = gunObj.AddComponent<Gun>();
		// The gun's clips are a looping idle and two one-shots, 1.1 s and 1.4 s long.
		Anim(gunObj, Clip("idle", 1, true), Clip("gun_shoot", 1.1f, false), Clip("sword_slash", 1.4f, false));
		Gun.time = 1;
		Gun.riflePoint = Obj("riflePoint", gunObj, 0, 0, 1).transform;
		Gun.missilePoint = Obj("missilePoint", gunObj, 0, 0, 1).transform;
		Gun.ultiPoint = Obj("ultiPoint", gunObj, 0, 0, 1).transform;
		// These expressions need global:: because inside Scenes the simple name Bullet first finds
		// the Bullet method, not the type.
		Gun.rifleObj = Bullet("rifleBullet", 10, global::Bullet.tipo.nobonus, false, showDmg, null);
		Gun.missileObj = Bullet("missile", 30, global::Bullet.tipo.bonus, false, showDmg, hitEffect);
		Gun.ultiObj = Bullet("ulti", 100, global::Bullet.tipo.nobonus, true, showDmg, hitEffect);
		Gun.animRifle = Anim(Obj("rifleAnim", gunObj), Clip("idle", 1, true), Clip("load_Rifle", 1, false));
		Gun.animMissile = missileBar.transform;
		Gun.rifleSnd = new AudioClip("rifle");
		Gun.missileSnd = new AudioClip("missile");
		Gun.ultiSnd = new AudioClip("ulti");
		Gun.AudioChannels = new[] { Audio(gunObj), Audio(gunObj), Audio(gunObj) };
		GameObject charge = Obj("chargeUlti", hud2, 0, 0, 0, "chargeUlti");
		// The charge clip runs 10 s, about 300 host frames, and fires charged at its last moment.
		Anim(charge, Clip("load_Ulti", 10, false, 10f, "charged"));
		Audio(charge, "ulti charged");
		charge.AddComponent<ultiCharge>();

		iTweenPath rail = Obj("botPath").AddComponent<iTweenPath>();
		rail.pathName = "bot";
		// Five rail nodes sit at x -8, -4, 0, 4 and 8, all at y 6 and z -3. The bot starts on the
		// first node.
		for (int x = -8; x <= 8; x += 4) rail.nodes.Add(new Vector3(x, 6, -3));
		GameObject bot = Obj("bot", null, -8, 6, -3);
		botMove move = bot.AddComponent<botMove>();
		move.actual = move.value;
		botDispara fire = bot.AddComponent<botDispara>();
		Audio(bot, "drone shot");
		fire.tiroObj = Bullet("droneBullet", 20, global::Bullet.tipo.nobonus, false, showDmg, null);
		fire.carregaAnim = Anim(Obj("droneReload", bot), Clip("idle", 1, true), Clip("load_Drone", 3.4f, false));

		moveCharacter mc = player.AddComponent<moveCharacter>();
		mc.Gun = Gun;
		mc.drone = fire;
		mc.droneMove = move;
		mc.gameLogic = Logic;
	}

	/// <summary>
	/// Every entry waits 1 for spawnWaitTime.
	/// </summary>
	static spawn Entry(GameObject kaiju, int hp, int dano, float speed) {
		return new spawn { kaiju = kaiju, hp = hp, dano = dano, speed = speed, spawnWaitTime = 1 };
	}

	/// <summary>
	/// soltaParticula follows whether a particle was passed. Rifle (10 points) and drone (20)
	/// bullets carry none; missile (30) and ulti (100) carry hitEffect.
	/// </summary>
	static GameObject Bullet(string name, int points, Bullet.tipo type, bool ulti, GameObject showDmg, GameObject particle) {
		GameObject g = Obj(name);
		Bullet b = g.AddComponent<Bullet>();
		b.pontos = points;
		b.Tipo = type;
		b.isUlti = ulti;
		b.showDmg = showDmg;
		b.soltaParticula = particle != null;
		b.particula = particle;
		return Engine.Prefab(g);
	}
}
