/*
 * Runs the level's guard and laser guard frame by frame and checks what they see, where they walk,
 * what they fire and what their shots break. Each test places the zombie with MoveTo, which also
 * runs one frame, then reads the results from components and from the scene.
 */
using System.Linq;
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;
using Xunit;

public class GuardTests : LevelTest
{
	readonly GameObject guard;
	readonly EnemySight sight;

	public GuardTests()
	{
		guard = GameObject.Find("guard");
		sight = guard.GetComponent<EnemySight>();
	}

	[Fact]
	public void GuardPatrolsSeesShootsAndChasesAroundTheWall()
	{
		Engine.Frame(60);
		// Sixty frames of patrol carry the guard past x = 12.
		Assert.True(guard.transform.position.x > 12);
		MoveTo(guard.transform.position.x + 3, 0);
		Assert.True(sight.playerInSight);
		// Seeing the zombie also stores its exact position on the controller.
		Assert.True(GameObject.Find("GameController").GetComponent<LastPlayerShighting>().position == zombie.transform.position);
		Engine.Frame(30);
		Assert.Contains(guard.GetComponent<ZombieAI>().gunShot, guard.GetComponent<AudioSource>().played);
		// Out of its sight circle it no longer sees the zombie.
		MoveTo(guard.transform.position.x + 6, 0);
		Assert.False(sight.playerInSight);

		// Behind the wall that runs from x = 10 to 16 at y = 3.
		MoveTo(13.5f, 4.2f);
		Assert.False(sight.playerInSight);
		// Gives the guard up to 600 frames to find a way round. Each frame checks that it stays at
		// least 0.5 from the seven points x = 10 to 16 on the wall's line.
		for (int i = 0; i < 600 && !sight.playerInSight; i++)
		{
			Engine.Frame();
			Vector3 at = guard.transform.position;
			Assert.True(Enumerable.Range(10, 7).All(x => Vector2.Distance(at, new Vector2(x, 3)) >= 0.5f), "the guard walked into the wall");
		}
		Assert.True(sight.playerInSight);
		Assert.True(guard.transform.position.y > 3);
	}

	[Fact]
	public void GuardSeesNothingBehindItsBackOrBehindAWall()
	{
		MoveTo(9.5f, 0);
		Assert.False(sight.playerInSight);
		MoveTo(14.5f, 3.4f);
		Assert.False(sight.playerInSight);
		MoveTo(14.5f, 0);
		Assert.True(sight.playerInSight);
	}

	[Fact]
	public void NoPathLeadsToAWalledInTarget()
	{
		for (int angle = 0; angle < 360; angle += 30)
		{
			GameObject wall = new GameObject("wall");
			// Twelve circles of the default radius 0.5 sit 30 degrees apart on a ring of radius
			// 1.5 round (18, 6). Neighbouring centres are about 0.78 apart, less than the 1.0
			// their radii add up to, so the ring has no gap.
			wall.transform.position = Quaternion.AngleAxis(angle, Vector3.forward) * new Vector3(1.5f, 0, 0) + new Vector3(18, 6, 0);
			wall.AddComponent<CircleCollider2D>();
			wall.layer = Scenes.walls;
		}
		Engine.Frame();
		// Starts true, so the assert passes only if the callback runs before it and reports
		// failure.
		bool found = true;
		PathRequestManager.RequestPath(guard.transform.position, new Vector3(18, 6, 0), (path, success) => found = success);
		Assert.False(found);
	}

	[Fact]
	public void LaserGuardTurnsToTheZombieShootsAndHurtsThePlayer()
	{
		GameObject laserGuard = GameObject.Find("laserGuard");
		PlayerHealth health = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealth>();
		MoveTo(-9, 0);
		Engine.Frame();
		Assert.Equal(95, health.currentHealth);
		Assert.Equal(0.95f, health.healthBarImage.fillAmount, 3);
		Assert.Equal(": 95", health.healthBarScoreText.text);
		Assert.Equal(new Color32(139, 255, 0, 255), health.healthBarImage.color);
		Assert.Equal(270, laserGuard.transform.eulerAngles.z, 2);
		// Instantiate appends "(Clone)" to copies made without a parent, so this counts the
		// bullets fired.
		Assert.Equal(1, Engine.objects.Count(g => g.name == "bullet(Clone)"));
	}

	[Fact]
	public void BulletFliesAlongItsRightAtItsSpeed()
	{
		// A turn of 90 about the forward axis points the bullet's right along +y.
		GameObject bullet = Shoot(new Vector3(0, -10, 0), 90);
		Engine.Frame(5);
		Assert.Equal(0, bullet.transform.position.x, 3);
		Assert.Equal(-9, bullet.transform.position.y, 3);
	}

	[Fact]
	public void ShotCrateBreaksAndItsBlastPushesPartsButNotTheZombie()
	{
		MoveTo(0, 2.5f);
		// The bullet starts just above the zombie and flies up, away from it.
		Shoot(new Vector3(0, 3.2f, 0), 90);
		Engine.Frame(3);
		Assert.Null(GameObject.Find("crate"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		Transform parts = GameObject.Find("brokenParts(Clone)").transform;
		Engine.Frame(10);
		Assert.Null(GameObject.Find("blastPoint(Clone)"));
		for (int i = 0; i < parts.childCount; i++)
			Assert.True(parts.GetChild(i).GetComponent<Rigidbody2D>().velocity.magnitude > 0.1f);
		// The blast moves every broken part faster than 0.1 but leaves the zombie's velocity at
		// exactly zero.
		Assert.True(zombie.GetComponent<Rigidbody2D>().velocity == new Vector2(0, 0));
	}
}
