// Stand-in for Unity's scripting API: objects, components and behaviours, holding values only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object target) { return !ReferenceEquals(target, null); }
		/// <summary>
		/// Compares references only; Unity's == also makes a destroyed object equal null.
		/// </summary>
		public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !ReferenceEquals(a, b); }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject gameObject in GameObject.all)
				if (gameObject.activeInHierarchy)
					foreach (Component component in gameObject.components)
						if (type.IsInstanceOfType(component))
							return component;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf; } }

		/// <summary>
		/// Sets only this object's flag, and activeInHierarchy reads that flag alone, while Unity
		/// also deactivates the children and checks the parents.
		/// </summary>
		public void SetActiveRecursively(bool state) { activeSelf = state; }

		/// <summary>
		/// Awake is not called here but on the next Host frame, while Unity calls it inside
		/// AddComponent when the object is active.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component component in components)
				if (component is T)
					return component as T;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject gameObject in all)
				if (gameObject.activeSelf && gameObject.tag == tag)
					return gameObject;
			return null;
		}

		// Calls the named method on every behaviour of this object that has it, by reflection.
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (Component component in components.ToArray())
			{
				if (!(component is MonoBehaviour))
					continue;
				if (value != null && Host.Call(component, methodName, value))
					received = true;
				else if (Host.Call(component, methodName))
					received = true;
			}
			if (!received)
				Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message) { Console.WriteLine(message); }

		public void StartCoroutine(string methodName) { Host.StartCoroutine(this, methodName); }
	}

	// No hierarchy: position and localPosition are one value.
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 localPosition { get { return position; } set { position = value; } }
	}
}
