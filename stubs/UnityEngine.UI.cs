// Stand-in for the engine's UI (UnityEngine.UI): the members that the game's scripts call. Nothing
// is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		/// <summary>Nothing is drawn, so there is nothing to fade.</summary>
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
		}
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
