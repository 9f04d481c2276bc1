// Stand-in for the Unity engine's objects and components, written from the game's own calls.
// It keeps state for the scripts to read and write; nothing is drawn and no sound is made.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {

		public string name;

		// Clones a GameObject with its components into the scene; fields that pointed at the
		// original or one of its components point at the clone's.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject (source.name);
			clone.tag = source.tag;
			clone.components.Clear ();
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			map[source] = clone;
			foreach (Component component in source.components) {
				Component copy = (Component)component.MemberwiseClone ();
				map[component] = copy;
				clone.components.Add (copy);
			}
			foreach (Component copy in clone.components) {
				for (Type type = copy.GetType (); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = field.GetValue (copy);
						if (value != null && map.ContainsKey (value)) {
							field.SetValue (copy, map[value]);
						}
					}
				}
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}

		// The object goes at the end of the frame.
		public static void Destroy (Object target) {
			Engine.removals.Add ((GameObject)target);
		}

		public static Object FindObjectOfType (Type type) {
			Object[] found = FindObjectsOfType (type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Object> found = new List<Object> ();
			foreach (GameObject gameObject in Engine.Live ()) {
				foreach (Component component in gameObject.components) {
					if (type.IsInstanceOfType (component)) {
						found.Add (component);
					}
				}
			}
			return found.ToArray ();
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform {
			get { return GetComponent<Transform> (); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public static GameObject FindWithTag (string tag) {
			foreach (GameObject gameObject in Engine.Live ()) {
				if (gameObject.tag == tag) {
					return gameObject;
				}
			}
			return null;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public AudioSource audio {
			get { return GetComponent<AudioSource> (); }
		}

		public Renderer renderer {
			get { return GetComponent<Renderer> (); }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component {

		internal bool started;
	}

	public class Transform : Component {

		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation;

		public void Translate (Vector3 translation) {
			position = new Vector3 (position.x + translation.x, position.y + translation.y, position.z + translation.z);
		}
	}

	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public float mass = 1;

		// A force acts for one fixed step.
		public void AddForce (Vector2 force) {
			velocity = new Vector2 (velocity.x + force.x * Time.deltaTime / mass, velocity.y + force.y * Time.deltaTime / mass);
		}
	}

	// A box the size of size around the object's position.
	public class Collider2D : Component {

		public Vector2 size = new Vector2 (1, 1);
		public bool isTrigger;
	}

	public class Collision2D {
	}

	public class Animator : Component {

		// Made on first use, so that clones of a prefab do not share it.
		Dictionary<string, bool> values;

		public void SetTrigger (string name) {
			SetBool (name, true);
		}

		public void SetBool (string name, bool value) {
			values ??= new Dictionary<string, bool> ();
			values[name] = value;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {

		public AudioClip clip;

		public void Play () {
		}
	}

	public class Renderer : Component {

		public Material material = new Material ();
	}

	public class Material : Object {

		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();

		public void SetTextureOffset (string name, Vector2 offset) {
			offsets[name] = offset;
		}

		public Vector2 GetTextureOffset (string name) {
			return offsets.TryGetValue (name, out Vector2 offset) ? offset : new Vector2 (0, 0);
		}
	}

	public class TextMesh : Component {

		public string text;
	}
}
