// Stand-in for the Unity engine: its objects, components and the messages it sends the scripts.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Clones the original's GameObject with all its components, the fields of each copied
		// (not the engine's own), and wakes the clone at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component part = original as Component;
			GameObject source = part == null ? (GameObject)original : part.gameObject;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			foreach (Component component in source.components)
			{
				if (component is Transform)
					continue;
				Component copy = clone.AddComponent(component.GetType());
				for (Type type = component.GetType(); type != typeof(Component) && type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						field.SetValue(copy, field.GetValue(component));
			}
			clone.SendMessage("Awake", null);
			return part == null ? clone : (Object)clone.GetComponent(part.GetType());
		}

		// Takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			GameObject.dying.Add((GameObject)obj);
		}

		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull == yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Calls the script's message by name, private or not, as Unity does; an exception is
		// printed and the frame goes on.
		internal void Send(string method, object value)
		{
			MethodInfo message = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (message == null)
				return;
			try
			{
				message.Invoke(this, message.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> dying = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name) : this(name, true)
		{
		}

		GameObject(string name, bool inScene)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene)
				scene.Add(this);
		}

		// A template outside the scene: it gets no messages, Instantiate clones it.
		public static GameObject CreatePrefab(string name)
		{
			return new GameObject(name, false);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return scene.Find(obj => obj.tag == tag);
		}

		public static GameObject Find(string name)
		{
			return scene.Find(obj => obj.name == name);
		}

		// Every component of that kind in the scene.
		internal static List<T> SceneComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject obj in scene)
				foreach (Component component in obj.components)
					if (component is T)
						found.Add((T)component);
			return found;
		}

		public void SendMessage(string method, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour && !destroyed)
					((MonoBehaviour)component).Send(method, value);
		}

		internal void Kill()
		{
			scene.Remove(this);
			SendMessage("OnDestroy", null);
			destroyed = true;
			foreach (Component component in components)
				component.destroyed = true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			position = new Vector3(position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	// A trigger sphere of the given radius around its transform's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		// Sends OnTriggerEnter to both sides of each pair that has begun to overlap.
		internal static void Touch()
		{
			List<Collider> colliders = GameObject.SceneComponents<Collider>();
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Vector3 d = a.transform.position - b.transform.position;
					if (Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z) >= a.radius + b.radius)
						continue;
					Tuple<Collider, Collider> pair = Tuple.Create(a, b);
					now.Add(pair);
					if (touching.Contains(pair))
						continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
		}
	}

	public class Camera : Behaviour
	{
		public float aspect;
	}

	// No sound device: Play marks the clip as playing.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class AudioClip : Object
	{
	}

	// A blank placeholder with a name.
	public class Texture : Object
	{
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
