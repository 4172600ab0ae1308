// Stand-in for Unity's TextMesh: each text set is printed, "text NAME: VALUE" (newlines as \n).
namespace UnityEngine
{
	public class TextMesh : Component
	{
		string value;
		public Color color = new Color(1, 1, 1, 1);

		public string text
		{
			get { return value; }
			set
			{
				this.value = value;
				Engine.Print("text " + gameObject.name + ": " + value.Replace("\n", "\\n"));
			}
		}
	}
}
