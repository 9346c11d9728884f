// Stand-in for Spine's AnimationState (Spine runtime, not available here).
using System.Collections.Generic;

namespace Spine
{
    public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

    public class AnimationState
    {
        /// <summary>
        /// Every animation here lasts one second whatever its name, while Spine takes the length
        /// from the skeleton data and throws on an unknown name.
        /// </summary>
        public const float LoopDuration = 1f;

        private readonly Dictionary<int, Track> tracks = new Dictionary<int, Track>();

        public event CompleteDelegate Complete;

        public void SetAnimation(int trackIndex, string animationName, bool loop)
        {
            tracks[trackIndex] = new Track { loop = loop };
        }

        public void Update(float delta)
        {
            foreach (KeyValuePair<int, Track> entry in new List<KeyValuePair<int, Track>>(tracks))
            {
                Track track = entry.Value;
                if (track.done)
                {
                    continue;
                }
                track.time += delta;
                while (track.time >= (track.loopCount + 1) * LoopDuration && !track.done)
                {
                    track.loopCount++;
                    track.done = !track.loop;
                    if (Complete != null)
                    {
                        Complete(this, entry.Key, track.loopCount);
                    }
                }
            }
        }

        private class Track
        {
            public bool loop;
            public float time;
            public int loopCount;
            public bool done;
        }
    }
}
