// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: objects, the frame loop that
// calls the scripts, scenes, resources, input, GUI hit tests and plain physics queries. No physics
// simulation, no rendering, no sound: what a device would show is printed to Engine.Out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: scenes, resources and the frame loop.</summary>
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<IEnumerator> coroutines = new List<IEnumerator>();
		internal static string pending;

		public static IEnumerable<GameObject> Objects => objects;

		public static void AddScene(string name, Action build) => scenes[name] = build;

		public static void AddResource(string name, Object resource)
		{
			resources[name] = resource;
			if (resource is GameObject go) Prefab(go);
		}

		/// <summary>Takes an object and its children out of the scene, as a prefab lives.</summary>
		public static GameObject Prefab(GameObject go)
		{
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		/// <summary>One frame: the pending scene load, new Starts, Update, one step of each coroutine not waiting, LateUpdate, OnGUI.</summary>
		public static void Frame()
		{
			LoadPending();
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine_Auto(routine);
			}
			foreach (MonoBehaviour b in Behaviours()) Call(b, "Update");
			foreach (IEnumerator routine in coroutines.ToArray())
				if (!Step(routine)) coroutines.Remove(routine);
			foreach (MonoBehaviour b in Behaviours()) Call(b, "LateUpdate");
			// OnGUI runs once per frame here. Unity calls it once for each GUI event, often
			// several times a frame.
			foreach (MonoBehaviour b in Behaviours()) Call(b, "OnGUI");
			LoadPending();
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

		static void LoadPending()
		{
			string name = pending;
			pending = null;
			if (name == null) return;
			if (!scenes.TryGetValue(name, out Action build))
			{
				Out.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			// The old scene's objects are dropped without OnDisable or OnDestroy, which Unity
			// calls when a level is unloaded.
			objects.Clear();
			coroutines.Clear();
			Application.loadedLevelName = name;
			Out.WriteLine("Scene loaded: " + name);
			build();
		}

		internal static void StartCoroutine(IEnumerator routine)
		{
			if (Step(routine)) coroutines.Add(routine);
		}

		static bool Step(IEnumerator routine)
		{
			if (routine.Current is WaitForSeconds wait && (wait.seconds -= Time.deltaTime) > 0) return true;
			try { return routine.MoveNext(); }
			catch (Exception e) { Print(e); return false; }
		}

		/// <summary>Calls a message method, public or not, with these arguments; an exception is printed.</summary>
		internal static object Call(object target, string name, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
			try { return method?.Invoke(target, args); }
			catch (TargetInvocationException e) { Print(e.InnerException); return null; }
		}

		static void Print(Exception e) => Out.WriteLine(e.GetType().FullName + ": " + e.Message);
	}

	public class Object
	{
		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			GameObject copy = ((original as GameObject) ?? ((Component)original).gameObject).Copy(null);
			copy.name += "(Clone)";
			return original is Component c ? copy.GetComponent(c.GetType()) : copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = ((copy as GameObject) ?? ((Component)copy).gameObject).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Collider collider => GetComponent<Collider>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public IEnumerable<Component> Components => components;

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public T[] GetComponentsInChildren<T>() where T : Component =>
			components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

		/// <summary>Calls the method of that name on every component that has one.</summary>
		public void SendMessage(string methodName, object value)
		{
			// A message that no component handles does nothing here. Unity's SendMessage, with its
			// default RequireReceiver option, logs an error in that case.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
		}

		/// <summary>The first active object of that name; "A/B" is B whose parent is A.</summary>
		public static GameObject Find(string name)
		{
			string[] path = name.Split('/');
			return Engine.objects.Find(o => o.activeInHierarchy && Matches(o.transform, path, path.Length - 1));
		}

		static bool Matches(Transform t, string[] path, int i) => t != null && t.name == path[i] && (i == 0 || Matches(t.parent, path, i - 1));

		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				// The copy is shallow, so fields referring to objects inside the copied hierarchy
				// keep pointing at the originals, where Unity points them at the copies. The
				// started flag is copied too, so a clone of an already started script never gets
				// Start, unlike in Unity.
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public Rigidbody rigidbody => gameObject.rigidbody;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		internal Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(routine);
	}

	public class Transform : Component
	{
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 position
		{
			// The parent's localScale is not applied here, while Unity scales a child's offset by
			// its parents' scale.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;

		public Vector3 forward => rotation * Vector3.forward;
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction != Vector3.zero) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// This is a fixed 1/60 s scaled by timeScale, so timeScale 1 gives about 0.0167 and
		/// timeScale 0 gives 0. Unity measures the real length of each frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	/// <summary>A coroutine that yields this resumes once that many seconds of game time have passed.</summary>
	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Screen
	{
		public static int width = 960, height = 640;
	}

	public enum RuntimePlatform { WindowsPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Engine.pending = name;
		public static void OpenURL(string url) => Engine.Out.WriteLine("Open URL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Out.WriteLine(message);
	}

	public static class Resources
	{
		public static Object Load(string path) => Engine.resources.TryGetValue(path, out Object o) ? o : null;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input for the current frame, set by the host.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp;
		public static string keyUp;
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;
		public static bool GetKeyUp(string name) => keyUp == name;
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Engine.Out.WriteLine("Sound plays: " + name);
	}

	public class GUIElement : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 point)
		{
			Vector3 at = transform.position;
			return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(point);
		}
	}

	public class GUITexture : GUIElement { }

	public class GUIText : GUIElement
	{
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object { }

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material own;
		public Material material => own ?? (own = new Material());
	}

	/// <summary>
	/// Button is true on the frame the button goes down. Unity's GUI.Button returns true on the
	/// release inside the rect.
	/// </summary>
	public static class GUI
	{
		/// <summary>True on the frame the left button goes down inside rect; GUI y counts from the top.</summary>
		public static bool Button(Rect rect, string text) =>
			Input.GetMouseButtonDown(0) && rect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));

		/// <summary>
		/// The text comes back unchanged, so nothing can be typed. Unity's TextArea returns the
		/// edited text.
		/// </summary>
		public static string TextArea(Rect rect, string text, int maxLength) => text;
	}

	public class Collider : Behaviour
	{
		public Vector3 center, size = Vector3.one;
		public bool active { get => enabled; set => enabled = value; }
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box of an active object that the ray crosses within distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { distance = distance };
			foreach (Collider c in Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled))
			{
				// The box stays axis-aligned, ignoring the object's rotation and scale. Unity's
				// BoxCollider turns and scales with its transform.
				Vector3 low = c.transform.position + c.center - c.size / 2, high = low + c.size;
				float near = 0, far = hit.distance;
				for (int axis = 0; axis < 3 && near <= far; axis++)
				{
					float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis);
					if (Math.Abs(d) < 1e-6f)
					{
						if (o < Axis(low, axis) || o > Axis(high, axis)) near = float.MaxValue;
						continue;
					}
					float t1 = (Axis(low, axis) - o) / d, t2 = (Axis(high, axis) - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && (hit.collider == null || near < hit.distance))
					hit = new RaycastHit { collider = c, distance = near };
			}
			return hit.collider != null;
		}

		static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.Where(o => o.activeInHierarchy && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();

		/// <summary>Orthographic: the screen's centre at the camera, orthographicSize half the screen's height.</summary>
		public Ray ScreenPointToRay(Vector3 point)
		{
			// Every camera projects orthographically here. A Unity camera uses perspective unless
			// orthographic is set.
			float unit = orthographicSize * 2 / Screen.height;
			Quaternion r = transform.rotation;
			Vector3 origin = transform.position + r * Vector3.right * ((point.x - Screen.width / 2f) * unit) + r * Vector3.up * ((point.y - Screen.height / 2f) * unit);
			return new Ray(origin, transform.forward);
		}
	}

	public class Mesh : Object
	{
		Vector3[] verts = new Vector3[0], norms = new Vector3[0];
		public Vector3[] vertices { get => (Vector3[])verts.Clone(); set => verts = (Vector3[])value.Clone(); }
		public Vector3[] normals { get => (Vector3[])norms.Clone(); set => norms = (Vector3[])value.Clone(); }
		public int vertexCount => verts.Length;
		public void RecalculateBounds() { }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		Mesh own;
		public Mesh mesh => own ?? (own = new Mesh { name = sharedMesh.name, vertices = sharedMesh.vertices, normals = sharedMesh.normals });
	}

	public class WaitForEndOfFrame { }
}
