using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using UnityEngine;
using Xunit;

// The game keeps its state in statics: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the start as a player would, with the score server stand-in on a free port as the
/// game's proxy.
/// </summary>
public static class Play
{
	public static readonly ScoreServer server = new ScoreServer { log = new StringWriter() };
	public static readonly string proxy = "http://127.0.0.1:" + server.Start(0);

	// Threads enough at once for the game's requests and the server's answers.
	static Play()
	{
		ThreadPool.SetMinThreads(8, 8);
	}

	// A new start, with prefs of its own unless it keeps the last start's.
	public static string Start(bool keepPrefs = false)
	{
		HttpClient.DefaultProxy = new WebProxy(proxy);
		if (!keepPrefs)
			Environment.SetEnvironmentVariable("PLAYERPREFS", Path.GetTempFileName());
		SoundController.muted = false;
		Screen.width = 960;
		Screen.height = 640;
		Screen.dpi = 0;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		return Runner.Begin();
	}

	public static string Run(params string[] commands)
	{
		return string.Concat(commands.Select(Runner.Run));
	}

	public static string Gui()
	{
		return string.Join("\n", GUI.drawn);
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	// The arcade, started by a touch on the control area at the zombie's height, with the
	// spawner held to one human along the bottom so that the tests place the others.
	public static void Arcade(bool keepPrefs = false)
	{
		Start(keepPrefs);
		Run("click iconArcade", "frames 3");
		CreateHumans createHumans = Get<CreateHumans>("ScriptHolder");
		createHumans.spawnDelay = 1000;
		createHumans.lowestY = createHumans.highestY = -4.5f;
		Run("touch Began 672 320");
	}

	public static void Place(string humanType, float x, float y)
	{
		CreateHumans createHumans = Get<CreateHumans>("ScriptHolder");
		Transform prefab = (Transform)typeof(CreateHumans).GetField(humanType.ToLower() + "Human").GetValue(createHumans);
		UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 1.95f), Quaternion.identity);
	}

	public static void Classic(bool keepPrefs = false)
	{
		Start(keepPrefs);
		Run("click iconClassic", "frames 3");
	}
}
