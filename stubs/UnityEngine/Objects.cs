// Plain stand-in of the Unity engine's object model: game objects, their scripts and the calls that
// the engine makes on them (Awake, Start, Update, SendMessage, coroutines). Engine.cs drives it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Removes the object or component at once, whereas Unity destroys it at the end of the
		/// current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
			} else {
				Engine.objects.Remove((GameObject)obj);
			}
		}

		/// <summary>
		/// Accepts only game objects here: a component fails the cast and throws, whereas Unity
		/// keeps the component's game object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			Engine.kept.Add((GameObject)target);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && component is MonoBehaviour script) {
				script.Wake();
			}
			return component;
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList()) {
				received |= script.Call(methodName, value);
			}
			if (!received) {
				Debug.Log("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		class Waiting
		{
			public IEnumerator routine;
			public float left;
		}

		readonly List<Waiting> routines = new List<Waiting>();
		bool awake;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new Waiting { routine = routine, left = wait == null ? 0f : wait.seconds });
			}
		}

		/// <summary>Resumes the coroutines whose wait has passed in game time.</summary>
		internal void Resume(float deltaTime)
		{
			foreach (Waiting waiting in routines.ToList()) {
				waiting.left -= deltaTime;
				if (waiting.left <= 0f) {
					routines.Remove(waiting);
					StartCoroutine(waiting.routine);
				}
			}
		}

		internal void Wake()
		{
			if (!awake) {
				awake = true;
				Call("Awake", null);
			}
		}

		internal bool Call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy);
			if (method == null) {
				return false;
			}
			method.Invoke(method.IsStatic ? null : this, method.GetParameters().Length == 0 ? null : new[] { value });
			return true;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		/// <summary>Objects have no parents here, so local and world positions are the same.</summary>
		public Vector3 localPosition { get { return position; } set { position = value; } }

		public void Rotate(Vector3 eulers)
		{
			Vector3 angles = rotation.eulerAngles + eulers;
			rotation = Quaternion.Euler(angles.x, angles.y, angles.z);
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}
}
