// Stand-in for the Unity engine: objects, components and behaviours. Only the members the game
// calls; messages (Awake, Start, Update, ...) are sent by Engine, as Unity sends them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		/// <summary>Removes a game object (or a component's object) from the scene at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null)
			{
				Engine.destroyList.Add(go);
			}
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Attaches a component; a behaviour gets Awake at once, as Unity sends it.</summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Engine.behaviours.Add(behaviour);
				Engine.Send(behaviour, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			return null;
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public void SetActiveRecursively(bool value)
		{
			active = value;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(value);
			}
		}

		/// <summary>Finds an active object of the scene by name.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (go.name == name && go.activeInHierarchy && !Engine.destroyList.Contains(go))
				{
					return go;
				}
			}
			return null;
		}

		/// <summary>Calls the method of that name, with 0 or 1 parameter, on each behaviour of the object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour behaviour)
				{
					Engine.Send(behaviour, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Camera camera { get { return gameObject.GetComponent<Camera>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield, then once a frame after Update.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public sealed class Transform : Component
	{
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position;
		public Vector3 eulerAngles;

		/// <summary>Re-parents the object; its world position stays as it is.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
			}
		}

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.parent = null;
			}
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			eulerAngles = new Vector3((eulerAngles.x + xAngle) % 360, (eulerAngles.y + yAngle) % 360, (eulerAngles.z + zAngle) % 360);
		}
	}

	/// <summary>An orthographic camera looking down +z; screen points map to the plane it sees.</summary>
	public sealed class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3(eye.x + (position.x - Screen.width / 2f) * unit, eye.y + (position.y - Screen.height / 2f) * unit, eye.z + position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 eye = transform.position;
			return new Vector3((position.x - eye.x) / unit + Screen.width / 2f, (position.y - eye.y) / unit + Screen.height / 2f, position.z - eye.z);
		}
	}

	public sealed class AudioClip : Object
	{
	}

	/// <summary>No sound is played (there is no device).</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float volume = 1f;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip oneShot)
		{
		}
	}

	public sealed class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public float intensity = 1f;
	}

	public sealed class ParticleSystem : Component
	{
		public float startSize = 1f;
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>A running routine: resumes on null (next frame), WaitForSeconds, WWW, a nested routine or another coroutine.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private float resumeAt;
		private Coroutine waitFor;
		internal bool finished;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		internal void Step()
		{
			if (finished || Time.time < resumeAt || (waitFor != null && !waitFor.finished))
			{
				return;
			}
			if (owner.gameObject == null || !Engine.objects.Contains(owner.gameObject))
			{
				finished = true;
				return;
			}
			waitFor = null;
			while (stack.Count > 0)
			{
				IEnumerator routine = stack.Peek();
				bool more;
				try
				{
					more = routine.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					finished = true;
					return;
				}
				if (!more)
				{
					stack.Pop();
					continue;
				}
				object current = routine.Current;
				if (current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				if (current is WaitForSeconds wait)
				{
					resumeAt = Time.time + wait.seconds;
				}
				waitFor = current as Coroutine;
				return;
			}
			finished = true;
		}
	}
}
