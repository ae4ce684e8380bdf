// Stands in for the Unity engine: the built-in components and assets the scripts use. Rendering,
// sound and physics are not simulated: what they would compute, the host sets.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A named blank placeholder image.</summary>
	public class Texture2D : Object { }

	/// <summary>A named blank placeholder sound.</summary>
	public class AudioClip : Object { }

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class GUITexture : Component
	{
		public Texture2D texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) => screenPosition.x >= pixelInset.x && screenPosition.x <= pixelInset.x + pixelInset.width
			&& screenPosition.y >= pixelInset.y && screenPosition.y <= pixelInset.y + pixelInset.height;
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		/// <summary>Writes the clip's name to the log.</summary>
		public void PlayOneShot(AudioClip clip) => Debug.Log(clip.name);
	}

	public class Rigidbody : Component
	{
		public Vector3 centerOfMass, velocity;
		public float drag, mass = 1;
		/// <summary>The forces of the latest physics step, each with the point it acts at.</summary>
		public readonly List<(Vector3 force, Vector3 position)> forces = new List<(Vector3, Vector3)>();
		public void Sleep() => velocity = Vector3.zero;
		public void AddForceAtPosition(Vector3 force, Vector3 position) => forces.Add((force, position));
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct WheelHit
	{
		public Vector3 point;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f, suspensionDistance = 0.1f, motorTorque, steerAngle, rpm;
		public Vector3 center;
		/// <summary>Set by the host, as the tyre model would compute it.</summary>
		public float sidewaysSlip;

		/// <summary>Grounded when the ray from the wheel's centre down its -up, suspension plus radius long, meets the ground.</summary>
		public bool GetGroundHit(out WheelHit hit)
		{
			bool grounded = Physics.Raycast(transform.TransformPoint(center), -transform.up, out RaycastHit ray, suspensionDistance + radius);
			hit = grounded ? new WheelHit { point = ray.point, sidewaysSlip = sidewaysSlip } : new WheelHit();
			return grounded;
		}
	}
}
