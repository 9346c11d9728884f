/*
 * Manages the row of save slot cards. On Start it keeps the scene's template card as Id 0 and
 * clones it for each further slot that MiddleDelivery reports, then hides itself. Open activates
 * the group and pops the cards in one by one, 0.2 s apart. Close hides the group and resets every
 * card to zero scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace MainMenu
{
    public class SlotGroupController : MonoBehaviour
    {
        public bool isOpen;

        public static SlotGroupController Current { get; set; }
        public SlotController slotController;


        private List<SlotController> lstSlotController = new List<SlotController>();

        /// <summary>
        /// Replaced in SetInitSlot by the count from MiddleDelivery.
        /// </summary>
        private int slotCount = 1;

        public void Awake()
        {
            Current = this;
        }

        void Start()
        {
            SetInitSlot();
            // Deactivated only after cloning, so all cards exist before the first Open.
            this.gameObject.SetActive(false);
        }

        public void Open()
        {
            isOpen = true;

            this.gameObject.SetActive(true);
            // A coroutine cannot start on an inactive object, hence the activation first.
            StartCoroutine(ShowSlots());
        }

        public void Close()
        {
            isOpen = false;

            // Deactivating also stops a ShowSlots coroutine that is still running, so no card
            // opens after Close.
            this.gameObject.SetActive(false);
            foreach (SlotController slot in lstSlotController)
            {
                slot.Close();
            }
        }

        void SetInitSlot()
        {
            lstSlotController.Add(slotController);
            slotCount = Middle.MiddleDelivery.Instance.GetSlotCount();
            if (slotCount > 1)
            {
                // With a slot count of 3, the clones get Id 1 and 2, and the template keeps its
                // default Id of 0.
                for (int i = 1; i < slotCount; i++)
                {
                    GameObject go = GameObject.Instantiate(slotController.gameObject);
                    go.transform.parent = this.transform;
                    // Setting parent keeps the world transform, so the template's local scale is
                    // copied back afterwards.
                    go.transform.localScale = slotController.transform.localScale;
                    go.GetComponent<SlotController>().Id = i;

                    lstSlotController.Add(go.GetComponent<SlotController>());
                }
            }
        }

        IEnumerator ShowSlots()
        {
            for (int i = 0; i < lstSlotController.Count; i++)
            {
                lstSlotController[i].Open();
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
}
