// Stand-in for DOTween's ShortcutExtensions46, the uGUI shortcuts (DOTween plug-in, not available here).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions46
    {
        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            Color start = Color.clear;
            return DOTween.Add(new Tweener(target, duration, () => start = target.color, e => target.color = start + (endValue - start) * e));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float start = 0;
            return DOTween.Add(new Tweener(target, duration, () => start = target.color.a, e =>
            {
                Color c = target.color;
                c.a = start + (endValue - start) * e;
                target.color = c;
            }));
        }
    }
}
