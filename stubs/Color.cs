// Stand-in for Unity's Color.
using System.Globalization;

namespace UnityEngine
{
	public struct Color
	{
		/// <summary>
		/// Unity's ToString prints three decimals, not up to two.
		/// </summary>
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
	}
}
