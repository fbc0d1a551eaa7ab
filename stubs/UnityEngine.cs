// Plain stand-in for the Unity engine, which is not rebuilt: the members that src/ calls, as Unity does
// them, and a frame loop (Engine.Step) for the host. No physics contacts, rendering or sound: the host
// sends contacts with SendMessage. A child follows its parent's place, not its turn or scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this * (1 / magnitude) : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		internal static Vector3 Cross(Vector3 a, Vector3 b){ return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public override string ToString(){ return FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})"); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w){ this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }
		public static Quaternion AngleAxis(float angle, Vector3 axis){
			Vector3 v = axis.normalized * (float)Math.Sin(angle * Math.PI / 360);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(angle * Math.PI / 360));
		}
		public static Quaternion operator *(Quaternion a, Quaternion b){
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator *(Quaternion q, Vector3 v){
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public enum KeyCode { Escape }
	public enum Space { Self }
	public enum ForceMode { Impulse }

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key){ return held.Contains(key); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds){ this.seconds = seconds; }
	}

	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Marks the object for removal at the end of the current Engine.Step. The cast means
		/// passing a component throws here, where Unity would remove just that component.
		/// </summary>
		public static void Destroy(Object obj){ ((GameObject)obj).destroyed = true; }
		/// <summary>
		/// Copies only the object's own components, shallowly with MemberwiseClone, so list fields
		/// are shared. The copy always starts active and has no children, unlike Unity, which
		/// clones the hierarchy and the source's active state.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach(Component c in source.components){
				copy.Add(c.Copy());
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; }
		internal bool destroyed;
		internal List<Component> components = new List<Component>();
		public GameObject(string name){
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}
		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }
		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
		/// <summary>
		/// The Transform is kept outside components, so typeof(Transform) gives null here, unlike
		/// Unity.
		/// </summary>
		public Component GetComponent(Type type){ return components.FirstOrDefault(type.IsInstanceOfType); }
		public T AddComponent<T>() where T : Component, new(){ return (T)Add(new T()); }
		internal Component Add(Component c){
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if(b != null){
				b.awoken = b.started = false;
				if(activeSelf) b.Wake();
			}
			return c;
		}
		public void SetActive(bool value){
			activeSelf = value;
			if(value){
				foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Wake();
			}
		}
		public void SendMessage(string methodName, object value = null){
			foreach(MonoBehaviour b in components.OfType<MonoBehaviour>().ToList()) b.Call(methodName, value);
		}
		public static GameObject Find(string name){ return Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name); }
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Component GetComponent(Type type){ return gameObject.GetComponent(type); }
		internal Component Copy(){ return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		Transform parentTransform;
		Vector3 localPosition;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 origin { get { return parentTransform == null ? Vector3.zero : parentTransform.position; } }
		public Vector3 position {
			get { return origin + localPosition; }
			set { localPosition = value - origin; }
		}
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				parentTransform = value;
				position = p;
			}
		}
		public void Translate(float x, float y, float z){ Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo){ position = position + rotation * translation; }
		public void RotateAround(Vector3 point, Vector3 axis, float angle){
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine){ Engine.Run(this, routine); }
		internal void Wake(){
			if(!awoken){
				awoken = true;
				Call("Awake");
			}
		}
		// Calls a script's message method of any visibility; one that returns IEnumerator runs as a coroutine.
		internal void Call(string method, object value = null){
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m == null) return;
			IEnumerator routine = m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[]{ value }) as IEnumerator;
			if(routine != null) StartCoroutine(routine);
		}
	}

	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 velocity;
		// An impulse on a body of mass 1, along the body's own axes; a kinematic body takes no force.
		public void AddRelativeForce(Vector3 force, ForceMode mode){
			if(!isKinematic) velocity = velocity + transform.rotation * force;
		}
		public void AddRelativeForce(float x, float y, float z, ForceMode mode){ AddRelativeForce(new Vector3(x, y, z), mode); }
	}

	public class Collider : Component { }

	public class Collision {
		public GameObject gameObject;
	}

	public class TrailRenderer : Component {
		public float time;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public float pitch = 1;
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip, float volumeScale){ played.Add(clip); }
	}

	// The host's side: one frame a Step, the live objects, and a Reset to an empty scene.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeAt;
		}
		internal static void Run(MonoBehaviour owner, IEnumerator steps){
			Routine r = new Routine{ owner = owner, steps = steps };
			if(Resume(r)) routines.Add(r);
		}
		static bool Resume(Routine r){
			if(!r.steps.MoveNext()) return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			// A routine started inside an Update gets the already advanced Time.time, so after
			// yielding null it resumes again in the same Step, while Unity waits a frame.
			r.resumeAt = Time.time + (wait == null ? 0 : wait.seconds);
			return true;
		}
		public static void Step(float deltaTime){
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach(GameObject g in objects.ToList()){
				foreach(MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()){
					if(!g.activeSelf || !b.enabled) continue;
					if(!b.started){
						b.started = true;
						b.Call("Start");
					}
					b.Call("Update");
				}
			}
			foreach(Routine r in routines.ToList()){
				if(r.resumeAt <= Time.time && !Resume(r)) routines.Remove(r);
			}
			foreach(GameObject g in objects){
				Rigidbody body = g.rigidbody;
				// No gravity is applied, unlike a Unity Rigidbody, whose useGravity is on by
				// default.
				if(body != null && !body.isKinematic) g.transform.position = g.transform.position + body.velocity * deltaTime;
			}
			objects.RemoveAll(g => g.destroyed);
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
		}
		public static void Reset(){
			objects.Clear();
			routines.Clear();
			Input.held.Clear();
			Time.time = 0;
		}
	}
}
