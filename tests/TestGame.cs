using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;

namespace Tests
{
	// The game as the tests start it: a data folder of its own, pointed at a server, frames run by the test.
	static class TestGame
	{
		// the game server stand-in on a free port, its settings.json but for the version given
		public static GameServer Server(short? bigVersion = null)
		{
			GameServerSettings settings = GameServerSettings.Read(Path.Combine(AppContext.BaseDirectory, "settings.json"));
			settings.port = 0;
			if (bigVersion != null) settings.bigVersion = bigVersion.Value;
			GameServer server = new GameServer(settings);
			server.Start();
			return server;
		}

		// the logo scene loaded, no frame run yet
		public static void Load(string server = "http://127.0.0.1:9/robot")
		{
			GameStart.Configure(new[] { "--server", server, "--data", Path.Combine(Path.GetTempPath(), "robot-game-test-" + Guid.NewGuid()) });
			GameStart.RegisterScenes();
			UnityPlayer.RealTime = false;
			UnityPlayer.LoadScene("logo");
		}

		// logo's first frames, then the scene asked for in its place
		public static void Start(string scene = "logo", string server = "http://127.0.0.1:9/robot")
		{
			Load(server);
			UnityPlayer.RunFrames(2);
			if (scene != "logo")
			{
				UnityPlayer.LoadScene(scene);
				UnityPlayer.Frame();
			}
		}

		public static void RunUntil(Func<bool> done)
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (!done() && watch.Elapsed.TotalSeconds < 20)
			{
				UnityPlayer.Frame();
				Thread.Sleep(5);
			}
		}
	}
}
