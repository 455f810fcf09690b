// Stand-in for the Unity engine: objects, components and the scene graph, plain, so the game's scripts run here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// True only while the object lives.
		/// </summary>
		public static implicit operator bool(Object obj)
		{
			return obj is not null && !obj.destroyed;
		}

		/// <summary>
		/// Unlike Unity, the copy's scripts get Awake only on the next Engine.Frame, not during
		/// Instantiate. Their fields are shallow copies, so references into the original hierarchy
		/// are not redirected to the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Component component = original as Component;
			GameObject source = component != null ? component.gameObject : (GameObject)original;
			GameObject copy = source.Clone(null);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return component != null ? copy.components[source.components.IndexOf(component)] : copy;
		}

		/// <summary>
		/// The object goes at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroying.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
			gameObject.transform.root.gameObject.kept = true;
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public AudioSource audio { get { return (AudioSource)GetComponent(typeof(AudioSource)); } }

		public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }

		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public Light light { get { return (Light)GetComponent(typeof(Light)); } }

		public GUIText guiText { get { return (GUIText)GetComponent(typeof(GUIText)); } }

		public GUITexture guiTexture { get { return (GUITexture)GetComponent(typeof(GUITexture)); } }

		public GUIElement guiElement { get { return (GUIElement)GetComponent(typeof(GUIElement)); } }

		public ParticleEmitter particleEmitter { get { return (ParticleEmitter)GetComponent(typeof(ParticleEmitter)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		/// <summary>
		/// This object's and its active children's components of the type.
		/// </summary>
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			if (gameObject.activeInHierarchy)
			{
				found.AddRange(gameObject.components.Where(c => type.IsInstanceOfType(c) && !c.destroyed));
				foreach (Transform child in transform.children)
				{
					found.AddRange(child.GetComponentsInChildren(type));
				}
			}
			return found.ToArray();
		}

		internal Component Copy()
		{
			Component copy = (Component)MemberwiseClone();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Changing it calls no OnEnable or OnDisable, which Unity does call.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			// Starts even on an inactive object, where Unity refuses with an error; here
			// Engine.Resume drops the coroutine at the next frame.
			return Engine.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}

		public Transform transform { get; }

		/// <summary>
		/// The object's own flag; activeInHierarchy also asks its parents.
		/// </summary>
		public bool active { get; set; } = true;

		internal bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GUIElement guiElement { get { return (GUIElement)GetComponent(typeof(GUIElement)); } }

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake waits for the next Engine.Frame, unlike Unity, which calls it inside
			// AddComponent.
			T component = new T();
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			component.gameObject = this;
			components.Add(component);
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public static GameObject Find(string name)
		{
			// Compares the whole name, so a path with '/' does not search the hierarchy as Unity's
			// GameObject.Find does.
			return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		}

		/// <summary>
		/// Calls the named method on every script of this object, with the value when it takes one.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently; Unity by default logs an error
			// for a message with no receiver.
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName, value);
			}
		}

		/// <summary>
		/// SendMessage to this object and all its active children.
		/// </summary>
		public void BroadcastMessage(string methodName)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			SendMessage(methodName);
			foreach (Transform child in transform.children.ToArray())
			{
				child.gameObject.BroadcastMessage(methodName);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.active = active;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components.Where(c => !(c is Transform)))
			{
				copy.Attach(component.Copy());
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Clone(copy.transform);
			}
			return copy;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;

		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }

		public Quaternion localRotation { get; set; } = Quaternion.identity;

		/// <summary>
		/// Also the size of the object's box for the physics.
		/// </summary>
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>
		/// Setting it keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 oldPosition = position;
				Quaternion oldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = oldPosition;
				rotation = oldRotation;
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position
		{
			// Parent scale is left out, unlike Unity, where a scaled parent also scales the
			// child's offset.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name && !c.gameObject.destroyed);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			localRotation = localRotation * Quaternion.Euler(eulerAngles);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}
	}
}
