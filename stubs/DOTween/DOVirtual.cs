// Stand-in for DOTween's DOVirtual (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public static class DOVirtual
    {
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.Add(new Tweener(null, duration, null, e => onVirtualUpdate(from + (to - from) * e)));
        }
    }
}
