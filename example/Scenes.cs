// The host's part, which Unity's scene files and inspector would do: builds in code each scene
// that the scripts and the menus load, wired as the scripts look things up, and registers it with
// the engine stand-in. Art is blank: empty sprites and clips.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;

public static class Scenes
{
	/// <summary>The levels in play order, as ButtonBehaviourController lists them.</summary>
	public static readonly string[] levels = { "testScene 3", "testScene", "testScene 1", "testScene 2", "testScene 4", "testScene 5", "testScene 6", "testScene 7" };
	/// <summary>What each button's onClick calls, by the button's name.</summary>
	public static readonly Dictionary<string, Action> clicks = new Dictionary<string, Action>();
	/// <summary>The guards skip layer 8 when they look, so it holds them and what they see through.</summary>
	public const int seeThrough = 8, walls = 9;

	public static void Register()
	{
		Add("Home", Home);
		Add("LevelSelect", LevelSelect);
		Add("GameOver", Menu);
		Add("GameWon", Menu);
		foreach (string level in levels)
			Add(level, Level);
	}

	static void Add(string name, Action build)
	{
		Engine.RegisterScene(name, () => { clicks.Clear(); build(); });
	}

	/// <summary>An object of the scene by name, inactive ones too.</summary>
	public static GameObject Named(string name)
	{
		return Engine.objects.FirstOrDefault(g => g.name == name);
	}

	static GameObject Make(string name, float x, float y, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		if (parent != null)
			made.transform.SetParent(parent);
		return made;
	}

	/// <summary>An object with a circle collider: a zone, a body, a wall or a guard's sight.</summary>
	static GameObject Circle(string name, float x, float y, float radius, int layer = 0, Transform parent = null)
	{
		GameObject made = Make(name, x, y, parent);
		made.AddComponent<CircleCollider2D>().radius = radius;
		made.layer = layer;
		return made;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	static void MenuButton(string name, Action<SimpleButtonClick> onClick)
	{
		GameObject button = Make(name, 0, 0);
		button.AddComponent<Button>();
		SimpleButtonClick script = button.AddComponent<SimpleButtonClick>();
		clicks[name] = () => onClick(script);
	}

	static void Home()
	{
		GameObject camera = Make("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<HomeScreenCameraShake>();
		MenuButton("play", menu => menu.loadSceneGivenName("LevelSelect"));
		MenuButton("quit", menu => menu.quitThisGame());
	}

	static void LevelSelect()
	{
		Sprite done = new Sprite { name = "done" }, next = new Sprite { name = "next" }, locked = new Sprite { name = "locked" };
		for (int id = 0; id < levels.Length; id++)
		{
			GameObject button = Make("level" + id, 0, 0);
			button.AddComponent<Image>();
			button.AddComponent<Animator>();
			ButtonBehaviourController level = button.AddComponent<ButtonBehaviourController>();
			level.thisButton = button.AddComponent<Button>();
			level.thisButtonDayID = id;
			level.alreadyPlayedImage = done;
			level.nextLevelToPlayImage = next;
			level.lockedLevelImage = locked;
			clicks[button.name] = level.handleThisButtonClick;
		}
	}

	/// <summary>GameOver and GameWon.</summary>
	static void Menu()
	{
		MenuButton("retry", menu => menu.retryLastLevel());
		MenuButton("next", menu => menu.loadNextLevel());
		MenuButton("levelSelect", menu => menu.loadSceneGivenName("LevelSelect"));
	}

	/// <summary>One layout serves all eight levels. The zombie starts at the origin; food lies to
	/// the right, blood to the left, the bomb zone below and a crate above; the tutorial region is
	/// up right, the escape zone up left; the guard patrols behind x = 12 under a wall, and the
	/// laser guard stands at x = -12 looking right.</summary>
	static void Level()
	{
		Sprite blank = new Sprite();
		new GameObject("GameController") { tag = "GameController" }.AddComponent<LastPlayerShighting>();

		// Prefabs, kept out of the scene for Instantiate to copy.
		GameObject bullet = Engine.Prefab(Circle("bullet", 0, 0, 0.1f, seeThrough));
		bullet.tag = "bullet";
		bullet.AddComponent<Rigidbody2D>();
		bullet.AddComponent<BulletController>().speed = 10;
		GameObject explosion = Engine.Prefab(Make("explosion", 0, 0));
		GameObject footPrint = Engine.Prefab(Make("footPrint", 0, 0));
		GameObject timeBomb = Engine.Prefab(Make("timeBomb", 0, 0));
		timeBomb.AddComponent<SpriteRenderer>().sprite = blank;
		timeBomb.AddComponent<TimeBombController>().timeBombExplosion = explosion;
		GameObject brokenParts = Make("brokenParts", 0, 0);
		for (int i = -1; i <= 1; i++)
			Circle("part", i * 0.3f, 0, 0.15f, seeThrough, brokenParts.transform).AddComponent<Rigidbody2D>().drag = 2;
		Engine.Prefab(brokenParts);
		GameObject blastPoint = Engine.Prefab(Circle("blastPoint", 0, 0, 0.5f, seeThrough));
		blastPoint.AddComponent<TheExplosionScript>();

		GameObject zombie = Circle("zombie", 0, 0, 0.5f);
		zombie.tag = "zombie";
		zombie.AddComponent<Rigidbody2D>().drag = 8;
		zombie.AddComponent<Animator>();
		zombie.AddComponent<AudioSource>();
		zombie.AddComponent<Light>();
		PlayerController player = zombie.AddComponent<PlayerController>();
		player.maxSpeed = 40;
		player.footStep = Clip("footStep");
		player.reloadSFX = Clip("reload");
		player.fleshEatingSound = Clip("eating");
		player.bombHasbeenPlanted = Clip("bombPlanted");
		player.footPrint = footPrint;
		player.timeBomb = timeBomb;
		ShootingAndActions shooting = zombie.AddComponent<ShootingAndActions>();
		shooting.shot = bullet;
		shooting.shotSpawn = Make("shotSpawn", 0.8f, 0, zombie.transform).transform;
		shooting.fireRate = 0.25f;
		shooting.shotLightIntensity = 2;
		shooting.shootingSoundEffect = Clip("shot");
		Make("HealthUI", 0, 0).AddComponent<Image>();
		Make("scoreTextUI", 0, 0).AddComponent<Text>();
		GameObject camera = Make("Main Camera", 0, 0);
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>().player = zombie.transform;

		GameObject food = Circle("food", 4, 0, 1, seeThrough);
		food.AddComponent<ZombieFoodController>();
		for (int i = 0; i < 8; i++)
			Make("meat", 4, 0, food.transform);
		Circle("blood", -4, 0, 1, seeThrough).AddComponent<SteppingOnBlood>();
		Circle("bombZone", 0, -4, 1.5f, seeThrough).AddComponent<BombPlantZoneController>();
		ExplosionControllerScript crate = Circle("crate", 0, 4, 0.5f).AddComponent<ExplosionControllerScript>();
		crate.explosion = explosion;
		crate.brokenParts = brokenParts;
		crate.explosionPoint = blastPoint;

		GameObject captain = Make("captainCanvas", 0, 0);
		Canvas canvas = captain.AddComponent<Canvas>();
		canvas.enabled = false;
		ZombieCaptainWelcomeInstruction instruction = captain.AddComponent<ZombieCaptainWelcomeInstruction>();
		instruction.captainSpeechCanvas = canvas;
		instruction.captainSpeechText = captain.AddComponent<Text>();
		Make("captainNext", 0, 0, captain.transform).AddComponent<Button>();
		clicks["captainNext"] = instruction.loadNextSpeech;
		Circle("tutorialRegion", 4, 4, 1, seeThrough).AddComponent<RegionEntryController>().captainSpeechCanvas = canvas;

		GameObject truck = Make("truck", -6, 6);
		truck.AddComponent<ZombieTruckController>().zombieTruckDestination = Make("safeZone", -6, 16).transform;
		Circle("escapeZone", -4, 4, 1, seeThrough).AddComponent<GameOwned>().zombieTruck = truck;

		for (int x = 10; x <= 16; x++)
			Circle("wall", x, 3, 0.5f, walls);
		PathRequestManager paths = Make("pathfinding", 13, 2).AddComponent<PathRequestManager>();
		paths.unwalkableMask = 1 << walls;
		paths.gridWorldSize = new Vector2(16, 12);
		GameObject guard = Circle("guard", 12, 0, 4, seeThrough);
		guard.AddComponent<Animator>();
		guard.AddComponent<AudioSource>();
		guard.AddComponent<EnemySight>().player = zombie.transform;
		ZombieAI ai = guard.AddComponent<ZombieAI>();
		ai.wayPoints = new[] { Make("wayPoint", 12, 0).transform, Make("wayPoint", 18, 0).transform };
		ai.bullet = bullet;
		ai.shotSpawnPosition = Make("guardGun", 12.8f, 0, guard.transform).transform;
		ai.gunShot = Clip("gunShot");

		// The laser guard turns its up to the zombie, so its gun points that way.
		GameObject laserGuard = Circle("laserGuard", -12, 0, 4, seeThrough);
		laserGuard.AddComponent<LineRenderer>();
		laserGuard.AddComponent<Light>();
		laserGuard.AddComponent<Animator>();
		laserGuard.AddComponent<AudioSource>();
		laserGuard.AddComponent<EnemySight>().player = zombie.transform;
		EnemyShooting laser = laserGuard.AddComponent<EnemyShooting>();
		laser.player = zombie.transform;
		laser.bullet = bullet;
		laser.laserGunPosition = Make("laserGun", -12, 0.8f).transform;
		laser.laserGunPosition.eulerAngles = new Vector3(0, 0, 90);
		laser.laserGunPosition.SetParent(laserGuard.transform);
		GameObject human = Make("humanPlayer", 0, 0);
		human.tag = "Player";
		PlayerHealth health = human.AddComponent<PlayerHealth>();
		health.healthBarImage = human.AddComponent<Image>();
		health.healthBarScoreText = human.AddComponent<Text>();

		GameObject lookout = Make("lookout", 13, 5);
		lookout.AddComponent<SpriteRenderer>().sprite = blank;
		VisibilityScript visibility = lookout.AddComponent<VisibilityScript>();
		visibility.target = zombie.transform;
		visibility.ignoreLayerMask = 1 << walls;
	}
}
