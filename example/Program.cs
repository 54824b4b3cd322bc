// The engine host's part: builds the three scenes as the editor holds them, starts at Splash and
// plays the player's typed actions, one a line (see README.md).
using System;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	/// <summary>
	/// The constructor registers the object in the current scene. Inactive objects are skipped by
	/// Find, by the scripts that get messages and by look.
	/// </summary>
	static GameObject Obj(string name, bool active = true)
	{
		var go = new GameObject(name);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Each component gets its own object, so click finds a script by its type name alone.
	/// </summary>
	static T Add<T>(string name) where T : Component, new() => Obj(name).AddComponent<T>();

	/// <summary>MainCar, PlayerCar1, PlayerCar2, PlayerCar3; MainCar is the one shown.</summary>
	static GameObject[] Cars() => new[] { Obj("MainCar"), Obj("PlayerCar1", false), Obj("PlayerCar2", false), Obj("PlayerCar3", false) };

	static void Menu()
	{
		var ads = Add<AdmobAds_Custom>("Admob");
		ads.testAds = true;
		ads.bannerAdSize = Banner_AdSizes.Banner_320x50;
		ads.adPosition = AdPosition.Bottom;
		Add<AudioSource>("MainSound");
		var main = Add<MainMenuManager>("MainMenuManager");
		main.PlayButtonSound = Add<AudioSource>("PlayButtonSound");
		main.menu = Obj("Loading", false);
		var cars = Cars();
		var selection = Add<CarSelection>("CarSelection");
		(selection.MainCar, selection.PlayerCar1, selection.PlayerCar2, selection.PlayerCar3) = (cars[0], cars[1], cars[2], cars[3]);
		var exit = Add<MenuAppear>("MenuAppear");
		exit.menu = Obj("ExitPanel");
		exit.bundleId = "com.example.cargame";
	}

	static void GamePlay()
	{
		Add<GameManager>("GameManager");
		var cars = Cars();
		var data = Add<DataImplementer>("DataImplementer");
		(data.MainCar, data.PlayerCar1, data.PlayerCar2, data.PlayerCar3) = (cars[0], cars[1], cars[2], cars[3]);
		// Spawn points go at x = 20·i, so SpawnPoint3 (i = 2) is at (40, 1, 10). None is at the
		// zero vector, so look prints each one's position.
		var spawnPoints = Enumerable.Range(1, 5).Select(i => Obj("SpawnPoint" + i)).ToArray();
		for (int i = 0; i < 5; i++)
			spawnPoints[i].transform.position = new Vector3(20 * i, 1, 10);
		var text = Obj("WaterText");
		var player = Obj("Player");
		// enter passes the second object's Collider, so Player needs one for "enter Player
		// Player".
		player.AddComponent<Collider>();
		var respawn = player.AddComponent<Respawn>();
		(respawn.spawnPoints, respawn.TextField) = (spawnPoints, text);
		var lake = Obj("Lake");
		lake.tag = "Water";
		lake.AddComponent<Collider>();
		var fuel = Obj("FuelBar");
		var timer = fuel.AddComponent<TimerReduce>();
		(timer.countdownText, timer.AdPanel, timer.menu) = (fuel.AddComponent<Image>(), Obj("AdPanel"), Obj("FuelMenu", false));
		Add<GoogleAnalyticsV3>("GoogleAnalytics");
		Add<AdmobAdCall>("AdmobAdCall").loadingSceneName = "Menu";
	}

	static void Main()
	{
		// Build order sets the indices: Splash 0, Menu 1, GamePlay 2.
		Engine.Scenes = new (string, Action)[] { ("Splash", () => Add<NextLoad>("NextLoad")), ("Menu", Menu), ("GamePlay", GamePlay) };
		// LoadLevel only queues the scene; Frame builds it and runs Awake and Start.
		Application.LoadLevel(0);
		Engine.Frame();
		// Reads until end of input, which the tests send by closing it.
		for (string line; (line = Console.ReadLine()) != null;)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			// The echo marks where each action's output begins.
			Console.WriteLine("> " + line);
			try
			{
				Act(words[0], words.Skip(1).ToArray());
			}
			catch (Exception e)
			{
				// Invoke wraps a script's exception, so the inner message is printed.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Act(string action, string[] args)
	{
		switch (action)
		{
			case "wait":
				// Frames are seconds / 0.02 rounded: 2.1 gives 105 frames.
				Engine.Run(float.Parse(args[0]));
				break;
			case "key":
				Engine.Press(args[0]);
				// The pressed key reaches GetKeyDown for exactly this one frame.
				Engine.Frame();
				break;
			case "enter":
				GameObject.Find(args[0]).SendMessage("OnTriggerEnter", GameObject.Find(args[1]).GetComponent<Collider>());
				break;
			case "click":
				// Takes the first live script of an active object with that type name; none
				// throws, which prints an error. Click runs no frame itself.
				var script = Engine.Scripts().First(b => b.GetType().Name == args[0]);
				var method = script.GetType().GetMethod(args[1]);
				// Arguments after the method name fill parameters by position, and missing ones
				// take their defaults. An enum is parsed by name; "Pause true" becomes bool true.
				method.Invoke(script, method.GetParameters().Select((p, i) => i + 2 >= args.Length ? p.DefaultValue
					: p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, args[i + 2]) : Convert.ChangeType(args[i + 2], p.ParameterType)).ToArray());
				break;
			case "look":
				Console.WriteLine($"scene {Engine.Scenes[Application.loadedLevel].name}, timeScale {Time.timeScale}, volume {AudioListener.volume}");
				foreach (var o in Engine.Objects.Where(o => o.activeSelf))
				{
					// A position is printed only when it is not the zero vector.
					var at = o.transform.position.Equals(default(Vector3)) ? "" : " at " + o.transform.position;
					var image = o.GetComponent<Image>();
					// The Image test is false when there is no Image or it is destroyed.
					Console.WriteLine("  " + o.name + at + (image ? $" fill {image.fillAmount:0.00}" : ""));
				}
				break;
			default:
				Console.WriteLine("unknown action: " + action);
				break;
		}
	}
}
