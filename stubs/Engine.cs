// A plain stand-in for the Unity engine: the player loop, which the host drives one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public int frame; public double due; }
		class Repeat { public MonoBehaviour owner; public string method; public float next, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static string activeScene = "", pendingScene;
		internal static int frameCount;
		static bool loading;
		static HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();
		static List<Routine> routines = new List<Routine>();
		static List<Repeat> repeats = new List<Repeat>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>One frame: time, Start, FixedUpdate and physics (unless frozen), Update, invokes, coroutines, then a scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy && started.Add(b)) Send(b, "Start");
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (Repeat r in repeats.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) repeats.Remove(r);
				else for (; Time.time >= r.next && r.owner.gameObject.activeInHierarchy; r.next += r.rate) Send(r.owner, r.method);
			}
			Resume(false);
			Resume(true);
			Input.EndFrame();
			if (pendingScene != null) Load(pendingScene);
		}

		/// <summary>Destroys every object not kept, then the host's hook builds the named scene; Awake follows.</summary>
		public static void Load(string scene)
		{
			pendingScene = null;
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null && !g.kept) Destroy(g);
			activeScene = scene;
			loading = true;
			SceneManager.sceneBuilder(scene);
			loading = false;
			foreach (GameObject g in objects.ToList())
				if (g.transform.parent == null) Wake(g);
		}

		/// <summary>A fresh start, as when the program starts again: no objects, nothing pending, PlayerPrefs read anew.</summary>
		public static void Reset()
		{
			objects.Clear();
			awoken.Clear();
			started.Clear();
			routines.Clear();
			repeats.Clear();
			Physics.touching.Clear();
			frameCount = 0;
			pendingScene = null;
			Time.time = 0;
			Time.timeScale = 1;
			Application.quitRequested = false;
			Input.Clear();
			PlayerPrefs.Forget();
		}

		internal static List<T> Live<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.gameObject.activeInHierarchy && started.Contains(b)) Send(b, message);
		}

		/// <summary>Calls a message by name, public or private; an error in a script is logged and the frame goes on.</summary>
		internal static void Send(MonoBehaviour b, string message, params object[] args)
		{
			if (!methods.TryGetValue((b.GetType(), message), out MethodInfo method))
				methods[(b.GetType(), message)] = method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try { method?.Invoke(b, args); }
			catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
		}

		/// <summary>Awake, once, for each behaviour of an object in the live scene that is active (not while the host builds a scene).</summary>
		internal static void Wake(GameObject g)
		{
			if (loading || !g.activeInHierarchy) return;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				if (awoken.Add(b)) Send(b, "Awake");
			foreach (Transform child in g.transform) Wake(child.gameObject);
		}

		internal static void Trigger(Collider self, Collider other)
		{
			foreach (MonoBehaviour b in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (self.gameObject.activeInHierarchy) Send(b, "OnTriggerEnter", other);
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, activeSelf = original.activeSelf };
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.components.AddRange(original.components.Where(c => !(c is Transform)).Select(c => c.Clone(copy)));
			foreach (Transform child in original.transform) Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Destroy(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent?.children.Remove(g.transform);
			foreach (Transform child in g.transform) Destroy(child.gameObject);
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float next, float rate) =>
			repeats.Add(new Repeat { owner = owner, method = method, next = next, rate = rate });

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body) => Step(new Routine { owner = owner, body = body });

		static void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.owner.gameObject.activeInHierarchy || !r.body.MoveNext()) return;
			r.wait = r.body.Current;
			r.frame = frameCount;
			r.due = Time.realtimeSinceStartup + ((r.wait as WaitForSecondsRealtime)?.seconds ?? 0);
			routines.Add(r);
		}

		/// <summary>yield null: next frame; WaitForSecondsRealtime: once that much real time has passed; WaitForEndOfFrame: at this frame's end.</summary>
		static void Resume(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (endOfFrame ? r.wait is WaitForEndOfFrame
					: !(r.wait is WaitForEndOfFrame) && r.frame < frameCount && Time.realtimeSinceStartup >= r.due - 1e-9) Step(r);
			}
		}
	}
}
