/*
 * Base wiki tab button. A click runs the button behavior and then calls Selected on the
 * ToggleMemberController attached to the same object. Selected and UnSelected restyle the label
 * and the sprite: fully white when selected, half transparent when not. Subclasses override these
 * two methods to switch the matching content.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace WorldMap
{
    public class WikiTabController : ButtonController, IToggle
    {
        [SerializeField] private UILabel buttonName;
        private UISprite buttonImage;
        private float deltaTimeEffect = 0.2f;

        private void Start()
        {
            {
                buttonImage = GetComponent<UISprite>();
            }
        }

        public override void OnClick()
        {
            base.OnClick();

            GetComponent<ToggleMemberController>().Selected();
        }

        [ContextMenu("Selected")]
        public virtual void Selected()
        {
            // Color.white also restores alpha to 1 after an earlier UnSelected.
            buttonName.color = Color.white;
            GetComponent<UISprite>().color = Color.white;
        }

        [ContextMenu("UnSelected")]
        public virtual void UnSelected()
        {
            // Only alpha changes, to 0.5; the current RGB is kept.
            buttonName.color = new Color(buttonName.color.r, buttonName.color.g, buttonName.color.b, 0.5f);
            GetComponent<UISprite>().color = new Color(GetComponent<UISprite>().color.r, GetComponent<UISprite>().color.g, GetComponent<UISprite>().color.b, 0.5f);
        }
    }
}
