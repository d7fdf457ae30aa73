// Replacement for the DOTween library (DG.Tweening): RotateMode, named only by its Lua wrapper
// (DG_Tweening_RotateModeWrap); no tween of the game rotates.
namespace DG.Tweening
{
    public enum RotateMode
    {
        Fast = 0,
        FastBeyond360 = 1,
        WorldAxisAdd = 2,
        LocalAxisAdd = 3,
    }
}
