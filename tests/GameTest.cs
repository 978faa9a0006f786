using UnityEngine;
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
