// Stand-in for the Unity engine (UnityEngine): colliders, physics queries, camera, renderers, sound and
// animation. Nothing is drawn, heard or simulated: the values are kept so that a run can read them.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>Raycasts and triggers see only box colliders: the box is the transform's position and size × localScale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);

		internal float Extent(int axis) { return Math.Abs(size[axis] * transform.localScale[axis]) / 2; }

		internal bool Overlaps(BoxCollider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			for (int i = 0; i < 3; i++) if (Math.Abs(a[i] - b[i]) >= Extent(i) + other.Extent(i)) return false;
			return true;
		}

		/// <summary>The distance at which the ray enters the box; false when it misses it or starts inside it.</summary>
		internal bool Cast(Vector3 origin, Vector3 direction, out float distance)
		{
			Vector3 p = transform.position;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float lo = p[i] - Extent(i) - origin[i], hi = p[i] + Extent(i) - origin[i];
				if (direction[i] == 0)
				{
					if (lo > 0 || hi < 0) near = far = -1;
					continue;
				}
				near = Math.Max(near, Math.Min(lo / direction[i], hi / direction[i]));
				far = Math.Min(far, Math.Max(lo / direction[i], hi / direction[i]));
			}
			distance = near;
			return near > 0 && near <= far;
		}
	}

	public struct WheelHit
	{
		public float sidewaysSlip, forwardSlip;
	}

	/// <summary>No wheel physics: the torques and steer angle are kept, and the slips are what a run sets.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public float sidewaysSlip, forwardSlip;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit { sidewaysSlip = sidewaysSlip, forwardSlip = forwardSlip };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 centerOfMass;
		public float mass = 1;
		public void AddForce(Vector3 force) { }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity); }

		/// <summary>The nearest enabled box collider on an active object that the ray enters within maxDistance.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			direction = direction.normalized;
			foreach (BoxCollider c in Engine.Active<BoxCollider>())
			{
				float d;
				if (c.enabled && c.Cast(origin, direction, out d) && d <= maxDistance && d < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, point = origin + direction * d, distance = d };
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Orthographic, looking along +z from its position; orthographicSize is the world height from the centre to the top.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.Active<Camera>()) if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		float unitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (position.x - Screen.width / 2f) * unitsPerPixel, c.y + (position.y - Screen.height / 2f) * unitsPerPixel, c.z), Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3((position.x - c.x) / unitsPerPixel + Screen.width / 2f, (position.y - c.y) / unitsPerPixel + Screen.height / 2f, position.z - c.z);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class SpriteRenderer : Renderer { }

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioClip : Object { }

	public enum AudioRolloffMode { Logarithmic }

	/// <summary>No sound: isPlaying follows Play and Stop, and oneShot is the clip last played once.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip, oneShot;
		public bool loop, isPlaying;
		public AudioRolloffMode rolloffMode;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	/// <summary>Keeps the name of the clip last played.</summary>
	public class Animation : Behaviour
	{
		public string playing;
		public void Play(string animation) { playing = animation; }
	}
}
