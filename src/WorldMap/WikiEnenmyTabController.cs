/*
 * Enemy tab of the wiki popup. Selecting it restyles the tab through the base class, enables the
 * enemy scroll view and switches the shared content panel to enemies. Deselecting it disables that
 * scroll view.
 */
using UnityEngine;
using DG.Tweening;

namespace WorldMap
{
    public class WikiEnenmyTabController : WikiTabController
    {
        public override void OnClick()
        {
            base.OnClick();
        }

        public override void Selected()
        {
            base.Selected();
            WikiPopupManager.Instance.wikiScrollViewEnemyController.Enable();
            WikiPopupManager.Instance.wikiItemContentController.ShowForEnemy();
        }

        public override void UnSelected()
        {
            base.UnSelected();
            WikiPopupManager.Instance.wikiScrollViewEnemyController.Disable();
        }
    }
}
