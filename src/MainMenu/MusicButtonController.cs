/*
 * A toggle button that flips the shared MiddleDelivery music flag on each click. At start and
 * after every click it shows whichever of its on and off images matches the flag.
 */
using UnityEngine;

namespace MainMenu
{
    public class MusicButtonController : ButtonController
    {
        private bool music;

        [SerializeField]
        private GameObject imageMusicOn;
        [SerializeField]
        private GameObject imageMusicOff;

        private void Start()
        {
            SetImage();
        }

        public override void OnClick()
        {
            base.OnClick();
            Middle.MiddleDelivery.Instance.Music = !Middle.MiddleDelivery.Instance.Music;
            SetImage();

        }

        void SetImage()
        {
            // Exactly one of the two images is active at a time.
            imageMusicOn.SetActive(Middle.MiddleDelivery.Instance.Music);
            imageMusicOff.SetActive(!Middle.MiddleDelivery.Instance.Music);
        }
    }
}
