// Stand-in for the Unity engine: objects, their hierarchy and components, with no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, which can destroy a single component, this stub casts to GameObject and
		/// throws for anything else.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			Engine.destroys.Add(((GameObject)obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		// Copies the prefab's whole hierarchy into the scene.
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			// Unlike Unity, a GameObject passed as original throws here, and rotation is ignored.
			Transform copy = Copy(((Component)(Object)original).transform, null);
			copy.position = position;
			return copy.GetComponent(typeof(T)) as T ?? (T)(Object)copy.gameObject;
		}

		static Transform Copy(Transform source, Transform parent)
		{
			// The copy keeps the source's name, while Unity names the root copy with (Clone)
			// added.
			GameObject go = new GameObject(source.gameObject.name) { tag = source.gameObject.tag, layer = source.gameObject.layer };
			go.transform.localPosition = source.localPosition;
			go.transform.parent = parent;
			foreach (Component c in source.gameObject.components.Skip(1))
			{
				// This is a shallow copy: fields that point into the prefab still point there,
				// where Unity would point them at the matching copies.
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = go;
				go.components.Add(clone);
			}
			foreach (Transform child in source.children.ToList())
				Copy(child, go.transform);
			return go.transform;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public List<Component> components = new List<Component>();
		public bool destroyed;
		public bool kept;

		// A new object is in the scene at once; Engine.MakePrefab takes it out.
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		// A name, or a path such as "Parent/Child" that starts at an object of the first name.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/', 2);
			foreach (GameObject go in Engine.objects.ToList())
			{
				if (go.name != parts[0] || go.destroyed)
					continue;
				Transform t = parts.Length == 1 ? go.transform : go.transform.Find(parts[1]);
				if (t != null)
					return t.gameObject;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	// Position only: a child keeps its offset from its parent and moves with it.
	public class Transform : Component
	{
		public Vector3 localPosition;
		public List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			// Always identity here, whereas Unity returns the object's real rotation.
			get { return Quaternion.identity; }
		}

		public Vector3 right
		{
			get { return new Vector3(1, 0, 0); }
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null)
					return null;
			}
			return t;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Invocation { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public static void print(object message)
		{
			Engine.Log("print: " + message);
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waiting;
		internal float resumeAt;
		internal int frame;
		internal bool done;

		internal bool Ready()
		{
			if (waiting is WWW www)
				return www.isDone;
			if (waiting is WaitForSeconds)
				return Time.time >= resumeAt;
			return frame < Engine.frame;
		}

		internal void Step()
		{
			try
			{
				done = !routine.MoveNext();
			}
			catch (Exception e)
			{
				Engine.Log("error: " + e.Message);
				done = true;
			}
			if (done)
				return;
			waiting = routine.Current;
			frame = Engine.frame;
			if (waiting is WaitForSeconds w)
				resumeAt = Time.time + w.seconds;
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	class Invocation
	{
		public MonoBehaviour owner;
		public string method;
		public float due, repeat;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
		public float length = 1;
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string playing;

		public void Play(string animation)
		{
			if (clips.Any(c => c.name == animation))
				playing = animation;
			else
				Engine.Log("error: no animation " + animation + " on " + gameObject.name);
		}

		public void CrossFade(string animation)
		{
			// Switches at once with no fade, unlike Unity's CrossFade.
			Play(animation);
		}
	}

	// Declared by HumanAnimation, which plays its clips through Animation.
	public class Animator : Behaviour
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;

		// One fixed step of 0.02 s on a mass of 1.
		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * 0.02f;
		}
	}

	public class Collider : Component
	{
	}

	// A box around the object's position, with no rotation or scale.
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains(Vector3 p)
		{
			Vector3 c = transform.position;
			return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2 && Math.Abs(p.z - c.z) <= size.z / 2;
		}

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 d = other.transform.position - transform.position;
			return Math.Abs(d.x) * 2 <= size.x + other.size.x && Math.Abs(d.y) * 2 <= size.y + other.size.y && Math.Abs(d.z) * 2 <= size.z + other.size.z;
		}
	}

	// An orthographic camera looking along z.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;

		public static Camera main
		{
			// Any live Camera counts, enabled or not, whereas Unity's Camera.main wants an enabled
			// camera tagged MainCamera.
			get { return Engine.Live<Camera>().FirstOrDefault(); }
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect, c.y + (position.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray { origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane)) };
		}
	}

	public static class Physics
	{
		// Rays run along z, as the orthographic camera casts them.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Engine.Live<BoxCollider>())
			{
				float distance = box.transform.position.z - box.size.z / 2 - ray.origin.z;
				Vector3 p = new Vector3(ray.origin.x, ray.origin.y, box.transform.position.z);
				if ((layerMask & 1 << box.gameObject.layer) != 0 && box.Contains(p) && distance <= maxDistance && distance < nearest)
				{
					nearest = distance;
					hitInfo = new RaycastHit { collider = box };
				}
			}
			return hitInfo.collider != null;
		}
	}
}
