// Stand-in for UnityEngine's AudioSource, AudioClip and AudioListener (Unity engine, not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        private readonly float clipLength;

        /// <summary>
        /// Unity has no public AudioClip constructor, since clips come from AudioClip.Create or
        /// assets, so here the name and length are given directly.
        /// </summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            clipLength = length;
        }

        public float length
        {
            get { return clipLength; }
        }
    }

    public class AudioSource : MonoBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public bool playOnAwake = true;
        private float sourceVolume = 1f;

        [System.NonSerialized] private bool playing;
        [System.NonSerialized] private bool paused;
        [System.NonSerialized] private float playTime;

        private static readonly List<AudioSource> Sounding = new List<AudioSource>();

        static AudioSource()
        {
            Engine.FrameTick += Advance;
            Engine.Resetting += () => Sounding.Clear();
        }

        public float volume
        {
            get { return sourceVolume; }
            set { sourceVolume = Mathf.Clamp01(value); }
        }

        public bool isPlaying
        {
            get { return playing && !paused; }
        }

        public float time
        {
            get { return playTime; }
            set { playTime = value; }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            playing = true;
            paused = false;
            playTime = 0f;
            if (!Sounding.Contains(this))
            {
                Sounding.Add(this);
            }
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            playTime = 0f;
            Sounding.Remove(this);
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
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

        /// <summary>
        /// No audio is produced: each frame only moves playTime by unscaled delta time times pitch,
        /// wraps looped clips and stops the rest at the clip's end.
        /// </summary>
        private static void Advance()
        {
            if (AudioListener.pause)
            {
                return;
            }
            for (int i = Sounding.Count - 1; i >= 0; i--)
            {
                AudioSource source = Sounding[i];
                if (source == null)
                {
                    Sounding.RemoveAt(i);
                    continue;
                }
                if (source.paused)
                {
                    continue;
                }
                source.playTime += Time.unscaledDeltaTime * source.pitch;
                float length = source.clip != null ? source.clip.length : 0f;
                if (source.playTime >= length)
                {
                    if (source.loop && length > 0f)
                    {
                        source.playTime %= length;
                    }
                    else
                    {
                        source.Stop();
                    }
                }
            }
        }
    }

    public class AudioListener : Behaviour
    {
        static AudioListener()
        {
            Engine.Resetting += () => pause = false;
        }

        public static bool pause { get; set; }
    }
}
