// Stand-in for DOTween's Sequence (DOTween plug-in, not available here).
using System.Collections.Generic;

namespace DG.Tweening
{
    public class Sequence : Tween
    {
        private readonly List<Item> items = new List<Item>();
        private float lastStart;

        internal Sequence()
        {
        }

        public Sequence Append(Tween t)
        {
            return Insert(duration, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(lastStart, t);
        }

        public Sequence AppendInterval(float interval)
        {
            lastStart = duration;
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            lastStart = duration;
            items.Add(new Item { start = duration, callback = callback });
            return this;
        }

        private Sequence Insert(float start, Tween t)
        {
            DOTween.Detach(t);
            t.owner = this;
            lastStart = start;
            items.Add(new Item { start = start, tween = t });
            if (start + t.FullDuration > duration)
            {
                duration = start + t.FullDuration;
            }
            return this;
        }

        internal bool HasDestroyedTarget
        {
            get
            {
                foreach (Item item in items)
                {
                    if (item.tween != null && (item.tween.TargetDestroyed
                        || (item.tween is Sequence && ((Sequence) item.tween).HasDestroyedTarget)))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        internal override void Startup()
        {
        }

        internal override void Evaluate(float fraction)
        {
            float now = fraction * duration;
            foreach (Item item in items)
            {
                // Finished items stay finished, so a looped sequence does not replay its contents
                // here, unlike DOTween.
                if (item.done || item.start > now)
                {
                    continue;
                }
                if (item.callback != null)
                {
                    item.done = true;
                    item.callback();
                }
                else
                {
                    item.done = item.tween.Advance(now - item.start - item.played);
                    item.played = now - item.start;
                }
            }
        }

        private class Item
        {
            public float start;
            public Tween tween;
            public TweenCallback callback;
            public bool done;
            public float played;
        }
    }
}
