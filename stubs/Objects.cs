// Stand-in for Unity's engine (UnityEngine): objects, components, the transform hierarchy and the
// component types that the scripts use. Written from the scripts' calls; not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here: a component passed in throws an
			// InvalidCastException, whereas Unity copies that component's object and returns the
			// copied component.
			var copy = Engine.Clone((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(copy);
			return copy;
		}

		public static void Destroy(Object obj) => Engine.destroyQueue.Add(obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, prefab;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool live => !destroyed && !transform.root.gameObject.prefab;

		public void SetActive(bool value)
		{
			if (active == value) return;
			// Deactivation sends OnDisable, but activation sends no OnEnable, unlike Unity.
			if (!value && activeInHierarchy && live)
				foreach (var c in GetComponentsInChildren())
					if (c is Behaviour b && b.enabled) Engine.Send(c, "OnDisable");
			active = value;
		}

		internal IEnumerable<Component> GetComponentsInChildren() =>
			components.Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren()));

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null) AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (transform != null && live && !Engine.loading && activeInHierarchy) Engine.Send(c, "Awake");
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();
		public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();

		public static GameObject Find(string name) => Engine.Live().FirstOrDefault(g => g.name == name);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(g => g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public AudioSource audio => gameObject.audio;
		public Animation animation => gameObject.animation;
		public Collider collider => gameObject.collider;
		public GUIText guiText => gameObject.guiText;
		public ParticleEmitter particleEmitter => gameObject.particleEmitter;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get => on;
			set
			{
				// Turning a behaviour off sends OnDisable; turning it back on sends no OnEnable,
				// unlike Unity.
				if (on && !value && gameObject.live && gameObject.activeInHierarchy) Engine.Send(this, "OnDisable");
				on = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		public Transform root => parentTransform == null ? this : parentTransform.root;

		Vector3 TransformPoint(Vector3 p)
		{
			var v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return parentTransform == null ? v : parentTransform.TransformPoint(v);
		}

		Vector3 InverseTransformPoint(Vector3 p)
		{
			var v = Quaternion.Inverse(localRotation) * ((parentTransform == null ? p : parentTransform.InverseTransformPoint(p)) - localPosition);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition);
			set => localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value);
		}

		public Quaternion rotation
		{
			get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
		}

		internal Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				var p = position;
				var r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		/// <summary>
		/// Only direct children are searched, by exact name; Unity's Find also accepts a path such
		/// as a/b that reaches grandchildren.
		/// </summary>
		public Transform Find(string name) => children.FirstOrDefault(t => t.gameObject.name == name);
		public Transform FindChild(string name) => Find(name);

		public void Translate(Vector3 v) => position += rotation * v;
		public void Translate(Vector3 v, Space space) => position += space == Space.World ? v : rotation * v;
		public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Keeps what a shader would be given, for the screen print.</summary>
	public class Material
	{
		public Texture mainTexture;
		public Dictionary<string, float> floats = new Dictionary<string, float>();
		public Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetFloat(string name, float value) => floats[name] = value;
		public void SetTextureOffset(string name, Vector2 offset) => offsets[name] = offset;

		internal Material Copy() => new Material
		{
			mainTexture = mainTexture,
			floats = new Dictionary<string, float>(floats),
			offsets = new Dictionary<string, Vector2>(offsets)
		};
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	/// <summary>A box in the x-y plane around the transform's position; z is only draw order.</summary>
	public class Collider : Component
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;
		public bool enabled = true;

		internal bool Contains(Vector3 p) => Overlaps(p, new Vector2(0, 0));

		internal bool Overlaps(Vector3 centre, Vector2 otherSize)
		{
			var s = worldSize;
			var c = transform.position;
			return Math.Abs(c.x - centre.x) * 2 < s.x + otherSize.x
				&& Math.Abs(c.y - centre.y) * 2 < s.y + otherSize.y;
		}

		internal Vector2 worldSize => new Vector2(Math.Abs(size.x * transform.lossyScale.x), Math.Abs(size.y * transform.lossyScale.y));

		public bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit { collider = this };
			var along = transform.position.z - ray.origin.z;
			// The ray's direction is ignored: it hits when its origin lies inside the box in x-y
			// and the collider is 0 to distance further along z, unlike Unity, which follows the
			// ray's direction.
			return gameObject.live && gameObject.activeInHierarchy && Contains(ray.origin) && along >= 0 && along <= distance;
		}
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		/// <summary>
		/// playOnAwake and loop are kept but never read, so no clip starts by itself, as it would
		/// in Unity with playOnAwake on.
		/// </summary>
		public bool loop, playOnAwake = true;
		public void Play() { if (clip) Engine.sounds.Add(clip.name); }
		public void PlayOneShot(AudioClip clip) { if (clip) Engine.sounds.Add(clip.name); }
		/// <summary>
		/// The volume is ignored; only the clip's name is recorded.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volume) => PlayOneShot(clip);
	}

	public class AnimationState
	{
		public string name;
		public float length;
	}

	/// <summary>Named clips with a length; records which one plays.</summary>
	public class Animation : Behaviour
	{
		public List<AnimationState> clips = new List<AnimationState>();
		public bool playAutomatically = true;
		public string playing;
		public AnimationState this[string name] => clips.FirstOrDefault(c => c.name == name);
		/// <summary>
		/// Play only records the name; no time passes on the clip and its length is never read,
		/// whereas Unity plays it through over time.
		/// </summary>
		public void Play(string name) => playing = name;
		public void Stop() => playing = null;
	}

	public class TextMesh : Component
	{
		public string text;
		public float characterSize = 1;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public Vector3 rndVelocity;
		public float rndAngularVelocity;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		public float aspect => (float)Screen.width / Screen.height;

		/// <summary>Maps a screen pixel (origin bottom left) onto the field, looking along +z.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			var c = transform.position;
			return new Ray(new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			var c = transform.position;
			return new Vector3(((w.x - c.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width, ((w.y - c.y) / orthographicSize + 1) / 2 * Screen.height, w.z - c.z);
		}
	}

	public static class Physics
	{
		/// <summary>Finds the nearest live collider under the ray.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = default;
			foreach (var c in Engine.Colliders().OrderBy(c => c.transform.position.z))
				if (c.Raycast(ray, out hit, distance)) return true;
			return false;
		}
	}
}
