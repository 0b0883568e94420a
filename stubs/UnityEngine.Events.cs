// Stand-in for the engine's UnityEngine.Events: the action type that GameManager.DelayedCall takes.
namespace UnityEngine.Events
{
	public delegate void UnityAction ();
}
