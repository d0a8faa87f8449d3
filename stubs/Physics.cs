// A plain stand-in for the Unity engine's physics and camera: axis-aligned boxes, triggers, rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>A Rigidbody on its object or a parent.</summary>
		internal bool hasBody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.GetComponent<Rigidbody>() != null) return true;
				return false;
			}
		}
	}

	/// <summary>The box is the transform's position + center ± size/2; rotation is ignored.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public static class Physics
	{
		/// <summary>The pairs of boxes that overlapped after the last step.</summary>
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>The nearest active box that the ray hits.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = float.MaxValue;
			foreach (BoxCollider box in Engine.Live<BoxCollider>())
			{
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float from = ray.origin[i], along = ray.direction[i], low = box.min[i], high = box.max[i];
					if (along == 0)
					{
						if (from < low || from > high) far = -1;
						continue;
					}
					float t1 = (low - from) / along, t2 = (high - from) / along;
					near = MathF.Max(near, MathF.Min(t1, t2));
					far = MathF.Min(far, MathF.Max(t1, t2));
				}
				if (near <= far && near < best)
				{
					best = near;
					hitInfo.transform = box.transform;
				}
			}
			return best < float.MaxValue;
		}

		/// <summary>Moves each Rigidbody by its velocity, then sends OnTriggerEnter to both sides of each pair of boxes that begin to overlap.</summary>
		internal static void Step()
		{
			foreach (Rigidbody body in Engine.Live<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			List<BoxCollider> boxes = Engine.Live<BoxCollider>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider a = boxes[i], b = boxes[j];
					if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !(a.hasBody || b.hasBody) || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Engine.Trigger(a, b);
					Engine.Trigger(b, a);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		static bool Overlap(BoxCollider a, BoxCollider b) =>
			Enumerable.Range(0, 3).All(i => a.min[i] < b.max[i] && b.min[i] < a.max[i]);
	}

	/// <summary>An orthographic camera over an 800×600 screen, 100 pixels a unit.</summary>
	public class Camera : Behaviour
	{
		public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.tag == "MainCamera");

		public Ray ScreenPointToRay(Vector3 pos) =>
			new Ray(transform.position + new Vector3((pos.x - 400) / 100, (pos.y - 300) / 100, 0), transform.rotation * Vector3.forward);
	}
}
