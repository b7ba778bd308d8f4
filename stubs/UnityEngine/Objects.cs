// Stand-in for the Unity engine (UnityEngine): game objects, their components and the transform.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Setting parent here only stores the reference, so the local position is kept and the object
	/// moves; Unity's setter instead keeps the world position.
	/// </summary>
	public class Object
	{
		public virtual string name { get; set; }
	}

	public class GameObject : Object
	{
		public readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, unlike Unity, where a change also calls OnEnable or OnDisable on the
		/// object's scripts.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>Calls the method on the scripts of this object and of each of its parents.</summary>
		public void SendMessageUpwards(string methodName)
		{
			bool received = false;
			for (Transform t = transform; t != null; t = t.parent)
				foreach (Component c in t.gameObject.components.ToArray()) received |= Engine.Send(c as MonoBehaviour, methodName);
			if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject o in Engine.objects) if (o.tag == tag && o.activeInHierarchy) return o;
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = time }); }
	}

	/// <summary>Positions add up along the parents; rotation and scale are the object's own.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		/// <summary>rotation as degrees (0..360) about x, y and z, in the order that Quaternion.Euler applies them.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = rotation * Vector3.forward, r = rotation * new Vector3(1, 0, 0), u = up;
				return new Vector3(Degrees(System.Math.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(System.Math.Atan2(f.x, f.z)), Degrees(System.Math.Atan2(r.y, u.y)));
			}
		}
		static float Degrees(double radians) { return (float)((radians * 180 / System.Math.PI + 360) % 360); }
		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
