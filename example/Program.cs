// Starts the game at "Home" and plays it from standard input, one command a line (see README),
// printing a line of state after each.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput.PlatformSpecific;

static class Program
{
	const string usage = "usage: [W|S] [Q] [R] [Fire1] [aim=X,Y] [mouse=X,Y] [frames]   or   click NAME";

	static void Main()
	{
		Scenes.Register();
		Input.mousePosition = new Vector3(800, 300, 0);
		Engine.Load("Home");
		Console.WriteLine(State());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(Play(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) ? State() : usage);
	}

	/// <summary>Holds what the line names for its frames (one if it gives none), then lets go. A click
	/// runs two frames: one loads a scene that the click asks for, one starts it.</summary>
	static bool Play(string[] words)
	{
		int frames = 1;
		Action click;
		if (words.Length == 2 && words[0] == "click" && Scenes.clicks.TryGetValue(words[1], out click))
		{
			click();
			frames = 2;
		}
		else if (!words.All(word => Hold(word, ref frames)))
		{
			LetGo();
			return false;
		}
		Engine.Frame(frames);
		LetGo();
		return true;
	}

	static bool Hold(string word, ref int frames)
	{
		string[] pair = word.Split('=', ',');
		float x = 0, y = 0;
		bool point = pair.Length == 3 && float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& float.TryParse(pair[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y);
		switch (point ? pair[0] : word)
		{
			case "W": Input.axes["Vertical"] = 1; return true;
			case "S": Input.axes["Vertical"] = -1; return true;
			case "Q": Input.keys.Add(KeyCode.Q); return true;
			case "R": Input.keys.Add(KeyCode.R); return true;
			case "Fire1": Input.buttons.Add("Fire1"); return true;
			case "aim":
				Input.axes["Shooting_Horizontal"] = x;
				Input.axes["Shooting_Vertical"] = y;
				return true;
			case "mouse": Input.mousePosition = new Vector3(x, y, 0); return true;
		}
		return int.TryParse(word, out frames) && frames > 0;
	}

	/// <summary>Lets go of all but the mouse, which stays where it was put.</summary>
	static void LetGo()
	{
		Input.keys.Clear();
		Input.buttons.Clear();
		Input.axes.Clear();
	}

	static string State()
	{
		string state = Application.loadedLevelName;
		GameObject zombie = Scenes.Named("zombie"), guard = Scenes.Named("guard"), food = Scenes.Named("food");
		if (zombie != null)
		{
			PlayerController player = zombie.GetComponent<PlayerController>();
			state += " | zombie " + (GameObject.Find("zombie") == null ? "escaped" : At(zombie)) + " facing " + Math.Round(zombie.transform.eulerAngles.z)
				+ " health " + player.playerHealth + " bullets " + player.currentNumberOfBullet
				+ " | food " + (food == null ? 0 : food.transform.childCount)
				+ (Scenes.Named("timeBomb(Clone)") != null ? " | bomb planted" : "")
				+ " | guard " + At(guard) + (guard.GetComponent<EnemySight>().playerInSight ? " sees the zombie" : " sees nothing");
		}
		if (Scenes.Named("level0") != null)
			state += " | levels " + string.Join(" ", Enumerable.Range(0, 8).Select(id => Scenes.Named("level" + id).GetComponent<Image>().sprite?.name));
		return state + " | NextLevel " + PlayerPrefs.GetInt("NextLevel") + " LastTried " + PlayerPrefs.GetInt("LAST_TRIED_LEVEL_SERIAL");
	}

	static string At(GameObject thing)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", thing.transform.position.x, thing.transform.position.y);
	}
}
