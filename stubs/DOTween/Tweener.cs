// Stand-in for DOTween's Tweener (DOTween plug-in, not available here).
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        internal Ease ease = Ease.OutQuad;
        internal TweenPath path;
        internal float lookAhead = -1;

        private readonly Action startup;
        private readonly Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Action startup, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.startup = startup;
            this.apply = apply;
        }

        internal override void Startup()
        {
            if (startup != null && !TargetDestroyed)
            {
                startup();
            }
        }

        internal override void Evaluate(float fraction)
        {
            if (!TargetDestroyed)
            {
                apply(EaseCurve.Evaluate(ease, fraction));
            }
        }
    }
}
