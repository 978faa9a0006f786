/*
 * Plays the zombie through the first level with simulated input and frames. The tests cover facing
 * and walking, shooting and reloading, eating and healing, health loss and death, the time bomb
 * and level unlocks, footprints, the camera, the tutorial captain, the escape and sprite hiding.
 * Each check compares scene state, component fields, played sounds or saved values after a set
 * number of frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;
using Xunit;

public class ZombieTests : LevelTest
{
	readonly PlayerController player;

	public ZombieTests()
	{
		player = zombie.GetComponent<PlayerController>();
	}

	/// <summary>
	/// Counts every object in Engine.objects with that name. Copies made by Instantiate carry the
	/// "(Clone)" suffix.
	/// </summary>
	static int Count(string name)
	{
		return Engine.objects.Count(g => g.name == name);
	}

	[Fact]
	public void ZombieFacesTheMouseAndWalksAlongItsFacing()
	{
		Input.mousePosition = new Vector3(400, 600, 0);
		Input.axes["Vertical"] = 1;
		Engine.Frame(50);
		// With the mouse moved and Vertical held, the zombie turns until its right is (0, 1) and
		// walks up with no drift in x.
		Assert.Equal(1, zombie.transform.right.y, 3);
		Assert.True(zombie.transform.position.y > 1);
		Assert.Equal(0, zombie.transform.position.x, 3);
		Assert.Equal(1f, zombie.GetComponent<Animator>().parameters["Speed"]);
		Assert.Contains(player.footStep, zombie.GetComponent<AudioSource>().played);
	}

	[Fact]
	public void ZombieShootsFromItsCountAndReloadsOnROrWhenEmpty()
	{
		ShootingAndActions shooting = zombie.GetComponent<ShootingAndActions>();
		Engine.Frame();
		Input.axes["Shooting_Horizontal"] = 1;
		Engine.Frame();
		Assert.Equal(9, player.currentNumberOfBullet);
		Assert.Equal(1, Count("bullet(Clone)"));
		Assert.Contains(shooting.shootingSoundEffect, zombie.GetComponent<AudioSource>().played);
		Assert.True(zombie.GetComponent<Light>().intensity > 0);
		// Fourteen more frames with the axis held fire the second bullet, so shots are spaced
		// apart.
		Engine.Frame(14);
		Assert.Equal(2, Count("bullet(Clone)"));

		// R is held for one frame only. Even with the shooting axis still held, no bullet is spent
		// for 45 frames, and one is spent within the next 10.
		Input.keys.Add(KeyCode.R);
		Engine.Frame();
		Input.keys.Clear();
		Assert.Equal(10, player.currentNumberOfBullet);
		Engine.Frame(45);
		Assert.Equal(10, player.currentNumberOfBullet);
		Engine.Frame(10);
		Assert.True(player.currentNumberOfBullet < 10);

		// With one bullet left, the next shot empties the magazine, which refills to 10 with no
		// key pressed and sets the Reload bool.
		player.currentNumberOfBullet = 1;
		Engine.Frame(14);
		Assert.Equal(10, player.currentNumberOfBullet);
		Assert.True(zombie.GetComponent<Animator>().GetBool("Reload"));
	}

	[Fact]
	public void ZombieEatsThePileItemByItemAndHealsWhileInIt()
	{
		player.playerHealth = 50;
		Input.buttons.Add("Fire1");
		MoveTo(4, 0);
		// With Fire1 held in the pile, 174 frames raise health from 50 to 58 and leave two items.
		// Sixty more frames eat the rest, and once the pile is gone, 150 frames bring health down
		// to 52.
		Engine.Frame(174);
		Assert.Equal(58, player.playerHealth);
		Assert.Equal(2, GameObject.Find("food").transform.childCount);
		Engine.Frame(60);
		Assert.Null(GameObject.Find("food"));
		Engine.Frame(150);
		Assert.Equal(52, player.playerHealth);
	}

	[Fact]
	public void HealthDropsOverTimeAndOnHitsUntilDeathLoadsGameOver()
	{
		Image bar = GameObject.Find("HealthUI").GetComponent<Image>();
		Engine.Frame(151);
		Assert.Equal(97, player.playerHealth);
		Assert.Equal(Color.green, bar.color);

		// The bullet spawns on the zombie and hits on the next frame, taking health from 97 to 57,
		// so one hit costs 40.
		GameObject bullet = Shoot(zombie.transform.position, 0);
		Engine.Frame();
		Assert.Equal(57, player.playerHealth);
		Assert.Equal("usedBullet", bullet.tag);
		Assert.Equal(0.57f, bar.fillAmount, 3);
		Assert.Equal(Color.yellow, bar.color);
		Assert.Equal("57", GameObject.Find("scoreTextUI").GetComponent<Text>().text);

		Shoot(zombie.transform.position, 0);
		Shoot(zombie.transform.position, 0);
		// Two more hits would take 57 below zero, but health stops at 0.
		Engine.Frame();
		Assert.Equal(0, player.playerHealth);
		Assert.Equal(Color.red, bar.color);
		Animator animator = zombie.GetComponent<Animator>();
		Assert.True(animator.GetBool("DeathBack") || animator.GetBool("DeathFront"));
		// GameOver loads between 96 and 105 frames after the death.
		Engine.Frame(95);
		Assert.Equal(level, Application.loadedLevelName);
		Engine.Frame(10);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void HealthClampsAtZeroAndAtAHundred()
	{
		Input.buttons.Add("Fire1");
		MoveTo(4, 0);
		Engine.Frame(155);
		Assert.Equal(100, player.playerHealth);

		PlayerHealth human = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
		// A direct update is clamped too: +20 at 100 stays at 100, and -150 stops at 0.
		human.updatePlayerHealth(20);
		Assert.Equal(100, human.currentHealth);
		human.updatePlayerHealth(-150);
		Assert.Equal(0, human.currentHealth);
		Assert.Equal(": 0", human.healthBarScoreText.text);
		Assert.Equal(new Color(1, 0, 0), human.healthBarImage.color);
	}

	[Fact]
	public void BombPlantedInTheZoneExplodesUnlocksTheNextLevelAndWins()
	{
		MoveTo(0, -4);
		Input.keys.Add(KeyCode.Q);
		Engine.Frame(2);
		Assert.Equal(1, Count("timeBomb(Clone)"));
		// The planted bomb explodes between 592 and 607 frames after the key press. NextLevel
		// changes from 0 to 1 only once GameWon has loaded.
		Engine.Frame(590);
		Assert.Equal(0, Count("explosion(Clone)"));
		Engine.Frame(15);
		Assert.Equal(5, Count("explosion(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("NextLevel"));
		Engine.Frame(65);
		Assert.Equal("GameWon", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("NextLevel"));
	}

	[Fact]
	public void ReplayedLevelUnlocksNothing()
	{
		PlayerPrefs.SetInt("NextLevel", 3);
		PlayerPrefs.SetInt("LAST_TRIED_LEVEL_SERIAL", 1);
		// This changes the prefab's controller. Instantiate copies components with
		// MemberwiseClone, so a planted copy gets the shorter time.
		player.timeBomb.GetComponent<TimeBombController>().explosionTime = 0.1f;
		MoveTo(0, -4);
		Input.keys.Add(KeyCode.Q);
		Engine.Frame(80);
		Assert.Equal("GameWon", Application.loadedLevelName);
		// A last tried serial of 1 is below NextLevel 3, and NextLevel stays at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("NextLevel"));
	}

	[Fact]
	public void LeavingBloodLeavesFootprintsForTwoSeconds()
	{
		MoveTo(-4, 0);
		MoveTo(0, 0);
		Engine.Frame(150);
		// Walking through the blood at (-4, 0) and back to the origin leaves six footprints after
		// 150 frames.
		Assert.Equal(6, Count("footPrint(Clone)"));
	}

	[Fact]
	public void CameraFollowsTheZombieAndShakesOnAHit()
	{
		Transform camera = GameObject.Find("Main Camera").transform;
		MoveTo(3, -2);
		// After one frame the camera sits over the zombie at z = -10, and after the shake it
		// returns there.
		Assert.True(camera.position == new Vector3(3, -2, -10));
		Shoot(zombie.transform.position, 0);
		Engine.Frame();
		Assert.True(camera.position != new Vector3(3, -2, -10));
		Assert.Equal(-10, camera.position.z);
		Engine.Frame(25);
		Assert.True(camera.position == new Vector3(3, -2, -10));

		Engine.Load("Home");
		camera = GameObject.Find("Main Camera").transform;
		Engine.Frame();
		Assert.True(camera.position != new Vector3(0, 0, -10));
		// In Home the camera moves off (0, 0, -10) in one frame, but by no more than 0.03.
		Assert.True(Vector3.Distance(camera.position, new Vector3(0, 0, -10)) <= 0.03f);
	}

	[Fact]
	public void TutorialRegionShowsTheCaptainOnceAndTheSpeechHidesItFromTheThirdLine()
	{
		Canvas canvas = GameObject.Find("captainCanvas").GetComponent<Canvas>();
		MoveTo(4, 4);
		Assert.True(canvas.enabled);
		Scenes.clicks["captainNext"]();
		Scenes.clicks["captainNext"]();
		Assert.True(canvas.enabled);
		Assert.StartsWith("Zombie Captain >> Use the mouse", canvas.GetComponent<Text>().text);
		// The third click hides the captain, and walking back into the region does not show it
		// again.
		Scenes.clicks["captainNext"]();
		Assert.False(canvas.enabled);
		MoveTo(0, 0);
		MoveTo(4, 4);
		Assert.False(canvas.enabled);
	}

	[Fact]
	public void ZombieEscapesAndTheTruckDrivesOff()
	{
		MoveTo(-4, 4);
		// Find skips inactive objects, and destroyed ones leave the scene at the end of the frame
		// MoveTo ran.
		Assert.Null(GameObject.Find("zombie"));
		Engine.Frame(50);
		Assert.Equal(11.1f, GameObject.Find("truck").transform.position.y, 2);
	}

	[Fact]
	public void SpriteHidesWhileAWallStandsBetweenItAndTheZombie()
	{
		SpriteRenderer lookout = GameObject.Find("lookout").GetComponent<SpriteRenderer>();
		// The lookout is hidden at (13, 0), where a wall stands between, and shown again at (5,
		// 5).
		MoveTo(13, 0);
		Assert.False(lookout.enabled);
		MoveTo(5, 5);
		Assert.True(lookout.enabled);
	}
}
