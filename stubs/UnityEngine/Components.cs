// Stand-in for the Unity engine, not the engine: the physics, rendering, audio and UI components
// that src/ uses, each holding its data and doing only what the scripts ask of it. Nothing is drawn
// or heard, and bodies do not collide by themselves: the host reports contacts with SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Component {
		public bool enabled = true;
		public bool isTrigger;
		internal virtual float reach => 0;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
		internal override float reach => radius * transform.localScale.x;
	}

	public class BoxCollider2D : Collider2D {
	}

	public class HingeJoint2D : Component {
		public Rigidbody2D connectedBody;
		public Vector2 connectedAnchor;
	}

	public class Collision2D {
		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;

		// Host: a contact with that collider.
		public Collision2D(Collider2D collider) {
			this.collider = collider;
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	// A circle collider counts with its radius, any other collider as a point.
	public static class Physics2D {
		public static Collider2D OverlapCircle(Vector2 point, float radius) =>
			Colliders(~0).FirstOrDefault(c => ((Vector2)c.transform.position - point).magnitude <= radius + c.reach);

		public static RaycastHit2D CircleCast(Vector2 origin, float radius, Vector2 direction, float distance, int layerMask) {
			var hit = new RaycastHit2D();
			float nearest = float.MaxValue;
			foreach (Collider2D collider in Colliders(layerMask)) {
				Vector2 centre = collider.transform.position, offset = centre - origin;
				float along = Mathf.Clamp(offset.x * direction.x + offset.y * direction.y, 0, distance);
				if ((origin + direction * along - centre).magnitude <= radius + collider.reach && along < nearest) {
					nearest = along;
					hit.collider = collider;
				}
			}
			return hit;
		}

		static IEnumerable<Collider2D> Colliders(int layerMask) =>
			Application.Active<Collider2D>().Where(c => c.enabled && (layerMask & 1 << c.gameObject.layer) != 0);
	}

	public class Sprite : Object {
	}

	public class Renderer : Component {
		// Inside the view of an active camera; the view is twice orthographicSize high, at 16:9.
		public bool isVisible => Application.Active<Camera>().Any(camera =>
			Math.Max(Math.Abs(transform.position.x - camera.transform.position.x) * 9 / 16,
				Math.Abs(transform.position.y - camera.transform.position.y)) <= camera.orthographicSize);
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Component {
		public float orthographicSize = 5;
	}

	public class Animator : Component {
		public List<string> triggers = new List<string>();

		public void SetTrigger(string name) {
			triggers.Add(name);
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		double playingUntil = -1;

		public bool isPlaying => Time.now < playingUntil;

		public void Play() {
			playingUntil = Time.now + clip.length;
		}

		public void Stop() {
			playingUntil = -1;
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
		public Color color = new Color(0, 0, 0);
	}

	public class Image : Component {
	}
}

namespace UnityEngine.SceneManagement {

	// Only the namespace is used by src/.
	static class SceneManager {
	}
}
