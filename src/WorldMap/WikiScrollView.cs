/*
 * Base wiki list that fills itself with buttons on the first Enable by cloning item0 up to
 * GetItemsCount. After that it selects the button at itemSelectedId after a delay. Subclasses
 * supply the count. The base returns 0, which leaves only item0.
 */
using System.Collections.Generic;
using UnityEngine;

namespace WorldMap
{
    public class WikiScrollView : MonoBehaviour
    {
        public int itemSelectedId;

        [SerializeField]
        protected WikiItemButton item0;
        [SerializeField]
        protected GameObject contend;

        int itemsCount;

        bool isGenerateItems;

        protected List<WikiItemButton> itemButtons = new List<WikiItemButton>();

        public virtual void Init()
        {
            itemSelectedId = 0;
            contend.transform.position = Vector3.zero;
        }

        [ContextMenu("GenerateItemsButton")]
        public void GenerateItemsButton()
        {
            // item0 keeps index 0 and its selection state, while each clone is set unselected
            // below.
            item0.Init(0);
            itemButtons.Add(item0);

            itemsCount = GetItemsCount();

            for (int i = 1; i < itemsCount; i++)
            {
                GameObject button = Instantiate(item0.gameObject);
                button.transform.parent = item0.transform.parent;
                button.transform.localScale = item0.transform.localScale;

                WikiItemButton item = button.GetComponent<WikiItemButton>();
                item.Init(i);
                itemButtons.Add(item);

                item.UnSelected();
            }

            // The toggle group on contend is updated only after every button exists.
            contend.GetComponent<ToggleGroupController>().AddMember();
            // This flag stops later Enable calls from cloning the buttons again.
            isGenerateItems = true;

        }

        public virtual void Enable()
        {
            if (!isGenerateItems)
            {
                GenerateItemsButton();
            }

            gameObject.SetActive(true);
            // Invoke waits Time.deltaTime seconds, so the default selection runs after activation
            // rather than inside this call.
            Invoke("SelectedDefault", Time.deltaTime);
        }

        void SelectedDefault()
        {
            // itemSelectedId must index an existing button; Init resets it to 0.
            itemButtons[itemSelectedId].DefaultSelected();
        }

        public virtual void Disable()
        {
            gameObject.SetActive(false);
        }

        protected virtual int GetItemsCount()
        {
            return 0;
        }
    }
}
