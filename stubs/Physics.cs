// Stand-in for UnityEngine's physics: box colliders, trigger and collision messages, raycasts,
// rigidbodies, the character controller and a simple wheel rule. The only collision response: a
// falling body rests on a solid collider below it.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A box as wide as twice the radius and as tall as the height gives the controller its shape
	/// here, whereas Unity's CharacterController is a capsule.
	/// </summary>
	public class Collider : Behaviour {
		public bool isTrigger;
		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; !(t is null); t = t.parent) {
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		// The world-space box around the collider's local box.
		internal void Box(out Vector3 min, out Vector3 max) {
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++) {
				Vector3 h = Size / 2;
				Vector3 p = transform.TransformPoint(Center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class CharacterController : Collider {
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }
		/// <summary>
		/// Move only adds the motion to the position, with no collision, sliding or step handling,
		/// and returns nothing, unlike Unity, whose Move stops at colliders and returns
		/// CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) {
			if (isActiveAndEnabled) transform.position = transform.position + motion;
		}
	}

	public class WheelCollider : Collider {
		public float radius = 0.5f;
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;
		public float rpm;
		/// <summary>
		/// The pose is the collider's own transform, unlike Unity, which also applies suspension
		/// travel and wheel spin.
		/// </summary>
		public void GetWorldPose(out Vector3 pos, out Quaternion quat) {
			pos = transform.position;
			quat = transform.rotation;
		}
	}

	public class Rigidbody : Component {
		public float mass = 1f;
		public bool useGravity = true;
		public bool isKinematic;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		/// <summary>
		/// Velocity changes at once by force / mass × fixedDeltaTime (10 on mass 2 at 0.02 adds
		/// 0.1), unlike Unity, which applies the force during the next physics step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = velocity + force / mass * Time.fixedDeltaTime; }
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform { get { return collider.transform; } }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics {
		internal static Dictionary<Tuple<Collider, Collider>, bool> pairs = new Dictionary<Tuple<Collider, Collider>, bool>();

		// One fixed step: bodies move, wheels drive their body, then overlaps send their messages.
		internal static void Step(float dt) {
			Dictionary<Rigidbody, List<WheelCollider>> wheeled = new Dictionary<Rigidbody, List<WheelCollider>>();
			foreach (WheelCollider w in Engine.Enabled<WheelCollider>()) {
				Rigidbody rb = w.attachedRigidbody;
				if (rb == null) continue;
				if (!wheeled.ContainsKey(rb)) wheeled[rb] = new List<WheelCollider>();
				wheeled[rb].Add(w);
			}
			foreach (GameObject o in Engine.objects.ToArray()) {
				if (!o.activeInHierarchy) continue;
				foreach (Rigidbody rb in o.GetComponents<Rigidbody>()) {
					if (rb.isKinematic) continue;
					if (wheeled.ContainsKey(rb)) {
						Drive(rb, wheeled[rb], dt);
						continue;
					}
					if (rb.useGravity) rb.velocity = rb.velocity + new Vector3(0, -9.81f * dt, 0);
					if (rb.useGravity && rb.velocity.y < 0) Land(rb, dt);
					rb.transform.position = rb.transform.position + rb.velocity * dt;
				}
			}
			Overlaps();
		}

		// A falling body comes to rest on top of a solid collider below it that is not its own.
		static void Land(Rigidbody rb, float dt) {
			List<Collider> solid = Engine.Enabled<Collider>().FindAll(c => !(c is WheelCollider) && !c.isTrigger);
			float fall = rb.velocity.y * dt;
			bool rests = false;
			foreach (Collider a in solid) {
				if (!ReferenceEquals(a.attachedRigidbody, rb)) continue;
				Vector3 amin, amax, bmin, bmax;
				a.Box(out amin, out amax);
				foreach (Collider b in solid) {
					if (ReferenceEquals(b.attachedRigidbody, rb)) continue;
					b.Box(out bmin, out bmax);
					if (bmin.x >= amax.x || amin.x >= bmax.x || bmin.z >= amax.z || amin.z >= bmax.z) continue;
					if (bmax.y <= amin.y + 0.01f && bmax.y - amin.y > fall) {
						fall = bmax.y - amin.y;
						rests = true;
					}
				}
			}
			if (!rests) return;
			rb.transform.position = rb.transform.position + new Vector3(0, fall, 0);
			rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z);
		}

		// The wheel rule: motor torque speeds the body up along its forward, brake torque and a small
		// drag slow it toward 0; the wheels' rpm follows the speed, the front wheel's steer turns it.
		static void Drive(Rigidbody rb, List<WheelCollider> wheels, float dt) {
			float speed = Vector3.Dot(rb.velocity, rb.transform.forward), brake = 0, steer = 0;
			foreach (WheelCollider w in wheels) {
				speed += w.motorTorque * 0.05f * dt;
				brake += w.brakeTorque * dt;
				steer += w.steerAngle;
			}
			speed = Math.Abs(speed) <= brake ? 0 : speed - Math.Sign(speed) * brake;
			speed -= speed * 0.2f * dt;
			rb.transform.Rotate(0, steer / wheels.Count * speed * 0.05f * dt, 0);
			rb.velocity = rb.transform.forward * speed;
			rb.transform.position = rb.transform.position + rb.velocity * dt;
			foreach (WheelCollider w in wheels) w.rpm = speed * 60f / (2f * (float)Math.PI * w.radius);
		}

		static void Overlaps() {
			List<Collider> all = Engine.Enabled<Collider>().FindAll(c => !(c is WheelCollider));
			int n = all.Count;
			Rigidbody[] body = new Rigidbody[n];
			Vector3[] min = new Vector3[n], max = new Vector3[n];
			for (int i = 0; i < n; i++) {
				body[i] = all[i].attachedRigidbody;
				all[i].Box(out min[i], out max[i]);
			}
			Dictionary<Tuple<Collider, Collider>, bool> now = new Dictionary<Tuple<Collider, Collider>, bool>();
			for (int i = 0; i < n; i++) {
				for (int j = i + 1; j < n; j++) {
					Collider a = all[i], b = all[j];
					if (body[i] is null && body[j] is null && !(a is CharacterController) && !(b is CharacterController)) continue;
					if (!(body[i] is null) && ReferenceEquals(body[i], body[j])) continue;
					if (min[i].x >= max[j].x || min[j].x >= max[i].x || min[i].y >= max[j].y || min[j].y >= max[i].y || min[i].z >= max[j].z || min[j].z >= max[i].z) continue;
					now[Tuple.Create(a, b)] = true;
				}
			}
			foreach (Tuple<Collider, Collider> p in now.Keys) {
				if (p.Item1 == null || p.Item2 == null) continue;
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				if (trigger) Both(p, pairs.ContainsKey(p) ? "OnTriggerStay" : "OnTriggerEnter");
				else if (!pairs.ContainsKey(p)) Collide(p.Item1, p.Item2);
			}
			foreach (Tuple<Collider, Collider> p in pairs.Keys)
				if (!now.ContainsKey(p) && p.Item1 != null && p.Item2 != null && p.Item1.isActiveAndEnabled && p.Item2.isActiveAndEnabled
					&& (p.Item1.isTrigger || p.Item2.isTrigger))
					Both(p, "OnTriggerExit");
			pairs = now;
		}

		static void Both(Tuple<Collider, Collider> p, string message) {
			foreach (MonoBehaviour m in p.Item1.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(m, message, p.Item2);
			foreach (MonoBehaviour m in p.Item2.gameObject.GetComponents<MonoBehaviour>()) Engine.Send(m, message, p.Item1);
		}

		/// <summary>
		/// Only OnCollisionEnter is sent, when a solid pair first overlaps. Unity also sends
		/// OnCollisionStay and OnCollisionExit, and those never arrive here.
		/// </summary>
		static void Collide(Collider a, Collider b) {
			Vector3 amin, amax, bmin, bmax;
			a.Box(out amin, out amax);
			b.Box(out bmin, out bmax);
			Vector3 lo = new Vector3(Math.Max(amin.x, bmin.x), Math.Max(amin.y, bmin.y), Math.Max(amin.z, bmin.z));
			Vector3 hi = new Vector3(Math.Min(amax.x, bmax.x), Math.Min(amax.y, bmax.y), Math.Min(amax.z, bmax.z));
			ContactPoint[] contacts = { new ContactPoint { point = (lo + hi) / 2 } };
			foreach (MonoBehaviour m in a.gameObject.GetComponents<MonoBehaviour>())
				Engine.Send(m, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
			foreach (MonoBehaviour m in b.gameObject.GetComponents<MonoBehaviour>())
				Engine.Send(m, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) {
			return Raycast(origin, direction, out hitInfo, float.PositiveInfinity);
		}

		// The nearest enabled collider box that the ray enters within maxDistance; boxes holding the
		// origin are skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			foreach (Collider c in Engine.Enabled<Collider>()) {
				if (c is WheelCollider) continue;
				Vector3 min, max;
				c.Box(out min, out max);
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int axis = -1;
				bool inside = true;
				for (int k = 0; k < 3; k++) {
					if (o[k] <= lo[k] || o[k] >= hi[k]) inside = false;
					if (Math.Abs(dir[k]) < 1e-8f) {
						if (o[k] < lo[k] || o[k] > hi[k]) exit = -1;
						continue;
					}
					float t1 = (lo[k] - o[k]) / dir[k], t2 = (hi[k] - o[k]) / dir[k];
					if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = k; }
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (inside || axis < 0 || enter > exit || enter < 0 || enter > best) continue;
				best = enter;
				Vector3 normal = Vector3.zero;
				if (axis == 0) normal.x = -Math.Sign(dir[0]);
				else if (axis == 1) normal.y = -Math.Sign(dir[1]);
				else normal.z = -Math.Sign(dir[2]);
				hitInfo = new RaycastHit { collider = c, point = origin + d * enter, normal = normal };
			}
			return hitInfo.collider != null;
		}
	}
}
