// Stand-in for DOTween's Tween (DOTween plug-in, not available here).
using System;

namespace DG.Tweening
{
    /// <summary>
    /// A timeline of delay, then duration times loops (-1 = forever), run by the DOTween stand-in's
    /// runner each frame, or by the Sequence that holds it.
    /// </summary>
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

        /// <summary>
        /// The time the tween takes from its start, delay included; infinite when it loops forever.
        /// </summary>
        internal float FullDuration
        {
            get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; }
        }

        internal bool TargetDestroyed
        {
            get { return !ReferenceEquals(target, null) && target == null; }
        }

        /// <summary>
        /// Moves the timeline forward by dt; true once every loop has played (OnComplete then fired).
        /// </summary>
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

        /// <summary>
        /// Jumps to the end of the last loop and fires OnComplete; a tween that loops forever is left as it is.
        /// </summary>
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

        /// <summary>
        /// Called once, when the delay has passed: takes the start values.
        /// </summary>
        internal abstract void Startup();

        /// <summary>
        /// Shows the state at the given fraction (0..1) of one loop.
        /// </summary>
        internal abstract void Evaluate(float fraction);
    }
}
