// Stand-in for DOTween (DG.Tweening.Plugins.Options): a game file only names this namespace; it holds nothing used.
namespace DG.Tweening.Plugins.Options
{
	// Keeps the namespace present in the built assembly (an empty namespace is not emitted).
	internal static class NamespaceMarker
	{
	}
}
