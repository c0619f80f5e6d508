// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): plain C# that keeps the scene in Engine.objects. Not Unity; just enough for src/.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object equals null and is false, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a ? b && ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object obj, float t = 0)
		{
			if (t > 0) Engine.timers.Add(new Engine.Timer { kill = obj, due = Engine.time + t });
			else Engine.toDestroy.Add(obj);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = GameObject.Copy((GameObject)original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			if (copy.activeSelf) Engine.Toggled(copy, true);
			return copy;
		}

		public static T FindObjectOfType<T>() where T : Component
		{
			return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!Engine.building && was != activeInHierarchy) Engine.Toggled(this, value);
		}

		public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && c);
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T { gameObject = this };
			components.Add(c);
			if (!Engine.building && activeInHierarchy && c is MonoBehaviour mb) Engine.Awaken(mb);
			return c;
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public void SendMessage(string method, SendMessageOptions options) => SendMessage(method, null, options);

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(mb, method, value);
		}

		internal static GameObject Copy(GameObject from, Transform parent)
		{
			GameObject go = new GameObject(from.name) { tag = from.tag, active = from.active };
			go.transform.parent = parent;
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
			{
				Component k = c.Copy();
				k.gameObject = go;
				go.components.Add(k);
			}
			foreach (Transform child in from.transform.children) Copy(child.gameObject, go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal virtual Component Copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override Component Copy()
		{
			MonoBehaviour mb = (MonoBehaviour)base.Copy();
			mb.awoken = mb.started = false;
			return mb;
		}

		public static void print(object message) => Console.WriteLine(message);

		public void Invoke(string method, float time) => InvokeRepeating(method, time, 0);
		public void InvokeRepeating(string method, float time, float repeatRate) =>
			Engine.timers.Add(new Engine.Timer { owner = this, method = method, due = Engine.time + time, repeat = repeatRate });
		public void CancelInvoke(string method) => Engine.timers.RemoveAll(t => t.owner == this && t.method == method);
		public bool IsInvoking() => Engine.timers.Any(t => t.owner == this);
		public bool IsInvoking(string method) => Engine.timers.Any(t => t.owner == this && t.method == method);

		public void StartCoroutine(IEnumerator routine) => Engine.Step(new Engine.Routine { owner = this, it = routine });
		public void StopAllCoroutines() => Engine.routines.RemoveAll(r => r.owner == this);
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Plain: setting the parent keeps localPosition.
		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; up?.children.Add(this); }
		}

		public Vector3 position
		{
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public void Translate(Vector3 move) => localPosition = localPosition + move;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
	}
}
