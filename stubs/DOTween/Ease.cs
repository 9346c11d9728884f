// Stand-in for DOTween's Ease (DOTween plug-in, not available here).
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        /// <summary>
        /// Linear is 0 here, while in DOTween Unset is 0 and Linear is 1, so stored numbers differ.
        /// </summary>
        Linear,
        OutQuad,
        OutSine,
        InQuint,
        InCirc,
        InBack,
        InOutBack
    }

    internal static class EaseCurve
    {
        private const float Overshoot = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.OutQuad:
                    return -t * (t - 2);
                case Ease.OutSine:
                    return (float) Math.Sin(t * Math.PI / 2);
                case Ease.InQuint:
                    return t * t * t * t * t;
                case Ease.InCirc:
                    return -((float) Math.Sqrt(1 - t * t) - 1);
                case Ease.InBack:
                    return t * t * ((Overshoot + 1) * t - Overshoot);
                case Ease.InOutBack:
                    float s = Overshoot * 1.525f;
                    float t2 = t * 2;
                    if (t2 < 1)
                    {
                        return 0.5f * (t2 * t2 * ((s + 1) * t2 - s));
                    }
                    t2 -= 2;
                    return 0.5f * (t2 * t2 * ((s + 1) * t2 + s) + 2);
                default:
                    return t;
            }
        }
    }
}
