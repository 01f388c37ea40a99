// Stand-in for the Unity engine's UI text: it only holds the string that the game shows.
namespace UnityEngine.UI;

public class Text : Component {
	public string text;
}
