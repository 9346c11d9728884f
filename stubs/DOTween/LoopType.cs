// Stand-in for DOTween's LoopType (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo
    }
}
