/*
 * Builds a shop grid by cloning one template ShopItemController until there is one slot per entry
 * in itemsSpriteName, then fills each slot by position from the parallel arrays of sprite names,
 * types and ids. Start must clone before LoadValue, because LoadValue indexes listItems by those
 * positions. Reload asks every slot to refresh itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    [RequireComponent(typeof(UIGrid))]
    public class GridShopItemController : SingletonMonoBehaviour<GridShopItemController>
    {
        UIGrid grid;

        [SerializeField]
        ShopItemController shopItemController;
        [SerializeField]
        string[] itemsSpriteName;
        [SerializeField]
        ShopItemType[] shopItemsType;
        [SerializeField]
        int[] itemsId;

        [SerializeField]
        List<ShopItemController> listItems = new List<ShopItemController>();
        // Use this for initialization
        void Start()
        {
            grid = GetComponent<UIGrid>();
            GenerateSlot();
            LoadValue();
        }

        /// <summary>
        /// Sinh ra các item còn lại
        /// </summary>
        void GenerateSlot()
        {
            // The template becomes slot 0, so the loop starts at 1; with three sprite names, two
            // clones are made.
            listItems.Add(shopItemController);

            for (int i = 1; i < itemsSpriteName.Length; i++)
            {
                GameObject titemSlot = Instantiate(shopItemController.gameObject);             

                listItems.Add(titemSlot.GetComponent<ShopItemController>());

                // Each clone gets the template's parent and scale so the grid lays it out beside
                // the template.
                titemSlot.transform.parent = shopItemController.transform.parent;
                titemSlot.transform.localScale = shopItemController.transform.localScale;
            }

            // The grid is enabled only after all clones are parented, so it positions them all.
            grid.enabled = true;
        }

        /// <summary>
        /// Thiết đặt các giá trị của item
        /// </summary>
        public void LoadValue()
        {
            for (int i = 0; i < itemsSpriteName.Length; i++)
            {
                // shopItemsType and itemsId are read at the same index, so each needs at least as
                // many entries as itemsSpriteName.
                listItems[i].Init(i, shopItemsType[i], itemsId[i], itemsSpriteName[i]);
            }
        }

        public void Reload()
        {
            for (int i = 0; i < itemsSpriteName.Length; i++)
            {
                listItems[i].Reload();
            }
        }
    }
}
