// Stand-in for Unity's engine (not Unity's code): renderers, cameras, bodies, sounds and colliders.
// There is no renderer, physics engine or sound device behind them: they keep the values the game sets.
using System;

namespace UnityEngine {

	public class Material : Object {
		public Color color = new Color(1, 1, 1, 1);

		public Material(string name) {
			this.name = name;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	public class Camera : Component {
		public float depth;
	}

	public class Collider : Component {
	}

	public class Collision {
		public Collider collider;

		public GameObject gameObject {
			get { return collider.gameObject; }
		}
	}

	public enum ForceMode {
		Acceleration,
		Impulse
	}

	// Keeps a velocity that forces change; gravity and contacts are the physics engine's and are not here.
	public class Rigidbody : Component {
		public bool isKinematic;
		public float mass = 1;
		public Vector3 velocity;

		public void AddForce(float x, float y, float z, ForceMode mode) {
			Vector3 force = new Vector3(x, y, z);
			velocity += mode == ForceMode.Impulse ? force * (1 / mass) : force * Time.fixedDeltaTime;
		}

		public void AddRelativeForce(float x, float y, float z, ForceMode mode) {
			Vector3 force = transform.rotation * new Vector3(x, y, z);
			AddForce(force.x, force.y, force.z, mode);
		}
	}

	public class AudioSource : Component {
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop; Unity clears it when a non-looping clip ends.
		/// </summary>
		public void Play() {
			isPlaying = true;
			Console.WriteLine("Playing " + name);
		}

		public void Stop() {
			isPlaying = false;
		}
	}
}
