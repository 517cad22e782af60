// Stand-in for Unity's UnityEngine, not Unity itself: objects, components and the frame loop. Engine is the host's
// part (what Unity's player does around the scripts) and no Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static void Destroy(Object obj) {
			obj.destroyed = true;
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		internal bool alive { get { return !destroyed && !gameObject.destroyed; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Transform Find(string name) {
			return Engine.Live<Transform>().FirstOrDefault(t => t.parent == this && t.gameObject.name == name);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				Engine.coroutines.Add(Tuple.Create(this, routine));
		}
	}

	/// <summary>
	/// The host's part: holds the scene and runs its frames in Unity's order. Messages are found by name, as Unity does.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Tuple<MonoBehaviour, IEnumerator>> coroutines = new List<Tuple<MonoBehaviour, IEnumerator>>();

		internal static IEnumerable<T> Live<T>() {
			return objects.Where(o => !o.destroyed).SelectMany(o => o.components).Where(c => c.alive).OfType<T>().ToList();
		}

		/// <summary>Unloads the scene, as loading an empty one would.</summary>
		public static void Unload() {
			objects.ForEach(o => o.destroyed = true);
			objects.Clear();
			coroutines.Clear();
			GUI.last = null;
		}

		/// <summary>
		/// Runs one frame: Start before a behaviour's first update, FixedUpdate, the physics step, Update, the
		/// coroutines (a yielded WWW is waited for), then OnGUI. tap names the GUI button touched in this frame.
		/// </summary>
		public static void Frame(string tap = null, KeyCode key = KeyCode.None, params Touch[] touches) {
			Input.key = key;
			Input.touches = touches;
			GUI.tap = tap;
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>().Where(b => !b.started)) {
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			Send("FixedUpdate");
			foreach (Rigidbody2D body in Live<Rigidbody2D>())
				body.Step();
			Send("Update");
			foreach (var coroutine in coroutines.ToList()) {
				if (coroutine.Item1.alive) {
					(coroutine.Item2.Current as WWW)?.Wait();
					if (coroutine.Item2.MoveNext())
						continue;
				}
				coroutines.Remove(coroutine);
			}
			Send("OnGUI");
			GUI.EndFrame();
		}

		static void Send(string message) {
			foreach (MonoBehaviour behaviour in Live<MonoBehaviour>())
				Send(behaviour, message);
		}

		static void Send(MonoBehaviour behaviour, string message) {
			for (Type type = behaviour.GetType(); type != null && behaviour.alive; type = type.BaseType) {
				MethodInfo method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method != null) {
					method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}
	}

	public static class Time {
		public static float deltaTime = 0.02f;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogWarning(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>The upper bound is excluded.</summary>
		public static int Range(int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}

		/// <summary>Both bounds are included.</summary>
		public static float Range(float min, float max) {
			return min + (max - min) * random.Next(0x1000001) / 0x1000000;
		}
	}

	public static class Mathf {
		public static float Min(float a, float b) {
			return Math.Min(a, b);
		}

		public static float Max(float a, float b) {
			return Math.Max(a, b);
		}
	}
}
