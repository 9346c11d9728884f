/*
 * A menu button that starts hidden at zero scale and, when shown, plays the open animation of its
 * AnimationController after the base ButtonController show.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    public class BackToStartButtonController : ButtonController
    {
        private void Start()
        {
            this.transform.localScale = Vector3.zero;
        }

        public override void OnClick()
        {
            base.OnClick();

        }

        public override void Show()
        {
            base.Show();
            GetComponent<AnimationController>().ButtonOpen();
        }
    }
}
