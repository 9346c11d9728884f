/*
 * Wiki button for weapons, where the item id equals the button's index and the icon sprite is
 * named from it.
 */
using UnityEngine;

namespace WorldMap
{
    public class WikiWeaponButtonController : WikiItemButton
    {
        public override void Awake()
        {
            base.Awake();
            wikiItemType = WikiItemType.Weapon;
        }

        protected override void SetItemId()
        {
            base.SetItemId();
            itemId = index;
        }

        protected override void SetSprite()
        {
            base.SetSprite();
            // The name is built from the id, so itemId 3 gives "weapon_icon_3"; SetNativeSize then
            // resizes the icon to that sprite.
            icon.spriteName =  "weapon_icon_" + itemId;
            NGUITools.SetNativeSize(icon);

        }

        protected override void SetItemSelectedId()
        {
            base.SetItemSelectedId();
            // Stores the index on the weapon scroll view, whose SelectedDefault reads it when that
            // view is next enabled.
            SingletonMonoBehaviour<WikiPopupManager>.Instance.wikiScrollViewWeaponController.itemSelectedId = index;
        }


    }
}
