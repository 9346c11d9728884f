using UnityEngine;
using UnityEngine.UI;

namespace Gameplay
{
    /// <summary>
    /// Plays its frames once on the Image of its object, on unscaled time so that it also runs
    /// while the game is stopped.
    /// </summary>
    public class UnityAnimation : MonoBehaviour
    {
        [SerializeField]
        private Sprite[] frames = new Sprite[0];
        [SerializeField]
        private float framesPerSecond = 12f;

        private bool isPlaying;
        private float time;

        public void Play()
        {
            time = 0;
            isPlaying = true;
            ShowFrame(0);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        private void Update()
        {
            if (!isPlaying)
                return;

            time += Time.unscaledDeltaTime;
            ShowFrame((int)(time * framesPerSecond));
        }

        private void ShowFrame(int index)
        {
            if (index >= frames.Length)
            {
                Stop();
                return;
            }
            GetComponent<Image>().sprite = frames[index];
        }
    }
}
