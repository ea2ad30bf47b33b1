// Stand-in for Unity's UI (UnityEngine.UI): plain data that the scripts set and read.
namespace UnityEngine.UI
{
	public class Image : Component { }

	public class Text : Component
	{
		public string text;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
