// Stand-in for Unity's UI: the text and image components the scripts use.
namespace UnityEngine.UI {

	public class Text : Component {
		public string text = "";
	}

	public class Image : Component { }
}
