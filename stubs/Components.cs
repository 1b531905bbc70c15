// Stand-in for UnityEngine's rendering, audio, animation and navigation components: they keep their
// state (what is playing, which state, positions) and make no picture or sound.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class HideInInspector : Attribute { }

	public class Renderer : Behaviour {
		// Enabled, active, and inside the view of an enabled camera.
		public bool isVisible {
			// Checks only the transform's position against each enabled camera's fixed 1280 by 720
			// view, unlike Unity, which tests the renderer's bounds.
			get {
				if (!isActiveAndEnabled) return false;
				foreach (Camera c in Engine.Enabled<Camera>())
					if (c.Sees(transform.position)) return true;
				return false;
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { }
	public class LineRenderer : Renderer {
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetPositions(Vector3[] p) { positions = (Vector3[])p.Clone(); }
	}

	public class Camera : Behaviour {
		const float Width = 1280, Height = 720, Far = 1000;
		public float fieldOfView = 60f;

		public static Camera main { get { return Engine.Enabled<Camera>().Find(c => c.tag == "MainCamera"); } }

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360) * v.z;
			if (Math.Abs(h) < 1e-6f) h = 1e-6f;
			return new Vector3(Width / 2 + v.x / (h * Width / Height) * Width / 2, Height / 2 + v.y / h * Height / 2, v.z);
		}
		internal bool Sees(Vector3 p) {
			Vector3 s = WorldToScreenPoint(p);
			return s.z > 0.3f && s.z < Far && s.x >= 0 && s.x <= Width && s.y >= 0 && s.y <= Height;
		}
	}

	public class Light : Behaviour {
		public Color color = Color.white;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>The clips given to PlayOneShot, in order.</summary>
		public List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip c, float volumeScale) { oneShots.Add(c); }
	}

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	// There is no controller asset: Play sets the current state, bools are only stored. The host may
	// add transitions that stand for the controller's: after a time in a state, or while a bool is set.
	public class Animator : Behaviour {
		public class Transition { public string from, to, whileBool; public float after; public bool value; }
		public float speed = 1f;
		public string state = "";
		public List<Transition> transitions = new List<Transition>();
		Dictionary<string, bool> bools = new Dictionary<string, bool>();
		float inState;
		public void Play(string stateName) { state = stateName; inState = 0; }
		internal override void Tick(float dt) {
			inState += dt;
			foreach (Transition t in transitions)
				if (t.from == state && inState >= t.after && (t.whileBool == null || GetBool(t.whileBool) == t.value)) {
					Play(t.to);
					return;
				}
		}
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool v; return bools.TryGetValue(name, out v) && v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
		/// <summary>
		/// Always false here, unlike Unity, which reports true while the layer is blending from one
		/// state to another.
		/// </summary>
		public bool IsInTransition(int layer) { return false; }
	}

	public class NavMeshPath { }
	public class NavMeshObstacle : Behaviour {
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	// Moves straight toward its destination at speed while enabled.
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool updateRotation = true;
		Vector3 target;
		bool pathSet;
		Vector3 moving;

		public Vector3 destination { get { return target; } set { SetDestination(value); } }
		public bool SetDestination(Vector3 p) { target = p; pathSet = true; return isOnNavMesh; }
		/// <summary>
		/// Assigning any path only clears the destination and the velocity here; Unity makes the
		/// agent follow the path it is given.
		/// </summary>
		public NavMeshPath path { set { pathSet = false; moving = Vector3.zero; } }
		public bool hasPath { get { return pathSet && isActiveAndEnabled; } }
		public bool isOnNavMesh { get { return isActiveAndEnabled; } }
		public Vector3 velocity { get { return isActiveAndEnabled ? moving : Vector3.zero; } }
		public float remainingDistance { get { return hasPath ? Flat(target - transform.position).magnitude : 0f; } }

		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }

		internal override void Tick(float dt) {
			moving = Vector3.zero;
			if (!hasPath || dt <= 0) return;
			Vector3 to = Flat(target - transform.position);
			float left = to.magnitude - stoppingDistance;
			if (left <= 0.01f) return;
			Vector3 dir = to.normalized;
			moving = dir * speed;
			transform.position = transform.position + dir * Math.Min(speed * dt, left);
			if (updateRotation) transform.rotation = Quaternion.LookRotation(dir);
		}
	}

	public class CanvasGroup : Component {
		public bool blocksRaycasts = true;
	}
}
