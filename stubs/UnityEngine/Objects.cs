// Stands in for the Unity engine: objects, components, transforms and the script calls
// (Awake, Start, Update, SendMessage), found by name as the engine finds them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>Takes a GameObject, with its children, at the end of the frame.</summary>
		public static void Destroy(Object o) { Engine.doomed.Add(o); }

		public static void DontDestroyOnLoad(Object o) { ((o as Component)?.gameObject ?? (GameObject)o).kept = true; }

		/// <summary>
		/// Unlike Unity, which clones the whole hierarchy and accepts any Object, this copies no
		/// children, copies each component by a shallow MemberwiseClone, and fails the cast when
		/// given a Component.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var from = (GameObject)original;
			var copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer, active = from.active };
			copy.components.Clear();
			foreach (var c in from.components)
			{
				var clone = c.Copy();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.parent = null;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Wake(copy);
			return copy;
		}

		/// <summary>An array of the asked type, holding the components of active objects only.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			var array = Array.CreateInstance(type, found.Length);
			Array.Copy(found, array, found.Length);
			return (Object[])array;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		/// <summary>Calls the method on every script of an active object; one with no parameter is called without the value.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}

		/// <summary>The first active object of that name.</summary>
		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Component : Object
	{
		GameObject owner;
		/// <summary>
		/// The name is copied when the owner is set, so renaming the GameObject later leaves it
		/// stale, unlike Unity, where a component's name is its GameObject's.
		/// </summary>
		public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
		public Transform transform { get { return gameObject.transform; } }

		internal Component Copy() { return (Component)MemberwiseClone(); }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	/// <summary>Position, scale and rotation; a child's position is its parent's plus its local one.</summary>
	public class Transform : Component
	{
		Transform up;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			// Unlike Unity, the parent's rotation and scale are ignored; only positions are added.
			get { return up == null ? localPosition : up.position + localPosition; }
			set { localPosition = up == null ? value : value - up.position; }
		}

		/// <summary>Setting the parent keeps the world position, as the engine does.</summary>
		public Transform parent
		{
			get { return up; }
			set { var world = position; up = value; position = world; }
		}
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Call(string methodName, object value = null)
		{
			var method = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName);
			// A missing method is skipped silently, while Unity's SendMessage by default logs an
			// error when nothing receives it.
			if (method == null) return;
			try
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}
}
