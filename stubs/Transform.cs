// Stand-in for Unity's Transform: position, rotation and scale (a parent offsets the position only).
namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Vector3 forward => rotation * Vector3.forward;

		// Moves along the object's own axes.
		public void Translate(float x, float y, float z)
		{
			localPosition = localPosition + rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = Quaternion.Euler(localRotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
		}
	}
}
