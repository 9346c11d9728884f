// Stand-in for UnityEngine's ParticleSystem (Unity engine, not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// This derives from MonoBehaviour and keeps duration, loop and playOnAwake as plain fields,
    /// whereas Unity's ParticleSystem is a Component whose settings live in its main module.
    /// </summary>
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1f;
        public bool loop;
        public bool playOnAwake = true;

        [System.NonSerialized] private bool playing;
        [System.NonSerialized] private bool paused;
        [System.NonSerialized] private float playTime;

        private static readonly List<ParticleSystem> Running = new List<ParticleSystem>();

        static ParticleSystem()
        {
            Engine.FrameTick += Advance;
            Engine.Resetting += () => Running.Clear();
        }

        public bool isPlaying
        {
            get { return playing && !paused; }
        }

        public float time
        {
            get { return playTime; }
        }

        public void Play()
        {
            if (!paused)
            {
                playTime = 0f;
            }
            playing = true;
            paused = false;
            if (!Running.Contains(this))
            {
                Running.Add(this);
            }
        }

        public void Pause()
        {
            if (playing)
            {
                paused = true;
            }
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            Running.Remove(this);
        }

        public bool IsAlive()
        {
            // This only mirrors the playing flag, so it turns false right at Stop, whereas Unity
            // keeps it true while emitted particles are still alive.
            return playing;
        }

        private void OnEnable()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        private void OnDisable()
        {
            Stop();
        }

        private static void Advance()
        {
            for (int i = Running.Count - 1; i >= 0; i--)
            {
                ParticleSystem system = Running[i];
                if (system == null)
                {
                    Running.RemoveAt(i);
                    continue;
                }
                if (system.paused)
                {
                    continue;
                }
                system.playTime += Time.deltaTime;
                if (!system.loop && system.playTime >= system.duration)
                {
                    system.Stop();
                }
            }
        }
    }
}
