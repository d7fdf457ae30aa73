// Stand-in for the namespace UnityEngine.UI.Extensions.EffectExtensions, which the game's files
// import and use nothing from; an assembly only shows a namespace that holds a type, hence the
// internal one.
namespace UnityEngine.UI.Extensions.EffectExtensions
{
    internal static class NamespaceMarker
    {
    }
}
