// Stand-in for DOTween Pro's DOTweenAnimation component (DOTween plug-in, not available here).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType
        {
            Move,
            LocalMove,
            Rotate,
            Scale,
            Color,
            Fade
        }

        public AnimationType animationType = AnimationType.Scale;
        public float duration = 1;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public Vector3 endValueV3 = Vector3.one;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public bool autoPlay = true;

        [System.NonSerialized]
        private Tweener animationTween;

        private void Awake()
        {
            animationTween = CreateTween();
            animationTween.SetLoops(loops, loopType).SetEase(easeType).SetDelay(delay);
            animationTween.playing = autoPlay;
        }

        public void DOPlay()
        {
            if (animationTween != null)
            {
                animationTween.playing = true;
            }
        }

        public void DOPause()
        {
            if (animationTween != null)
            {
                animationTween.playing = false;
            }
        }

        private Tweener CreateTween()
        {
            Transform t = transform;
            switch (animationType)
            {
                case AnimationType.Move:
                    return t.DOMove(endValueV3, duration);
                case AnimationType.LocalMove:
                    return t.DOLocalMove(endValueV3, duration);
                case AnimationType.Rotate:
                    return ShortcutExtensions.Vector(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, endValueV3);
                case AnimationType.Color:
                    // Color and Fade use only a UI Graphic here, whereas DOTween Pro's component
                    // also drives sprite renderers, renderer materials, lights and canvas groups.
                    return GetComponent<Graphic>().DOColor(endValueColor, duration);
                case AnimationType.Fade:
                    return GetComponent<Graphic>().DOFade(endValueFloat, duration);
                default:
                    return t.DOScale(endValueV3, duration);
            }
        }
    }
}
