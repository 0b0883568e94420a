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
		/// <summary>The alpha that the last fade goes to; the fade itself is not drawn.</summary>
		public float alpha = 1;

		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale)
		{
			this.alpha = alpha;
		}
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
