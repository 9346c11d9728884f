// Stand-in for DOTween's TweenExtensions (DOTween plug-in, not available here).
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static float PathLength(this Tween t)
        {
            var tweener = t as Tweener;
            if (tweener == null || tweener.path == null)
            {
                return -1;
            }
            // An unstarted path is built here, where DOTween's PathLength returns -1.
            if (!tweener.path.HasStart)
            {
                tweener.path.SetStart(((UnityEngine.Transform) t.target).position);
            }
            return tweener.path.Length;
        }
    }
}
