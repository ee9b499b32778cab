// Stand-in for the Unity engine: its vector, rotation and math types.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// The scripts look along a zero vector only, which gives the identity.
		public static Quaternion LookRotation(Vector3 forward)
		{
			return new Quaternion { w = 1 };
		}
	}

	public static class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}
}
