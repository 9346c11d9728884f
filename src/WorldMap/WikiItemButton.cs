using UnityEngine;

namespace WorldMap
{
    /// <summary>
    /// One item of a wiki list. Used as is for towers; enemies and weapons have their subclasses.
    /// Selecting it (through the ToggleMemberController beside it) records it as its list's
    /// selection and shows its details.
    /// </summary>
    public class WikiItemButton : MonoBehaviour, IToggle
    {
        [SerializeField]
        protected WikiItemType wikiItemType = WikiItemType.Tower;
        [SerializeField]
        protected UISprite icon;
        [SerializeField]
        protected GameObject selectedIcon;

        protected int index;
        protected int itemId;
        protected int imageSizePercent = 100;

        public virtual void Awake()
        {
        }

        /// <summary>
        /// Sets the item shown at this list index: its id, then its sprite, then its size.
        /// </summary>
        public void Init(int index)
        {
            this.index = index;
            // Clones of the template share its name, so each is named after its index.
            gameObject.name = "Item" + index;

            SetItemId();
            SetSprite();
            SetImageSize();
            icon.transform.localScale = Vector3.one * imageSizePercent / 100f;
        }

        public void OnClick()
        {
            UISoundManager.Instance.PlayClick();
            GetComponent<ToggleMemberController>().Selected();
        }

        public void DefaultSelected()
        {
            GetComponent<ToggleMemberController>().Selected();
        }

        public void Selected()
        {
            selectedIcon.SetActive(true);
            SetItemSelectedId();
            ShowContent();
        }

        public void UnSelected()
        {
            selectedIcon.SetActive(false);
        }

        protected virtual void SetItemId()
        {
            itemId = index;
        }

        protected virtual void SetSprite()
        {
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    icon.spriteName = "tower_icon_" + itemId;
                    break;
                case WikiItemType.Eenemy:
                    icon.spriteName = "enemy_icon_" + itemId;
                    break;
            }
        }

        protected virtual void SetItemSelectedId()
        {
            if (wikiItemType == WikiItemType.Tower)
            {
                SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiScrollViewTowerController.itemSelectedId = index;
            }
        }

        protected virtual void SetImageSize()
        {
            imageSizePercent = 100;
        }

        private void ShowContent()
        {
            WikiItemContentController wikiItemContentController = SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiItemContentController;
            switch (wikiItemType)
            {
                case WikiItemType.Tower:
                    wikiItemContentController.ShowForTower(itemId);
                    break;
                case WikiItemType.Eenemy:
                    wikiItemContentController.ShowForEnemy(itemId);
                    break;
                case WikiItemType.Weapon:
                    wikiItemContentController.ShowForWeapon(itemId);
                    break;
            }
        }
    }
}
