// Plain stand-in of Unity's UI image: only its colour, which the scripts fade in and out.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
