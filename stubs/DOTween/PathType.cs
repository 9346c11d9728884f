// Stand-in for DOTween's PathType (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public enum PathType
    {
        Linear,
        CatmullRom
    }
}
