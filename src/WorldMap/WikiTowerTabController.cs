/*
 * Tower tab. Selecting it restyles the tab, enables the tower scroll view and shows tower content
 * in the shared panel. Deselecting it disables that scroll view.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiTowerTabController : WikiTabController
    {
        public override void Selected()
        {
            base.Selected();
            WikiPopupManager.Instance.wikiScrollViewTowerController.Enable();
            WikiPopupManager.Instance.wikiItemContentController.ShowForTower();
        }

        public override void UnSelected()
        {
            base.UnSelected();
            WikiPopupManager.Instance.wikiScrollViewTowerController.Disable();
        }
    }
}
