using UnityEngine;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts afresh: nothing saved, nothing held, the mouse right of the screen's centre.</summary>
public abstract class GameTest
{
	protected const string level = "testScene 3";

	protected GameTest()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Input.keys.Clear();
		Input.buttons.Clear();
		Input.axes.Clear();
		Input.mousePosition = new Vector3(800, 300, 0);
	}
}

/// <summary>Tests that start in the first level, with the zombie at the origin.</summary>
public abstract class LevelTest : GameTest
{
	protected readonly GameObject zombie;

	protected LevelTest()
	{
		Engine.Load(level);
		zombie = GameObject.Find("zombie");
	}

	protected void MoveTo(float x, float y)
	{
		zombie.transform.position = new Vector3(x, y, 0);
		Engine.Frame();
	}

	/// <summary>A bullet at the point, flying at the angle.</summary>
	protected GameObject Shoot(Vector3 at, float angle)
	{
		return Object.Instantiate(zombie.GetComponent<ShootingAndActions>().shot, at, Quaternion.AngleAxis(angle, Vector3.forward));
	}
}
