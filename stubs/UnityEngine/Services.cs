// Stand-in for the Unity engine: the device, its input and sound, stored prefs, the network and
// scene loading. What a device would show or do is printed to Engine.log as it happens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Input
	{
		// Set by the start for one frame.
		public static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static void ResetInputAxes()
		{
			keysUp.Clear();
			touches.Clear();
		}
	}

	// dpi 0 is a device that can't report it.
	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static float dpi;
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Engine.Log("sound " + clip?.name + (AudioListener.volume == 0 ? " (volume 0)" : ""));
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Handheld
	{
		public static void Vibrate()
		{
			Engine.Log("vibrate");
		}
	}

	public static class Application
	{
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url)
		{
			Engine.Log("open " + url);
		}

		public static void Quit()
		{
			Engine.Log("quit");
			Engine.quit = true;
		}
	}

	// Kept in a text file, one "key<TAB>value" a line, read and written on every call. Its place
	// is the PLAYERPREFS environment variable, or playerprefs.txt in the working folder.
	public static class PlayerPrefs
	{
		static string file
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]);
		}

		static void Write(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static bool HasKey(string key)
		{
			return Read().ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return HasKey(key) ? int.Parse(Read()[key]) : 0;
		}

		public static string GetString(string key)
		{
			return HasKey(key) ? Read()[key] : "";
		}

		public static void SetInt(string key, int value)
		{
			Write(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Write(key, value);
		}

		public static void Save()
		{
		}
	}

	// A real HTTP GET, through the proxy that http_proxy names.
	public class WWW
	{
		Task<string> request;

		public WWW(string url)
		{
			request = Networking.Http.Get(url);
		}

		public bool isDone
		{
			get { return request.IsCompleted; }
		}

		public string error
		{
			get { return request.IsFaulted ? request.Exception.InnerException.Message : null; }
		}

		public string text
		{
			get { return request.IsCompletedSuccessfully ? request.Result : ""; }
		}

		public static string EscapeURL(string s)
		{
			return System.Net.WebUtility.UrlEncode(s);
		}
	}
}

namespace UnityEngine.Networking
{
	internal static class Http
	{
		internal static async Task<string> Get(string url)
		{
			using (HttpClient client = new HttpClient())
			{
				HttpResponseMessage response = await client.GetAsync(url);
				response.EnsureSuccessStatusCode();
				return await response.Content.ReadAsStringAsync();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Set by the start: builds scene n as its scene file would.
		public static Action<int> build;
		static int? pending;

		public static void LoadScene(int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}

		// At the end of the frame the old scene goes and the new one is built.
		internal static void Load()
		{
			if (pending == null)
				return;
			int scene = pending.Value;
			pending = null;
			Engine.Unload(false);
			Engine.Log("scene " + scene);
			build(scene);
		}
	}
}
