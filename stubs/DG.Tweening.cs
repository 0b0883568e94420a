// Stand-in for the DOTween tweening library (DG.Tweening): GameManager names the namespace and
// calls nothing in it, so it holds one empty type for the using to compile.
namespace DG.Tweening
{
	public static class DOTween
	{
	}
}
