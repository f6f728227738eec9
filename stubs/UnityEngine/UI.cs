// Stand-in for Unity's UI components, not the engine itself: only the values the scripts set.
namespace UnityEngine.UI {

	public class Image : Component {
		public float fillAmount = 1f;
	}

	public class Text : Component {
		public string text = "";
	}

	public class Button : Behaviour { }
}
