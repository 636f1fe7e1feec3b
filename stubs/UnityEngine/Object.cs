// Stand-in for the Unity engine: not Unity; only what the game's scripts call.
// Objects, GameObjects, components and their life: Awake, OnEnable, Start, Update, OnDisable, OnDestroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public enum Space
	{
		World,
		Self
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class HideInInspector : Attribute
	{
	}

	public class SerializeField : Attribute
	{
	}

	public class Object
	{
		internal bool destroyed;
		private string objectName = string.Empty;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object obj)
		{
			return !ReferenceEquals(obj, null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return this == other as Object;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			if (obj)
				Engine.destroyQueue.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			return Engine.Clone(original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone(original, t =>
			{
				t.position = position;
				t.rotation = rotation;
			});
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool asset;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { owner = this });
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			Refresh(was);
		}

		internal void SetActiveRaw(bool value)
		{
			active = value;
		}

		internal void Refresh(bool was)
		{
			if (was != activeInHierarchy)
				Activate(activeInHierarchy);
		}

		internal void Activate(bool value)
		{
			foreach (Component c in components.ToArray())
			{
				if (value)
					c.Wake();
				else if (c.scriptEnabled)
				{
					c.Message("OnDisable");
					Engine.routines.RemoveAll(r => r.owner == c);
				}
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active)
					child.gameObject.Activate(value);
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.owner = this;
			components.Add(c);
			if (activeInHierarchy)
				c.Wake();
			return c;
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			// Messages go to the components even when the object is inactive, while Unity's
			// SendMessage does not reach inactive objects.
			foreach (Component c in components.ToArray())
				received |= c.Message(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by its name, or by the end of its path ("A/B").</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				string path = go.Path();
				if (go.activeInHierarchy && (path == name || path.EndsWith("/" + name)))
					return go;
			}
			return null;
		}

		private string Path()
		{
			Transform parent = transform.parent;
			return parent == null ? name : parent.gameObject.Path() + "/" + name;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return owner.transform; }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public override string name
		{
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			owner.SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage(methodName, value, options);
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Message("Awake");
			}
			if (scriptEnabled)
				Message("OnEnable");
		}

		internal bool scriptEnabled
		{
			get { return this is MonoBehaviour && ((Behaviour)this).enabled; }
		}

		/// <summary>Calls a script's method of that name, private too; false when it has none.</summary>
		internal bool Message(string methodName, object value = null)
		{
			MethodInfo method = Script(methodName);
			if (method == null)
				return false;
			Run(method, value);
			return true;
		}

		/// <summary>A script's method of that name, private too; null when it has none.</summary>
		internal MethodInfo Script(string methodName)
		{
			MethodInfo method = null;
			for (Type t = GetType(); method == null && t != typeof(MonoBehaviour) && this is MonoBehaviour; t = t.BaseType)
				method = t.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method;
		}

		internal object Run(MethodInfo method, object value)
		{
			return Engine.Call(method, this, method.GetParameters().Length == 0 ? null : new object[] { value });
		}
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.activeInHierarchy)
					Message(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, every = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
		}

		public void StartCoroutine(string methodName, object value = null)
		{
			StartCoroutine((IEnumerator)Run(Script(methodName), value));
		}

		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine that can be
		/// stopped or yielded on.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			if (r.Step())
				Engine.routines.Add(r);
		}
	}

	public class Transform : Component
	{
		[SerializeField]
		private Vector3 local;
		[SerializeField]
		private Quaternion localRotation = Quaternion.identity;
		[SerializeField]
		private Vector3 scale = Vector3.one;
		private Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition
		{
			get { return local; }
			set { local = value; }
		}

		public Vector3 localScale
		{
			get { return scale; }
			set { scale = value; }
		}

		private Vector3 lossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.lossyScale, scale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, local); }
			set
			{
				if (parentTransform == null)
				{
					local = value;
					return;
				}
				Vector3 p = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				Vector3 s = parentTransform.lossyScale;
				local = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Only the world position and rotation are kept. localScale stays as it was, while
				// Unity's parent setter also adjusts the scale to keep the world scale.
				Vector3 p = position;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				SetParent(value);
				position = p;
				rotation = r;
				gameObject.Refresh(was);
			}
		}

		internal void SetParent(Transform value)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null)
				value.children.Add(this);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}
	}
}
