// Stand-in for Unity's Rect.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Rect, this one has no Contains, center or min/max members.
	/// </summary>
	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}
}
