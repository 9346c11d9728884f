using UnityEngine;
using DG.Tweening;

namespace MainMenu
{
    public class AnimationController : MonoBehaviour
    {
        /// <summary>
        /// Scales the button in from zero: up to 1.1 over 0.5 s, then settles to 1 over 0.25 s.
        /// </summary>
        public void ButtonOpen()
        {
            float time = 0.5f;

            this.transform.DOKill();
            this.transform.localScale = Vector3.zero;
            this.transform.DOScale(Vector3.one * 1.1f, time).SetEase(Ease.OutSine);
            this.transform.DOScale(Vector3.one, 0.5f * time).SetEase(Ease.InBack).SetDelay(time);
        }
    }
}
