// Stands in for the Unity engine's scene objects and components: only the members that src/ and
// example/ call. Positions, velocities, rotations and wheel rpm are plain values; nothing is
// simulated or rendered.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public static implicit operator bool(Object o) => o != null;
	}

	public class HideInInspector : Attribute { }

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUISkin : Object { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Collider collider => GetComponent<Collider>();
		public GUITexture guiTexture => GetComponent<GUITexture>();

		public T AddComponent<T>() where T : Component
		{
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		/// <summary>Calls the method of that name on each component that has one; no receiver is no error.</summary>
		public void SendMessage(string methodName)
		{
			foreach (Component c in components.ToArray())
				Engine.Call(c, methodName);
		}

		public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.FindAll(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	/// <summary>Position and rotation relative to the parent, so that what hangs under a parent moves with it.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parentTransform ? parentTransform.position + parentTransform.rotation * localPosition : localPosition;
			set => localPosition = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position) : value;
		}

		public Quaternion rotation
		{
			get => parentTransform ? parentTransform.rotation * localRotation : localRotation;
			set => localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value;
		}

		/// <summary>Keeps the world position and rotation, as Unity does.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 up => rotation * Vector3.up;
		public Vector3 forward => rotation * Vector3.forward;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size;
		public override Bounds bounds => new Bounds(transform.position + center, size);
	}

	public class WheelCollider : Collider
	{
		public float radius, suspensionDistance;
		public float motorTorque, brakeTorque, steerAngle, rpm;
		public override Bounds bounds => new Bounds(transform.position, new Vector3(2, 2, 2) * radius);
	}

	public class Camera : Behaviour { }

	/// <summary>A screen-space image; pixelInset is its rect on the screen.</summary>
	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Rect GetScreenRect() => pixelInset;
		public bool HitTest(Vector3 screenPosition) => pixelInset.Contains(screenPosition);
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
