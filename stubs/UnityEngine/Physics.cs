// A stand-in for the Unity engine, not Unity itself (see Objects.cs). This file: vectors, rays and physics queries.
using System;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { return magnitude > 0 ? this / magnitude : this; } }
		internal float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength) { return v.magnitude > maxLength ? v.normalized * maxLength : v; }

		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	/// <summary>The stand-in keeps only the direction that a rotation faces.</summary>
	public struct Quaternion
	{
		internal Vector3 forward;
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct Plane
	{
		Vector3 normal;
		float distance;

		public void SetNormalAndPosition(Vector3 inNormal, Vector3 inPoint)
		{
			normal = inNormal.normalized;
			distance = -Vector3.Dot(normal, inPoint);
		}

		public bool Raycast(Ray ray, out float enter)
		{
			float along = Vector3.Dot(ray.direction, normal);
			enter = along == 0 ? 0 : -(Vector3.Dot(ray.origin, normal) + distance) / along;
			return along != 0 && enter > 0;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	/// <summary>The layer names of the project's Tags and Layers settings; the scene set-up gives them.</summary>
	public static class LayerMask
	{
		public static readonly string[] layers = new string[32];

		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}

	public static class Physics
	{
		static Collider[] Colliders()
		{
			return Engine.objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToArray();
		}

		/// <summary>The colliders on the mask's layers whose object stands within the radius.</summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			// Unlike Unity, which tests each collider's volume, this stub measures only from the
			// collider's object position, so a large box whose centre lies outside the radius is
			// missed.
			return Colliders().Where(c => (layerMask & 1 << c.gameObject.layer) != 0
				&& Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}

		/// <summary>The nearest box collider that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// Only box colliders count, treated as axis-aligned with no rotation. A ray that
			// starts inside a box hits it at distance 0 here, whereas Unity does not detect
			// colliders the ray begins inside.
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (BoxCollider box in Colliders().OfType<BoxCollider>())
			{
				float enter = 0, exit = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float half = Math.Abs(box.size[i] * box.transform.localScale[i]) / 2;
					float offset = ray.origin[i] - box.transform.position[i], along = ray.direction[i];
					if (along == 0)
					{
						if (Math.Abs(offset) > half)
							exit = -1;
						continue;
					}
					float t1 = (-half - offset) / along, t2 = (half - offset) / along;
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter <= exit && enter < nearest)
				{
					nearest = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
