// Stand-in for DOTween's TweenCallback delegates (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void TweenCallback<in T>(T value);
}
