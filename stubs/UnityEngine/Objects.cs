/*
 * Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
 * Transform, written from what the scripts call. A GameObject joins the scene when it is made;
 * Host steps the frames and calls the scripts' message methods by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Removes a GameObject, with its children, or a component at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) { Host.Destroy(obj); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Every component of type on an active object, in an array of that element type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type) {
			Component[] found = Host.Live().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}

		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool destroyed;
		bool activeSelfValue = true;

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = (Transform)Attach(new Transform());
			Host.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get { return activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// The old API's flag: reads activeInHierarchy, writes through SetActive.
		/// </summary>
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

		public Animation animation { get { return GetComponent<Animation>(); } }

		public void SetActive(bool value) { activeSelfValue = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) { return Attach((Component)Activator.CreateInstance(type)); }

		Component Attach(Component c) {
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		/// <summary>
		/// The first component whose class has this name.
		/// </summary>
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>
		/// The components of type T on this object and its active children, this object's first.
		/// </summary>
		public T[] GetComponentsInChildren<T>() where T : Component {
			return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}

		internal IEnumerable<GameObject> Tree() {
			return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		}

		/// <summary>
		/// Calls the method of that name on each script of this object; a click comes as OnMouseDown.
		/// </summary>
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) Host.Call(b, methodName);
		}

		public static GameObject Find(string name) { return Host.Live().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return Host.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object {
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public bool active { get { return owner.active; } set { owner.active = value; } }

		public Animation animation { get { return GetComponent<Animation>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }
		public Component GetComponent(string type) { return owner.GetComponent(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return owner.GetComponentsInChildren<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		internal readonly List<Timer> timers = new List<Timer>();

		internal class Timer {
			public string method;
			public IEnumerator routine;
			public double due;
			public float repeat = -1;
			public int frame;
		}

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Schedule(methodName, time, -1); }

		public void InvokeRepeating(string methodName, float time, float repeatRate) { Schedule(methodName, time, repeatRate); }

		public void CancelInvoke(string methodName) { timers.RemoveAll(t => t.method == methodName); }

		/// <summary>
		/// Runs the coroutine of that name up to its first yield; Host resumes it from there.
		/// </summary>
		public void StartCoroutine(string methodName) {
			System.Reflection.MethodInfo m = Host.Method(GetType(), methodName);
			if (m == null) {
				Debug.Log("Coroutine '" + methodName + "' couldn't be started!");
				return;
			}
			Resume(new Timer { routine = (IEnumerator)m.Invoke(this, null) });
		}

		void Schedule(string methodName, float time, float repeatRate) {
			if (Host.Method(GetType(), methodName) == null) {
				Debug.Log("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			timers.Add(new Timer { method = methodName, due = Host.clock + time, repeat = repeatRate, frame = Time.frameCount });
		}

		void Resume(Timer t) {
			if (!t.routine.MoveNext()) return;
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			t.due = Host.clock + (wait == null ? 0 : wait.seconds);
			t.frame = Time.frameCount;
			timers.Add(t);
		}

		/// <summary>
		/// Calls what is due on the scaled clock, each no sooner than the frame after it was set.
		/// </summary>
		internal void RunTimers() {
			foreach (Timer t in timers.ToList()) {
				if (!timers.Contains(t) || t.frame == Time.frameCount || Host.clock + 1e-4 < t.due) continue;
				timers.Remove(t);
				if (t.routine != null) {
					Resume(t);
				} else {
					if (t.repeat >= 0) {
						t.due += t.repeat;
						t.frame = Time.frameCount;
						timers.Add(t);
					}
					Host.Call(this, t.method);
				}
			}
		}
	}

	/// <summary>
	/// Position and rotation under the parent; scale is left out.
	/// </summary>
	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		/// <summary>
		/// Setting the parent keeps the world position and rotation, as Unity does.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void Translate(float x, float y, float z) { position += rotation * new Vector3(x, y, z); }
		public void Translate(Vector3 translation) { Translate(translation.x, translation.y, translation.z); }
		public void Rotate(float xAngle, float yAngle, float zAngle) { localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle); }
		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}
}
