// Stands in for the Unity engine: the components that src/ uses, each doing its work in the
// plainest form (no drawing, no sound output, motion without a physics engine).
using System;
using System.Linq;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Inside the screen rect: pixelInset moved by the position's x and y as fractions of the screen.</summary>
		public bool HitTest(Vector3 screenPosition)
		{
			float x = transform.position.x * Screen.width + pixelInset.x, y = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= x && screenPosition.x < x + pixelInset.width && screenPosition.y >= y && screenPosition.y < y + pixelInset.height;
		}
	}

	public class GUIText : Behaviour
	{
		public string text;
		public Vector2 pixelOffset;
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public string sortingLayerName;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>Plays from the start for its clip length (scaled time) until it ends or is stopped.</summary>
	public class Animation : Behaviour
	{
		public float length = float.PositiveInfinity;
		internal float time;
		bool stopped;
		public bool isPlaying { get { return !stopped && time < length; } }
		public void Stop() { stopped = true; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}

	/// <summary>Mass 1 and no gravity: a force adds force x deltaTime to the velocity, and a
	/// body that is not kinematic moves by velocity x deltaTime each frame.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public Vector2 centerOfMass;
		public bool isKinematic;

		public void AddForce(Vector2 force)
		{
			velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
		}

		public void AddForceAtPosition(Vector2 force, Vector2 position) { AddForce(force); }
	}

	/// <summary>A box of its transform's scale, centred on its position.</summary>
	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		internal virtual float Round { get { return 0; } }
		internal virtual Vector2 Half { get { return new Vector2(Math.Abs(transform.localScale.x) / 2, Math.Abs(transform.localScale.y) / 2); } }

		/// <summary>Whether this shape meets a box of half size half, rounded by round, at centre.</summary>
		internal bool Meets(Vector2 centre, Vector2 half, float round)
		{
			Vector2 p = transform.position, h = Half;
			float gx = Math.Max(0, Math.Abs(p.x - centre.x) - h.x - half.x), gy = Math.Max(0, Math.Abs(p.y - centre.y) - h.y - half.y);
			return gx * gx + gy * gy <= (Round + round) * (Round + round);
		}

		internal bool Meets(Collider2D other) { return Meets(other.transform.position, other.Half, other.Round); }
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override float Round { get { return radius; } }
		internal override Vector2 Half { get { return Vector2.zero; } }
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>Assigning motor turns useMotor on, as the engine does. While it is on, the joint sets its
	/// body's and its wheel's velocity.x to -motorSpeed (degrees a second) in radians times the wheel's radius.</summary>
	public class WheelJoint2D : Behaviour
	{
		JointMotor2D jointMotor;
		public bool useMotor;
		public Vector2 anchor;
		public Rigidbody2D connectedBody;

		public JointMotor2D motor
		{
			get { return jointMotor; }
			set { jointMotor = value; useMotor = true; }
		}

		internal void Drive()
		{
			if (!useMotor) return;
			float speed = -jointMotor.motorSpeed * (float)Math.PI / 180 * connectedBody.GetComponent<CircleCollider2D>().radius;
			foreach (var body in new[] { GetComponent<Rigidbody2D>(), connectedBody })
				body.velocity = new Vector2(speed, body.velocity.y);
		}
	}

	/// <summary>Orthographic, size 5, around its position.</summary>
	public class Camera : Behaviour
	{
		public static Camera main { get { return Object.FindObjectsOfType(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 5f / (Screen.height / 2f);
			return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * unit, transform.position.y + (p.y - Screen.height / 2f) * unit, p.z);
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public Transform transform { get { return collider.transform; } }
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider; }
	}

	public static class Physics2D
	{
		internal static Collider2D[] Colliders() { return (Collider2D[])Object.FindObjectsOfType(typeof(Collider2D)); }

		/// <summary>With a zero direction: the collider under the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			return new RaycastHit2D { collider = Colliders().FirstOrDefault(c => c.Meets(origin, Vector2.zero, 0)) };
		}

		/// <summary>The colliders within the radius whose layer bit is set in the mask.</summary>
		public static Collider2D[] OverlapCircleAll(Vector2 point, float radius, int layerMask)
		{
			return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Meets(point, Vector2.zero, radius)).ToArray();
		}
	}
}
