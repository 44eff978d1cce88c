// Stand-in for the Unity engine: only what the scripts and the example's host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }
	public static class Application { public static RuntimePlatform platform; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	[Flags] public enum RigidbodyConstraints { FreezePosition = 14, FreezeRotation = 112 }
	/// <summary>
	/// The seconds are ignored; Unity resumes after that time, but here the wait lasts until the
	/// next ResumeCoroutines call.
	/// </summary>
	public class WaitForSeconds { public WaitForSeconds(float seconds) { } }

	public class GameObject
	{
		static List<GameObject> scene = new();
		List<Component> components = new();
		public string name, tag;
		public bool activeSelf = true;
		public Transform transform;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() { foreach (var c in components) if (c is T t) return t; return default; }
		// The newest level's.
		public static GameObject FindGameObjectWithTag(string tag) => scene.FindLast(g => g.tag == tag);

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		/// <summary>
		/// A name that no component has is skipped silently, whereas Unity's default logs an error.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (var c in components.ToArray())
				c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					?.Invoke(c, value == null ? null : new[] { value });
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;

		public T GetComponentInParent<T>() where T : class => gameObject.GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();
	}

	public class Transform : Component, IEnumerable
	{
		List<Transform> children = new();
		Transform _parent;

		/// <summary>
		/// Setting null throws here, where Unity moves the object to the root; the old parent also
		/// keeps the child in its list.
		/// </summary>
		public Transform parent { get => _parent; set { _parent = value; value.children.Add(this); } }
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class Collider : Component { }
	public class Rigidbody : Component { public RigidbodyConstraints constraints; }

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		List<IEnumerator> coroutines = new();

		public void StartCoroutine(IEnumerator routine) { if (routine.MoveNext()) coroutines.Add(routine); }
		public void StopAllCoroutines() => coroutines.Clear();

		// The engine's frame after the waits.
		public void ResumeCoroutines()
		{
			foreach (var routine in coroutines.ToArray())
				if (!routine.MoveNext()) coroutines.Remove(routine);
		}
	}
}
