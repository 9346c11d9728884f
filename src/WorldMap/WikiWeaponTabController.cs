/*
 * Weapon tab. Selecting it restyles the tab, enables the weapon scroll view and shows weapon
 * content. Deselecting it disables that view. The ContextMenu attributes let both methods be run
 * from the Unity Inspector.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiWeaponTabController : WikiTabController
    {
        [ContextMenu("Selected")]
        public override void Selected()
        {
            base.Selected();
            WikiPopupManager.Instance.wikiScrollViewWeaponController.Enable();
            WikiPopupManager.Instance.wikiItemContentController.ShowForWeapon();
        }

        [ContextMenu("UnSelected")]
        public override void UnSelected()
        {
            base.UnSelected();
            WikiPopupManager.Instance.wikiScrollViewWeaponController.Disable();
        }
    }
}
