// Stand-in for the Unity engine: the scene's objects and the frame loop that drives their scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1 / 30f;
		public static List<GameObject> objects = new List<GameObject>();
		public static int frame;
		public static TextWriter log = Console.Out;
		public static bool quit;
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<(GameObject target, float due)> destroys = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Whether a coroutine waits on a request still out.
		public static bool loading
		{
			get { return coroutines.Any(c => c.waiting is WWW www && !www.isDone); }
		}

		public static void Log(string line)
		{
			log.WriteLine(line);
		}

		public static IEnumerable<T> Live<T>() where T : Component
		{
			return objects.Where(go => !go.destroyed).SelectMany(go => go.components.OfType<T>()).ToList();
		}

		// Takes a built hierarchy out of the scene, to be copied by Instantiate.
		public static void MakePrefab(GameObject root)
		{
			objects.Remove(root);
			root.transform.children.ForEach(child => MakePrefab(child.gameObject));
		}

		// Calls a script's message by name, public or not, as the engine does.
		static object Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo m = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(script, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Log("error: " + script.GetType().Name + "." + message + ": " + e.InnerException.Message);
				return null;
			}
		}

		static bool Alive(MonoBehaviour script)
		{
			return !script.gameObject.destroyed && script.enabled;
		}

		public static void Frame()
		{
			frame++;
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> scripts = Live<MonoBehaviour>().ToList();
			Starts();
			foreach (MonoBehaviour s in scripts.Where(s => s.started && Alive(s)))
				Send(s, "Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.gameObject.destroyed)
					c.done = true;
				else if (c.Ready())
					c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (Invocation i in invokes.Where(i => i.due <= Time.time).ToList())
			{
				if (!invokes.Contains(i))
					continue;
				if (i.repeat > 0)
					i.due += i.repeat;
				else
					invokes.Remove(i);
				if (!i.owner.gameObject.destroyed)
					Send(i.owner, i.method);
			}
			// What this frame made starts before its first physics step.
			Starts();
			foreach (Rigidbody body in Live<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			Triggers();
			Destroys();
			// A click or typing is an event pass of its own, then the repaint pass draws.
			GUI.clicked = false;
			for (int pass = GUI.click != null || GUI.typed != null ? 0 : 1; pass < 2; pass++)
			{
				GUI.Begin();
				foreach (MonoBehaviour s in Live<MonoBehaviour>().Where(s => s.started && Alive(s)))
				{
					GUI.skin = null;
					GUI.color = Color.white;
					Send(s, "OnGUI");
				}
				GUI.End();
			}
			Destroys();
			Input.ResetInputAxes();
			SceneManagement.SceneManager.Load();
		}

		static void Starts()
		{
			foreach (MonoBehaviour s in Live<MonoBehaviour>().Where(s => !s.started && Alive(s)))
			{
				s.started = true;
				if (Send(s, "Start") is IEnumerator routine)
					s.StartCoroutine(routine);
			}
		}

		// OnTriggerEnter goes to the scripts on both sides when two boxes begin to overlap.
		static void Triggers()
		{
			List<BoxCollider> boxes = Live<BoxCollider>().ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if (boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach ((Collider a, Collider b) in now.Where(pair => !touching.Contains(pair)))
			{
				foreach (MonoBehaviour s in a.gameObject.components.OfType<MonoBehaviour>().ToList())
					Send(s, "OnTriggerEnter", b);
				foreach (MonoBehaviour s in b.gameObject.components.OfType<MonoBehaviour>().ToList())
					Send(s, "OnTriggerEnter", a);
			}
			touching = now;
		}

		static void Destroys()
		{
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList())
			{
				destroys.Remove(d);
				Remove(d.target);
			}
		}

		// Children go with their parent.
		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			go.transform.parent?.children.Remove(go.transform);
			go.transform.children.ToList().ForEach(child => Remove(child.gameObject));
			coroutines.RemoveAll(c => c.owner.gameObject == go);
			invokes.RemoveAll(i => i.owner.gameObject == go);
		}

		// Ends the scene: every object not kept by DontDestroyOnLoad goes.
		public static void Unload(bool all)
		{
			objects.Where(go => go.transform.parent == null && (all || !go.kept)).ToList().ForEach(go => { if (!go.destroyed) Remove(go); });
			destroys.Clear();
			touching.Clear();
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}
}
