// Stand-in for DOTween's PathMode (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public enum PathMode
    {
        Full3D,
        TopDown2D
    }
}
