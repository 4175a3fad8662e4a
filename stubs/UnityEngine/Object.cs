// Stand-in for Unity's scene objects: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with only the members the scripts and the host use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(GameObject obj)
		{
			Engine.Destroy(obj);
		}

		/// <summary>Keeps the object when another level loads.</summary>
		public static void DontDestroyOnLoad(GameObject target)
		{
			target.kept = true;
		}

		/// <summary>The components of that type on active objects.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component component in go.components)
						if (type.IsInstanceOfType(component))
							found.Add(component);
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		internal bool awoken;
		internal bool kept;
		internal bool destroyed;

		/// <summary>The new object joins the loaded scene.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>False when the object or one of its parents is inactive.</summary>
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Activating an object for the first time wakes it and its children.</summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value)
				Engine.AwakeActive(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
				if (component is T)
					return (T)component;
			return null;
		}

		/// <summary>Calls that method, public or not, on each script of this object that has it; true if one had.</summary>
		public bool SendMessage(string methodName, object value = null)
		{
			bool answered = false;
			foreach (Component component in components.ToArray())
				answered |= Engine.Call(component, methodName, value);
			return answered;
		}

		/// <summary>The first active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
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

		/// <summary>The old shortcut to the Rigidbody on the same object.</summary>
		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield now, the rest on scaled time.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 localEulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void Rotate(float x, float y, float z)
		{
			localEulerAngles = localEulerAngles + new Vector3(x, y, z);
		}
	}
}
