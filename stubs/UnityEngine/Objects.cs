// A stand-in for the Unity 4 engine, not the engine: game objects and the components that the
// game's scripts use. Nothing here simulates physics or renders; what the physics would measure
// (wheel rpm, body velocity) is set by the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// Each object keeps its own name here; in Unity a component's name is its GameObject's
		/// name.
		/// </summary>
		public string name;

		/// <summary>
		/// Only a null reference tests false here; in Unity a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null; }

		public static void Destroy(Object o)
		{
			// Removes the component at once and throws for a GameObject, unlike Unity, which
			// destroys either kind at the end of the frame.
			Component c = (Component)o;
			c.gameObject.components.Remove(c);
			PlayerLoop.components.Remove(c);
		}

		// Copies a GameObject with its components, placed at the position and rotation given.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Copies only this object's components, and those shallowly, with no children, unlike
			// Unity, which copies the whole hierarchy.
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component clone = (Component)c.MemberwiseClone();
					clone.gameObject = copy;
					copy.Add(clone);
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			return Add(c);
		}

		internal Component Add(Component c)
		{
			components.Add(c);
			PlayerLoop.components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public bool active { get { return gameObject.active; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		Quaternion rotationLocal = Quaternion.identity;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Quaternion localRotation
		{
			get { return rotationLocal; }
			set { rotationLocal = value.Normalised(); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 s = parent.lossyScale;
				localPosition = Vector3.Scale(new Vector3(1 / s.x, 1 / s.y, 1 / s.z), Quaternion.Inverse(parent.rotation) * (value - parent.position));
			}
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 lossyScale { get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); } }

		public Transform FindChild(string name) { return children.Find(c => c.gameObject.name == name); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class WheelCollider : Component
	{
		public float radius = 0.5f, suspensionDistance, mass, motorTorque, brakeTorque, steerAngle;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;

		public float rpm { get; internal set; }

		// Contact while the wheel, at full suspension travel, reaches the ground plane y = 0.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit();
			hit.point = new Vector3(p.x, 0, p.z);
			return p.y - suspensionDistance - radius <= 0;
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;

		public bool isPlaying { get; private set; }

		/// <summary>
		/// Once played, this stays playing, unlike Unity, where isPlaying turns false when the clip
		/// ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Texture2D : Object { }

	public class GUISkin : Object { }

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		// The inset placed at the transform's viewport position, in pixels.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class HideInInspector : Attribute { }
}
