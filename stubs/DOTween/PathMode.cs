// Stand-in for DOTween's PathMode (DOTween plug-in, not available here).
namespace DG.Tweening
{
    /// <summary>
    /// The orientation SetLookAt gives: Full3D turns the forward (Z) axis along the path, TopDown2D turns
    /// around Z only, with the up (Y) axis along the path.
    /// </summary>
    public enum PathMode
    {
        Full3D,
        TopDown2D
    }
}
