/*
 * Loads the menu scenes and checks the level buttons' sprites against the saved progress. It then
 * invokes the registered click handlers to check which scene each button loads and what it saves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	static string SpriteOf(string button)
	{
		// Returns the name of the sprite shown by the named button's Image.
		return GameObject.Find(button).GetComponent<Image>().sprite.name;
	}

	[Fact]
	public void LevelSelectShowsProgressAndAClickLoadsThatLevel()
	{
		PlayerPrefs.SetInt("NextLevel", 1);
		Engine.Load("LevelSelect");
		Engine.Frame();
		// With NextLevel at 1, level 0 reads as done, level 1 as next and level 2 as locked.
		Assert.Equal("done", SpriteOf("level0"));
		Assert.Equal("next", SpriteOf("level1"));
		Assert.Equal("locked", SpriteOf("level2"));
		Assert.True(GameObject.Find("level1").GetComponent<Animator>().GetBool("ShowScaryAnimation"));
		Assert.False(GameObject.Find("level2").GetComponent<Animator>().GetBool("ShowScaryAnimation"));

		// Calls the button's registered handler directly. The new scene name is read only after a
		// frame has run.
		Scenes.clicks["level2"]();
		Engine.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL"));
		// Serial 2 loads "testScene 1"; the tests fix these pairs as they stand.
		Assert.Equal("testScene 1", Application.loadedLevelName);
	}

	[Fact]
	public void MenuButtonsLoadByNameRetryTheLastLevelGoToTheNextAndQuit()
	{
		Engine.Load("testScene 2");
		Engine.Frame();
		Engine.Load("GameOver");
		// Retry reloads the level that was loaded before GameOver.
		Scenes.clicks["retry"]();
		Engine.Frame();
		Assert.Equal("testScene 2", Application.loadedLevelName);

		PlayerPrefs.SetInt("LAST_TRIED_LEVEL_SERIAL", 3);
		Engine.Load("GameWon");
		Scenes.clicks["next"]();
		Engine.Frame();
		Assert.Equal("testScene 4", Application.loadedLevelName);
		Assert.Equal(4, PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL"));

		Engine.Load("Home");
		Scenes.clicks["play"]();
		Engine.Frame();
		Assert.Equal("LevelSelect", Application.loadedLevelName);
		Engine.Load("Home");
		Scenes.clicks["quit"]();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void NextLevelWrapsFromTheLastToTheFirst()
	{
		// Serial 7 wraps to 0, which loads the level the other tests start in.
		PlayerPrefs.SetInt("LAST_TRIED_LEVEL_SERIAL", 7);
		Engine.Load("GameWon");
		Scenes.clicks["next"]();
		Engine.Frame();
		Assert.Equal(0, PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL"));
		Assert.Equal("testScene 3", Application.loadedLevelName);
	}
}
