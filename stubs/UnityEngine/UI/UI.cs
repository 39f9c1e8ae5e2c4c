/*
 * Stand-in for Unity's UI components (UnityEngine.UI), written from what the scripts call: they
 * keep the text, colour, fill and enabled state that the scripts set, and draw nothing.
 */
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}

	public class Image : Behaviour {
		float fill = 1;
		public Color color = Color.white;

		/// <summary>
		/// Kept within 0 to 1, as Unity keeps it.
		/// </summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp(value, 0, 1); } }
	}

	public class Button : Behaviour {
	}
}
