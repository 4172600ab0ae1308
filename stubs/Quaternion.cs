// Stand-in for Unity's Quaternion, kept as Euler angles in degrees.
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		/// <summary>
		/// Holds the angles as given, whereas Unity reads them back normalized to 0–360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion identity => new Quaternion();

		public static Quaternion Euler(Vector3 euler) => new Quaternion { eulerAngles = euler };
		public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

		// Rotates around z, then x, then y, as Unity applies Euler angles.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double rx = q.eulerAngles.x * Math.PI / 180, ry = q.eulerAngles.y * Math.PI / 180, rz = q.eulerAngles.z * Math.PI / 180;
			double x = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y = v.x * Math.Sin(rz) + v.y * Math.Cos(rz), z = v.z;
			double y2 = y * Math.Cos(rx) - z * Math.Sin(rx), z2 = y * Math.Sin(rx) + z * Math.Cos(rx);
			return new Vector3((float)(x * Math.Cos(ry) + z2 * Math.Sin(ry)), (float)y2, (float)(z2 * Math.Cos(ry) - x * Math.Sin(ry)));
		}

		/// <summary>
		/// Compares the stored angles, whereas Unity compares the rotations themselves, so 360 and
		/// 0 differ here.
		/// </summary>
		public static bool operator ==(Quaternion a, Quaternion b) => a.Equals(b);
		public static bool operator !=(Quaternion a, Quaternion b) => !a.Equals(b);
		public override bool Equals(object o) => o is Quaternion q && q.eulerAngles.Equals(eulerAngles);
		public override int GetHashCode() => eulerAngles.GetHashCode();
		public override string ToString() => eulerAngles.ToString();
	}
}
