// Stand-in for DOTween's Tween (DOTween plug-in, not available here).
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public float timeScale = 1;

        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaledTime;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal bool playing = true;
        internal bool killed;
        internal bool completed;
        internal Sequence owner;

        private bool started;
        private float delayElapsed;
        private float position;

        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        internal bool TargetDestroyed
        {
            get { return !ReferenceEquals(target, null) && target == null; }
        }

        internal bool Advance(float dt)
        {
            if (completed)
            {
                return true;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += dt;
                if (delayElapsed < delay)
                {
                    return false;
                }
                dt = delayElapsed - delay;
                delayElapsed = delay;
            }
            if (!started)
            {
                started = true;
                Startup();
            }
            position += dt;
            float end = duration * loops;
            completed = loops >= 0 && position >= end;
            if (completed)
            {
                position = end;
            }
            Render();
            if (completed && onComplete != null)
            {
                onComplete();
            }
            return completed;
        }

        internal void Complete()
        {
            if (loops >= 0 && !completed)
            {
                Advance(float.MaxValue);
            }
        }

        private void Render()
        {
            if (duration <= 0)
            {
                Evaluate(1);
                return;
            }
            int loop = (int) Math.Floor(position / duration);
            float local = position - loop * duration;
            if (completed)
            {
                loop = loops - 1;
                local = duration;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                local = duration - local;
            }
            Evaluate(local / duration);
        }

        internal abstract void Startup();

        internal abstract void Evaluate(float fraction);
    }
}
