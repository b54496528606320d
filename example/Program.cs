// Example host: plays Unity's part for the game's scripts. It builds what each scene holds, drives
// the stand-in player loop and passes on a user's clicks and keys, one command a line.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	public static string scene;
	/// <summary>
	/// Labels of the current scene in creation order; Build clears the list, so Print and the tests
	/// see only the scene on screen.
	/// </summary>
	public static List<Text> texts = new List<Text>();
	/// <summary>
	/// Set by the Application.quitting handler, so Main stops reading after the command that quit.
	/// </summary>
	static bool quit;

	public static void Main()
	{
		Boot();
		string line;
		while (!quit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Boot()
	{
		// Build must be subscribed before the first frame loads a scene; the Game object's scripts
		// wake here, before any scene controller exists.
		SceneManager.sceneLoaded += Build;
		Application.quitting += () => quit = true;
		GameObject game = new GameObject("Game");
		game.AddComponent<AudioSource>();
		game.AddComponent<AdsManager>();
		game.AddComponent<Configure>();
		game.AddComponent<Language>();
		game.AddComponent<SoundManager>();
		game.AddComponent<LevelLoader>();
		game.AddComponent<GameData>();
		SceneManager.LoadScene("Main");
		// LoadScene only queues the name; this frame loads and builds Main, then runs Start and
		// Update.
		PlayerLoop.Frame(0.1f);
		Print();
	}

	public static void Run(string line)
	{
		// The line splits into at most two parts: "load Main" gives command load and argument
		// Main, and a bare "pause" gives an empty argument.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
		case "click":
			PlayerLoop.Click(arg);
			PlayerLoop.Frame(0.1f);
			break;
		case "key":
			PlayerLoop.Press(Enum.Parse<KeyCode>(arg));
			PlayerLoop.Frame(0.1f);
			break;
		case "wait":
			// Decimal steps avoid float drift: "wait 1" runs exactly ten 0.1 s frames, and "wait
			// 0.25" runs three (t = 0, 0.1, 0.2).
			for (decimal t = 0; t < decimal.Parse(arg); t += 0.1m) PlayerLoop.Frame(0.1f);
			break;
		case "pause":
		case "resume":
			// No frame runs here; every live component gets OnApplicationPause with true for pause
			// and false for resume.
			PlayerLoop.Send("OnApplicationPause", words[0] == "pause");
			break;
		case "load":
			SceneManager.LoadScene(arg);
			PlayerLoop.Frame(0.1f);
			break;
		default:
			Console.WriteLine("Commands: click NAME, key Escape, wait SECONDS, pause, resume, load SCENE");
			break;
		}
		Print();
	}

	static void Print()
	{
		Console.WriteLine("[" + scene + "] " + string.Join(" | ", texts.Select(t => t.text)));
	}

	/// <summary>
	/// Runs on sceneLoaded after every object not kept has been destroyed. An unlisted name, such
	/// as Levels, gets a bare object with no scripts and no labels.
	/// </summary>
	static void Build(string name)
	{
		scene = name;
		texts.Clear();
		GameObject root = new GameObject(name + " Scene Controller");
		switch (name)
		{
		case "Main":
			root.AddComponent<SceneTransition>();
			MainSceneController main = root.AddComponent<MainSceneController>();
			main.playText = Label("");
			main.multiplayerText = Label("Multiplayer");
			main.shopText = Label("");
			main.optionsText = Label("");
			break;
		case "Options":
			OptionsSceneController options = root.AddComponent<OptionsSceneController>();
			options.titleText = Label("");
			options.soundText = Label("");
			options.vibrateText = Label("");
			break;
		case "Logo":
			root.AddComponent<SceneTransition>();
			root.AddComponent<LogoSceneController>();
			break;
		case "Shop":
			root.tag = "Shop Scene Controller";
			// The tag lets GameObject.FindGameObjectWithTag find this object.
			root.AddComponent<ShopSceneController>().hintsText = Label("");
			break;
		}
	}

	static Text Label(string text)
	{
		Text label = new Text { text = text };
		texts.Add(label);
		return label;
	}
}
