using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part. It loads scene 0 and runs frames at a fixed 1/30 s on the
/// commands it reads, one a line, printing after each what the last GUI pass drew and the enabled
/// GUITexts; scene loads, sounds, opened addresses, vibration, print() and quit are printed as
/// they happen.
/// </summary>
public static class Runner
{
	public static void Main()
	{
		Console.Write(Begin());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// A start: an empty engine, then scene 0.
	public static string Begin()
	{
		Engine.Unload(true);
		Engine.quit = false;
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.volume = 1;
		SceneManager.build = Scenes.Build;
		return Capture(() =>
		{
			SceneManager.LoadScene(0);
			Frames(2);
		});
	}

	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string rest = line.Trim().Substring(words[0].Length).Trim();
		return Capture(() =>
		{
			switch (words[0])
			{
			case "wait":
				Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.frameTime));
				break;
			case "frames":
				Frames(int.Parse(rest));
				break;
			case "click":
				// A last word that is a number says which button of that content.
				int last = rest.LastIndexOf(' ');
				bool numbered = last > 0 && int.TryParse(rest.Substring(last + 1), out GUI.clickNumber);
				string content = GUI.click = numbered ? rest.Substring(0, last) : rest;
				if (!numbered)
					GUI.clickNumber = 1;
				Engine.Frame();
				if (!GUI.clicked)
					Engine.Log("no button " + content);
				break;
			case "type":
				GUI.typed = rest;
				Engine.Frame();
				break;
			case "key":
				Input.keysUp.Add(Enum.Parse<KeyCode>(words[1]));
				Engine.Frame();
				break;
			case "touch":
				for (int i = 1; i + 2 < words.Length; i += 3)
					Input.touches.Add(new Touch { phase = Enum.Parse<TouchPhase>(words[i]), position = new Vector2(float.Parse(words[i + 1], CultureInfo.InvariantCulture), float.Parse(words[i + 2], CultureInfo.InvariantCulture)) });
				Engine.Frame();
				break;
			case "network":
				Application.internetReachability = rest == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				Engine.Frame();
				break;
			case "objects":
				foreach (GameObject go in Engine.objects.Where(go => !go.destroyed))
					Engine.Log(go.name + " " + go.transform.position);
				break;
			default:
				Engine.Log("unknown command " + words[0]);
				break;
			}
		});
	}

	// While a request is out, frames keep to real time so that it can come back.
	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quit; i++)
		{
			if (Engine.loading)
				Thread.Sleep((int)(Engine.frameTime * 1000));
			Engine.Frame();
		}
	}

	// What the command printed as it happened, then the last GUI pass and the enabled GUITexts.
	static string Capture(Action command)
	{
		StringWriter output = new StringWriter();
		Engine.log = output;
		try
		{
			command();
		}
		catch (Exception e)
		{
			Engine.Log("error: " + e.Message);
		}
		foreach (string drawn in GUI.drawn)
			Engine.Log(drawn);
		foreach (GUIText text in Engine.Live<GUIText>().Where(t => t.enabled))
			Engine.Log("text " + text.gameObject.name + ": " + text.text);
		return output.ToString();
	}
}
