// Stand-in for the Unity engine: the components the scripts use (sound, pictures, text, particles, physics), plain.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		/// <summary>
		/// Seconds; the host sets it.
		/// </summary>
		public float length { get; set; }
	}

	/// <summary>
	/// Plays nothing aloud: isPlaying holds from Play until Stop or until the clip's length has passed.
	/// </summary>
	public class AudioSource : Behaviour
	{
		double end;

		public AudioClip clip;

		public float volume = 1;

		public float pitch = 1;

		bool playing;

		public bool isPlaying { get { return playing && Engine.time < end - 1e-6; } }

		public void Play()
		{
			end = Engine.time + (clip ? clip.length : 0);
			playing = true;
		}

		public void PlayOneShot(AudioClip clip)
		{
			end = Math.Max(isPlaying ? end : 0, Engine.time + clip.length);
			playing = true;
		}

		public void Stop()
		{
			playing = false;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		double end;

		/// <summary>
		/// Seconds that Play lasts; the host sets it.
		/// </summary>
		public float length;

		public bool isPlaying { get { return Engine.time < end - 1e-6; } }

		public void Play()
		{
			end = Engine.time + length;
		}
	}

	public class Light : Behaviour
	{
		public Color color;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// The first enabled camera of the active objects.
		/// </summary>
		public static Camera main
		{
			get { return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(typeof(Camera)) as Camera).FirstOrDefault(c => c && c.enabled); }
		}

		public float aspect { get { return (float)Screen.width / Screen.height; } }
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Texture : Object
	{
		public int width { get; set; }

		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// The frame an animated texture shows.
		/// </summary>
		public int frame { get; set; }
	}

	public class GUIElement : Behaviour
	{
	}

	public class GUIText : GUIElement
	{
		public string text = "";

		public Material material = new Material();
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public class ParticleEmitter : Component
	{
		public float minSize;

		public float maxSize;

		public Vector3 localVelocity;

		/// <summary>
		/// The host sets it, as the particles would.
		/// </summary>
		public int particleCount { get; set; }
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float rpm;

		/// <summary>
		/// Something other than its own car lies within half its height below it.
		/// </summary>
		public bool isGrounded
		{
			get
			{
				RaycastHit hit;
				return Physics.Raycast(transform.position, Vector3.down, out hit, transform.localScale.y / 2 + 0.01f, transform.root);
			}
		}
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Vector3 point;

		public float distance;

		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public class Rigidbody : Component
	{
		public float mass = 1;

		public Vector3 velocity;

		public Vector3 angularVelocity;

		public Vector3 centerOfMass;

		public bool useGravity = true;

		public void AddForce(Vector3 force)
		{
			velocity += force / mass * Time.fixedDeltaTime;
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
		}

		public Vector3 GetPointVelocity(Vector3 worldPoint)
		{
			return velocity + Vector3.Cross(angularVelocity, worldPoint - transform.position);
		}

		internal void Step()
		{
			float dt = Time.fixedDeltaTime;
			if (useGravity)
			{
				velocity += new Vector3(0, -9.81f, 0) * dt;
			}
			transform.position += velocity * dt;
			float angle = angularVelocity.magnitude * dt;
			if (angle > 0)
			{
				Vector3 axis = angularVelocity / angularVelocity.magnitude * (float)Math.Sin(angle / 2);
				transform.rotation = new Quaternion(axis.x, axis.y, axis.z, (float)Math.Cos(angle / 2)) * transform.rotation;
			}
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Tests every active collider as a box of its position and localScale, axis-aligned, and gives the nearest
		/// hit; a box the ray starts in is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			return Raycast(origin, direction, out hitInfo, distance, null);
		}

		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, Transform ignored)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = float.MaxValue;
			Vector3 dir = direction / direction.magnitude;
			foreach (GameObject gameObject in Engine.objects.Where(o => o.activeInHierarchy).ToArray())
			{
				Collider collider = (Collider)gameObject.GetComponent(typeof(Collider));
				if (!collider || gameObject.transform.root == ignored)
				{
					continue;
				}
				Vector3 center = gameObject.transform.position;
				Vector3 half = gameObject.transform.localScale / 2;
				float near = 0;
				float far = distance;
				if (Slab(origin.x, dir.x, center.x - half.x, center.x + half.x, ref near, ref far) &&
					Slab(origin.y, dir.y, center.y - half.y, center.y + half.y, ref near, ref far) &&
					Slab(origin.z, dir.z, center.z - half.z, center.z + half.z, ref near, ref far) &&
					near > 0 && near < hitInfo.distance)
				{
					hitInfo.distance = near;
					hitInfo.point = origin + dir * near;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}

		static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
		{
			if (Math.Abs(dir) < 1e-9f)
			{
				return origin >= min && origin <= max;
			}
			float t1 = (min - origin) / dir;
			float t2 = (max - origin) / dir;
			near = Math.Max(near, Math.Min(t1, t2));
			far = Math.Min(far, Math.Max(t1, t2));
			return near <= far;
		}
	}
}
