/*
 * Wiki button for enemies and bosses: its index runs first through WikiPopupManager's enemy id
 * list and then continues into the boss list. Selection is reported to the enemy scroll view.
 */
using Parameter;
namespace WorldMap
{
    public class WikiEnemyButtonController : WikiItemButton
    {
        public override void Awake()
        {
            base.Awake();
            wikiItemType = WikiItemType.Eenemy;
        }

        protected override void SetItemId()
        {
            base.SetItemId();

            int numberOfEnemys = SingletonMonoBehaviour<WikiPopupManager>.Instance.enemysId.Count;

            // Indices past the enemy count continue into bossesId; with 5 enemies, index 6 reads
            // bossesId[1].
            if (index < numberOfEnemys)
            {
                itemId = SingletonMonoBehaviour<WikiPopupManager>.Instance.enemysId[index];
            }
            else
            {
                itemId = SingletonMonoBehaviour<WikiPopupManager>.Instance.bossesId[index - numberOfEnemys];
            }
        }

        protected override void SetSprite()
        {
            base.SetSprite();
        }

        protected override void SetItemSelectedId()
        {
            base.SetItemSelectedId();
            SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiScrollViewEnemyController.itemSelectedId = index;
        }

        protected override void SetImageSize()
        {
            base.SetImageSize();
            // The size percent is looked up by whatever itemId SetItemId last assigned.
            imageSizePercent = EnemyParameter.Instance.GetSizePercent(itemId);
        }
    }
}
