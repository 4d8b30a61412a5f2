// Stand-in for the Unity engine's UI components, with only the members that the game's scripts
// use. Nothing is drawn; the host prints the values.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
		public int fontSize;
	}

	public class Image : Component {
		private float fill = 1;
		// Kept in 0..1, as Unity does.
		public float fillAmount {
			get { return fill; }
			set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
		}
	}
}
