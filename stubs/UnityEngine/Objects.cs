// Stands in for the Unity engine: its object model of objects, game objects, components, scripts
// and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>True while the object exists, so a destroyed or missing one reads false.</summary>
		public static implicit operator bool(Object o) => o is object && !o.destroyed;

		/// <summary>Removes the object, with its children, at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.destroying.Add(obj);

		/// <summary>Copies a GameObject and its components into the scene at a position and rotation.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				clone.started = false;
				copy.components.Add(clone);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object enters the open scene, with a Transform as its first component.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		/// <summary>Live while it and its parents are active and it is in the scene.</summary>
		public bool live => active && !destroyed && (transform.parent ? transform.parent.gameObject.live : Engine.objects.Contains(this));

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
		public Component[] GetComponentsInChildren(Type type) => Tree().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();

		public void SendMessage(string methodName) => Engine.Send(this, methodName);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.live);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.live);

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public bool CompareTag(string tag) => gameObject.tag == tag;
		/// <summary>Unity 4's shortcut for its GameObject's active flag.</summary>
		public bool active { get => gameObject.active; set => gameObject.active = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public Rigidbody rigidbody => gameObject.rigidbody;
		public AudioSource audio => gameObject.audio;
		public GUITexture guiTexture => gameObject.guiTexture;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
	}

	public class MonoBehaviour : Component
	{
		/// <summary>Runs the routine to its first yield now, then on from the frame its wait ends.</summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	/// <summary>Position and rotation kept relative to the parent; no scale.</summary>
	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent ? parent.TransformPoint(localPosition) : localPosition;
			set => localPosition = parent ? parent.InverseTransformPoint(value) : value;
		}

		public Quaternion rotation
		{
			get => parent ? parent.rotation * localRotation : localRotation;
			set => localRotation = parent ? parent.rotation.inverse * value : value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 up => rotation * Vector3.up;

		/// <summary>Turns forward towards the target, keeping the world up.</summary>
		public void LookAt(Transform target)
		{
			Vector3 f = target.position - position;
			double pitch = -Math.Atan2(f.y, Math.Sqrt(f.x * f.x + f.z * f.z)), yaw = Math.Atan2(f.x, f.z);
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}

		public Vector3 TransformPoint(Vector3 position) => this.position + rotation * position;
		public Vector3 InverseTransformPoint(Vector3 position) => rotation.inverse * (position - this.position);
	}
}
