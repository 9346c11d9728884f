// Stand-in for DOTween's ShortcutExtensions (DOTween plug-in, not available here).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.localScale, v => target.localScale = v, endValue);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.position, v => target.position = v, endValue);
        }

        public static Tweener DOMoveZ(this Transform target, float endValue, float duration)
        {
            float start = 0;
            return DOTween.Add(new Tweener(target, duration, () => start = target.position.z, e =>
            {
                Vector3 p = target.position;
                p.z = start + (endValue - start) * e;
                target.position = p;
            }));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D)
        {
            Tweener t = CreatePath(target, path, duration, pathType, pathMode);
            t.path.SetStart(target.position);
            return DOTween.Add(t);
        }

        internal static Tweener CreatePath(Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            var p = new TweenPath(path, pathType, pathMode);
            Tweener t = null;
            t = new Tweener(target, duration, () => p.SetStart(target.position), e =>
            {
                target.position = p.PositionAt(e);
                if (t.lookAhead >= 0)
                {
                    target.rotation = p.LookRotation(e, t.lookAhead);
                }
            });
            t.path = p;
            return t;
        }

        internal static Tweener Vector(UnityEngine.Object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 endValue)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(target, duration, () => start = get(), e => set(start + (endValue - start) * e)));
        }
    }
}
