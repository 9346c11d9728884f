// Stand-in for DOTween's DOTween class and its tween runner (DOTween plug-in, not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> running = new List<Tween>();
        private static bool hooked;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        internal static T Add<T>(T t) where T : Tween
        {
            if (!hooked)
            {
                hooked = true;
                Engine.FrameTick += Tick;
                Engine.Resetting += running.Clear;
            }
            running.Add(t);
            return t;
        }

        internal static void Detach(Tween t)
        {
            running.Remove(t);
        }

        internal static void Kill(Tween t)
        {
            t.killed = true;
            running.Remove(t);
        }

        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if (!t.killed && ReferenceEquals(t.target, target))
                {
                    if (complete)
                    {
                        t.Complete();
                    }
                    Kill(t);
                    count++;
                }
            }
            return count;
        }

        private static void Tick()
        {
            List<Exception> errors = null;
            foreach (Tween t in running.ToArray())
            {
                if (t.killed || !t.playing)
                {
                    continue;
                }
                if (t.TargetDestroyed || (t is Sequence && ((Sequence) t).HasDestroyedTarget))
                {
                    Kill(t);
                    continue;
                }
                float dt = (t.unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime) * t.timeScale;
                try
                {
                    if (t.Advance(dt))
                    {
                        Kill(t);
                    }
                }
                catch (Exception e)
                {
                    Kill(t);
                    (errors = errors ?? new List<Exception>()).Add(e);
                }
            }
            if (errors != null)
            {
                // This stub rethrows an error from a tween update once the tick ends, whereas
                // DOTween in its default safe mode catches and logs such errors and kills the
                // tween.
                throw errors.Count == 1 ? errors[0] : new AggregateException(errors);
            }
        }
    }
}
