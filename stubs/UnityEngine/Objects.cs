// Stand-in for the Unity engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static implicit operator bool(Object o)
		{
			// Only null gives false here; in Unity an object that is already destroyed also tests
			// false, so after Destroy this still answers true.
			return (object)o != null;
		}

		// The object goes, with its coroutines and invokes, after t scaled seconds.
		public static void Destroy(GameObject obj, float t)
		{
			Host.Later(obj, t);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public Transform transform { get; }

		internal bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(typeof(T));
		}

		// By type name, as Unity 4 allows.
		public Component AddComponent(string type)
		{
			return Add(typeof(GameObject).Assembly.GetTypes().First(t => t.Name == type));
		}

		// As in Unity, the screen may not be read while a component is constructed.
		Component Add(Type type)
		{
			Component c;
			Screen.constructing = true;
			try
			{
				c = (Component)Activator.CreateInstance(type);
			}
			finally
			{
				Screen.constructing = false;
			}
			// No Awake or OnEnable runs here, where Unity calls them during AddComponent on an
			// active object; Host calls only Start, Update and OnGUI.
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return transform.GetComponentsInChildren(type);
		}

		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Host.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Skips inactive objects and all below them.
		public Component[] GetComponentsInChildren(Type type)
		{
			var found = new List<Component>();
			Collect(transform, type, found);
			return found.ToArray();
		}

		static void Collect(Transform t, Type type, List<Component> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			found.AddRange(t.gameObject.components.Where(type.IsInstanceOfType));
			foreach (var child in t.children)
				Collect(child, type, found);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield at once; the rest is stepped by the host.
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}

		public void Invoke(string methodName, float time)
		{
			Host.Later(this, methodName, time);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		/// <summary>
		/// Kept per object in world space: moving a parent leaves its children in place, unlike
		/// Unity, where they move with it.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// No parent in these scenes is rotated, so local and world rotation agree.
		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void Rotate(Vector3 eulers)
		{
			rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
		}

		public Vector3 TransformDirection(float x, float y, float z)
		{
			return rotation * new Vector3(x, y, z);
		}
	}
}
