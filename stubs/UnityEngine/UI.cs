// Stand-in for Unity's UI (UnityEngine.UI): the widgets hold what the code sets; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform {
			get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
		}
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
	}

	public class Selectable : MonoBehaviour
	{
	}

	public class Button : Selectable
	{
	}

	public class Toggle : Selectable
	{
		public bool isOn;
	}

	public class InputField : Selectable
	{
		public string text = "";
	}
}
