// Stands in for the Unity engine: the UI components the scripts read and set, as plain state.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
		public bool IsActive() { return isActiveAndEnabled; }
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
