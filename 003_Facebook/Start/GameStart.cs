// The game's start: what the Unity player does when it opens the game. It registers each scene's
// root scripts (scenes are not written), points the game at its server through a setting, loads the
// first scene "logo" and runs the player loop on commands typed on standard input.
using System;
using System.IO;
using UnityEngine;

public static class GameStart
{
	/// <summary>The scene table: each scene's root objects and the game scripts they carry.</summary>
	public static void RegisterScenes()
	{
		UnityPlayer.RegisterScene("logo",
			new SceneObject("TotalLogo", typeof(TotalLogo)),
			new SceneObject("ResourceLoader", typeof(ResourceLoader)),
			new SceneObject("LogoLogic", typeof(LogoLogic)) { Disabled = true },
			new SceneObject("PartSkinLoader", typeof(PartSkinLoader)));
		UnityPlayer.RegisterScene("load", new SceneObject("Load", typeof(Load)));
		UnityPlayer.RegisterScene("startGame2", new SceneObject("StartLogic", typeof(StartLogic)));
		foreach (string home in new[] { "home", "homeNoon", "homeNight" })
			UnityPlayer.RegisterScene(home,
				new SceneObject("Home", typeof(Home), typeof(HomeLogic)),
				new SceneObject("HomeRobotManager", typeof(HomeRobotManager)),
				new SceneObject("HomeTotalLogic", typeof(HomeTotalLogic)),
				new SceneObject("StartBj", typeof(StartBj)));
		UnityPlayer.RegisterScene("radar", new SceneObject("RadarManage", typeof(RadarManage)));
		foreach (string other in new[] { "otherPlayer", "otherPlayerNoon", "otherPlayerNight" })
			UnityPlayer.RegisterScene(other, new SceneObject("OtherPlayer", typeof(OtherPlayer)));
		Scene("assemble", typeof(Logic));
		Scene("storage", typeof(Storage));
		Scene("let", typeof(LetLogic));
		Scene("gameguild", typeof(GuildRoot));
		Scene("gameactivity", typeof(GameActivityUI));
		Scene("PartRewardGame", typeof(PartsRewardLogic));
		Scene("unionWar", typeof(UnionWarMap));
		Scene("showRobot", typeof(ShowRobotScene));
		Scene("donateScene", typeof(Donate));
		Scene("Berg", typeof(BergUI));
		Scene("pveMisson", typeof(PveMission));
		Scene("eggWar", typeof(Egg2DUI));
		Scene("illustrations", typeof(Illustration));
		Scene("secretmill", typeof(SecretMill));
		// Fight scenes are named by GameResources.backgroundName (+"ld" on low-detail devices).
		foreach (string fight in new[] { "vo", "pvp", "ic", "de", "fo" })
			foreach (string name in new[] { fight, fight + "ld" })
				UnityPlayer.RegisterScene(name,
					new SceneObject("FightSceneManager", typeof(FightSceneManager)),
					new SceneObject("WarUI", typeof(WarUI)),
					new SceneObject("PlayerInput", typeof(PlayerInput)));
	}

	static void Scene(string name, Type root)
	{
		UnityPlayer.RegisterScene(name, new SceneObject(root.Name, root));
	}

	/// <summary>
	/// Points the game at its server: the command line's --server URL, else GAME_SERVER_URL; never the
	/// addresses written in GameSetting.
	/// </summary>
	public static void Configure(string[] args)
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		string data = Environment.GetEnvironmentVariable("GAME_DATA");
		for (int i = 0; i + 1 < args.Length; i++)
		{
			if (args[i] == "--server") server = args[i + 1];
			if (args[i] == "--data") data = args[i + 1];
		}
		if (string.IsNullOrEmpty(server))
			server = "http://127.0.0.1:9010/robot";
		GameSetting.uri = new Uri(server);
		data = Path.GetFullPath(data ?? Path.Combine(Path.GetTempPath(), "robot-game"));
		Application.dataPath = Path.Combine(data, "app");
		Application.persistentDataPath = Path.Combine(data, "save");
		Application.streamingAssetsPath = Path.Combine(data, "app", "StreamingAssets");
		Directory.CreateDirectory(Application.persistentDataPath);
		UnityPlayer.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
	}

	public static void Main(string[] args)
	{
		Configure(args);
		RegisterScenes();
		UnityPlayer.LoadScene("logo");
		Console.WriteLine("logo loaded. Commands: run N | click PATH | type PATH TEXT | call PATH METHOD [ARG] | screen | quit");
		string line;
		while (!UnityPlayer.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			GameObject target = words.Length > 1 && words[0] != "run" ? UnityPlayer.FindPath(words[1]) : null;
			if (words.Length > 1 && words[0] != "run" && target == null)
			{
				Console.WriteLine("no active object at " + words[1]);
				continue;
			}
			switch (words[0])
			{
			case "run":
				UnityPlayer.RunFrames(words.Length > 1 ? int.Parse(words[1]) : 1);
				break;
			case "click":
				// a touch hits the object's collider (NGUI buttons carry one)
				UICamera.lastHit = new RaycastHit { collider = target.GetComponent<Collider>() ?? target.AddComponent<BoxCollider>() };
				UICamera.Notify(target, "OnPress", true);
				UICamera.Notify(target, "OnPress", false);
				UICamera.Notify(target, "OnClick", null);
				UnityPlayer.Frame();
				break;
			case "type":
				target.GetComponent<UIInput>().value = words.Length > 2 ? words[2] : "";
				break;
			case "call":
				string[] call = (words.Length > 2 ? words[2] : "").Split(' ', 2);
				if (call.Length > 1)
					target.SendMessage(call[0], call[1]);
				else
					target.SendMessage(call[0]);
				UnityPlayer.Frame();
				break;
			case "screen":
				Console.Write(UnityPlayer.Describe());
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
			}
		}
	}
}
