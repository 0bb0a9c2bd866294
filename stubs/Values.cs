// Stand-in for the engine's value types, its ray cast and its random numbers.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		// t is clamped to 0..1, as in the engine.
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color clear { get { return new Color(0, 0, 0, 0); } }
	}

	// Every ray runs along +z.
	public struct Ray
	{
		public Vector3 origin;

		public Ray(Vector3 origin)
		{
			this.origin = origin;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform {
			get { return collider == null ? null : collider.transform; }
		}
	}

	public static class Physics
	{
		// Rays run along +z (Camera.ScreenPointToRay): the hit is the nearest active collider whose box
		// the ray passes through.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (GameObject o in Engine.objects) {
				Collider collider = o.GetComponent<Collider>();
				if (collider == null || !o.activeInHierarchy) {
					continue;
				}
				Vector3 center = collider.transform.position;
				Vector3 half = collider.transform.localScale * 0.5f;
				if (Math.Abs(ray.origin.x - center.x) < half.x && Math.Abs(ray.origin.y - center.y) < half.y
						&& center.z + half.z > ray.origin.z && center.z - half.z < nearest) {
					nearest = center.z - half.z;
					hit.collider = collider;
				}
			}
			return hit.collider != null;
		}
	}

	public static class Random
	{
		private static readonly System.Random generator = new System.Random();

		// The top is left out.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0x1000001) / 0x1000000f;
		}
	}
}
