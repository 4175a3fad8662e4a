// Stand-in for the Unity player loop (no physics, renderer or sound). The console host gives it
// the levels and drives it one frame at a time; the scripts only see the UnityEngine API below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Seconds of one frame, before timeScale.</summary>
		public const double Step = 0.02;
		/// <summary>Where the stand-ins print what a player would see or hear of them.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		internal static double time;
		internal static int loadedLevel;
		internal static string[] levelNames;
		internal static int pendingLevel = -1;
		static Action[] levelBuilders;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		/// <summary>Starts the engine afresh and opens level 0.</summary>
		public static void Start(string[] names, Action[] builders, TextWriter output)
		{
			levelNames = names;
			levelBuilders = builders;
			Out = output;
			quit = false;
			objects.Clear();
			routines.Clear();
			time = 0;
			Time.timeScale = 1;
			Time.deltaTime = 0;
			Input.held.Clear();
			Input.acceleration = new Vector3(0, 0, 0);
			Load(0);
		}

		/// <summary>
		/// One frame: Start, FixedUpdate (not while timeScale is 0), Update, then afterUpdate (the
		/// host's input), due coroutines, and a level load asked for during the frame.
		/// </summary>
		public static void Frame(Action afterUpdate)
		{
			Time.deltaTime = (float)(Step * Time.timeScale);
			time += Step * Time.timeScale;
			StartPending();
			if (Time.timeScale > 0)
				CallAll("FixedUpdate");
			CallAll("Update");
			if (afterUpdate != null)
				afterUpdate();
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.owner.gameObject.destroyed)
					routines.Remove(routine);
				else if (time + 1e-6 >= routine.due && !Resume(routine))
					routines.Remove(routine);
			}
			if (pendingLevel >= 0)
				Load(pendingLevel);
		}

		static void Load(int index)
		{
			pendingLevel = -1;
			foreach (GameObject go in objects.ToArray())
				if (!go.kept)
					Destroy(go);
			loadedLevel = index;
			building = true;
			levelBuilders[index]();
			building = false;
			AwakeActive(null);
			StartPending();
		}

		/// <summary>Awake, once, on each active object under root (all objects when root is null).</summary>
		internal static void AwakeActive(GameObject root)
		{
			if (building)
				return;
			foreach (GameObject go in objects.ToArray())
			{
				if (go.awoken || go.destroyed || !go.activeInHierarchy || (root != null && !IsUnder(go, root)))
					continue;
				go.awoken = true;
				foreach (Component component in go.components.ToArray())
					Call(component, "Awake", null);
			}
		}

		internal static bool IsUnder(GameObject go, GameObject root)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
				if (t.gameObject == root)
					return true;
			return false;
		}

		internal static void Destroy(GameObject root)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (IsUnder(go, root))
				{
					go.destroyed = true;
					objects.Remove(go);
				}
			}
		}

		static void StartPending()
		{
			foreach (MonoBehaviour behaviour in Running())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour behaviour in Running())
				if (behaviour.started)
					Call(behaviour, method, null);
		}

		/// <summary>The enabled behaviours of active objects, checked again as each one's turn comes.</summary>
		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled && !go.destroyed && go.activeInHierarchy)
						yield return behaviour;
				}
		}

		/// <summary>Calls a script's method of that name, public or not, if it has one; true if it had.</summary>
		internal static bool Call(Component component, string name, object value)
		{
			Type type = component.GetType();
			string key = type.FullName + "." + name;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				method = null;
				foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.DeclaringType.IsSubclassOf(typeof(MonoBehaviour)) && m.GetParameters().Length <= 1)
						method = m;
				methods[key] = method;
			}
			if (method == null)
				return false;
			object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
			method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			if (Resume(routine))
				routines.Add(routine);
		}

		/// <summary>Runs a coroutine to its next yield; false when it has ended.</summary>
		static bool Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				return false;
			routine.due = time + ((WaitForSeconds)routine.body.Current).seconds;
			return true;
		}
	}
}
