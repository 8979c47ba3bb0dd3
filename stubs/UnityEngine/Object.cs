// Stand-in for the Unity engine (not Unity): a plain C# model of the objects and components that
// src/ uses. Engine.cs runs their frame loop; nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static object Alive(Object o) { return (object)o == null || o.destroyed ? null : o; }
		public static bool operator ==(Object a, Object b) { return Alive(a) == Alive(b); }
		public static bool operator !=(Object a, Object b) { return Alive(a) != Alive(b); }
		public static implicit operator bool(Object o) { return Alive(o) != null; }
		public override bool Equals(object o) { return this == o as Object; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned here, and any other Object fails this cast. Unity
			// can also instantiate a component, cloning its GameObject along with it.
			GameObject go = ((GameObject)original).Clone(null);
			go.transform.position = position;
			go.transform.rotation = rotation;
			if (go.activeSelf) Engine.Awaken(go);
			return go;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && ((object)transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value) Engine.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Attach(new T());
		}

		Component Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				Engine.behaviours.Add(b);
				if (activeInHierarchy) Engine.Awaken(this);
			}
			return c;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		/// <summary>
		/// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject go = new GameObject(parent == null ? name + "(Clone)" : name);
			go.active = false;
			go.tag = tag;
			go.transform.parent = parent;
			go.transform.position = transform.position;
			go.transform.rotation = transform.rotation;
			foreach (Component c in components)
				if (c != transform) go.Attach(c.Copy());
			foreach (Transform child in transform.children)
				child.gameObject.Clone(go.transform);
			go.active = active;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		/// <summary>
		/// tag can only be read on a component here, unlike Unity, where Component.tag can also be
		/// set.
		/// </summary>
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Animation animation { get { return gameObject.animation; } }
		public Collider collider { get { return gameObject.collider; } }

		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			if (gameObject.activeInHierarchy)
			{
				found.AddRange(GetComponents<T>());
				foreach (Transform child in transform.children)
					found.AddRange(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}

		internal virtual Component Copy()
		{
			return (Component)MemberwiseClone();
		}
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
			MonoBehaviour b = (MonoBehaviour)base.Copy();
			b.awoken = b.started = false;
			return b;
		}

		public void StartCoroutine(string methodName) { StartCoroutine(methodName, null); }

		public void StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Engine.Method(GetType(), methodName);
			if (m == null)
			{
				Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			ParameterInfo[] p = m.GetParameters();
			object[] args = p.Length == 1 ? new object[] { Convert.ChangeType(value, p[0].ParameterType) } : null;
			Engine.Run(this, methodName, (System.Collections.IEnumerator)m.Invoke(this, args));
		}

		public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.Run(this, null, routine); }

		public void StopCoroutine(string methodName)
		{
			foreach (Engine.Routine r in Engine.routines)
				if (r.owner == this && r.name == methodName) r.done = true;
		}

		public void Invoke(string methodName, float time) { Engine.Run(this, null, Later(methodName, time)); }

		System.Collections.IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Send(this, methodName);
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// position is a plain world-space field. Moving a parent leaves its children where they
		/// are, unlike Unity, where children move with their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return (object)parentTransform == null ? this : parentTransform.root; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform GetChild(int index) { return children[index]; }
		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void Translate(Vector3 translation) { position += rotation * translation; }
		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point)
		{
			if ((point - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation(point - position);
		}
	}
}
