/*
 * One save slot card in the menu. Whether the slot is used is stored in PlayerPrefs under a key
 * suffixed with the slot Id. The card shows either a load prompt with stars and a delete button or
 * an empty-slot message. OnEnable redraws the card, and Start reads the slot's data for the star
 * count and hides the card at zero scale; Open and Close scale it in and out with DOTween.
 * Choosing the slot marks it used and loads the world map; deleting goes through a confirm view
 * before the flag and data are cleared.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace MainMenu
{
    public class SlotController : MonoBehaviour
    {
        private const string strSlotMessageTopUsed = "Load your game";
        private const string strSlotMessageTopStart = "This slot is empty";
        private const string strSlotMessageBottom = "Start the game and save";
        private const string KEY_IS_USED_SLOT = "IS_USED_SLOT";

        /// <summary>
        /// A cache only: every read of IsUsed refreshes it from PlayerPrefs, which holds the real
        /// value.
        /// </summary>
        private bool isUsed;
        private bool isOpened;

        private int starCount;
        private int starsTotal;

        [SerializeField]
        private Button deleteButton;
        [SerializeField]
        private Text slotName;
        [SerializeField]
        private Text slotMessageTop;
        [SerializeField]
        private Image chooseImageActive;
        [SerializeField]
        private Image chooseImageDeactive;

        [SerializeField]
        private Text slotMessageBottom;
        [SerializeField]
        private GameObject starGroup;
        [SerializeField]
        private Text slotStarsCount;

        [SerializeField]
        private GameObject groupNomal;
        [SerializeField]
        private GameObject groupDelete;

        private void Start()
        {
            Debug.Log("SlotController::Start");
            SetStar();
            // Stays hidden at zero scale until the group's Open animates it, unless that Open
            // came first.
            if (!isOpened)
                Close();
        }

        void SetStar()
        {
            // Read before the star count is taken from MiddleDelivery on the next line, so the
            // count belongs to this slot's Id.
            Data.ReadWriteData.Instance.ReadSlotData(this.Id);
            starCount = Middle.MiddleDelivery.Instance.GetStarCount();
            // The total is five per map; with 12 maps and 7 stars earned, the label reads 7/60.
            starsTotal = 5 * Middle.Config.Instance.MapCount;
            slotStarsCount.text = starCount + "/" + starsTotal;
        }

        public void ShowInfo()
        {
            ShowGeneric();
            if (this.IsUsed)
            {
                ShowWhenUsed();
            }
            else
            {
                ShowWhenStart();
            }
        }

        public void Open()
        {
            // Grows to 1.1 over 0.5 s with OutSine, then after a 0.5 s delay settles to 1.0 over
            // 0.25 s with InBack, a 0.75 s pop.
            float time = 0.5f;
            isOpened = true;

            // Restarting from zero makes the pop begin hidden even if the card is reopened
            // mid-animation.
            this.transform.localScale = Vector3.zero;
            this.transform.DOScale(Vector3.one * 1.1f, time).SetEase(Ease.OutSine);
            this.transform.DOScale(Vector3.one, 0.5f * time).SetEase(Ease.InBack).SetDelay(time);
        }

        public void Close()
        {
            // Killing the tweens stops the delayed settle tween too, so it cannot regrow the card
            // after it is hidden.
            this.transform.DOKill();

            this.transform.localScale = Vector3.zero;
        }

        // Button click
        public void OnClickButtonChoose()
        {
            // Setting the flag first means the card shows the load state the next time the menu
            // draws it.
            if (IsUsed == false)
                IsUsed = true;
            // StartCoroutine runs the load coroutine up to its first yield before the slot data
            // read below executes.
            StartCoroutine(GameApplication.Instance.IELoadScene("worldmap"));
            Data.DataDelivery.Instance.ReadSlotData(this.Id);

            UISoundManager.Instance.PlayClick();
        }

        void ShowGeneric()
        {

            // Id is zero-based but the label is one-based: Id 0 reads "Slot 1".
            this.slotName.text = "Slot " + (this.Id + 1);

            groupDelete.SetActive(false);
            groupNomal.SetActive(true);
        }

        void ShowWhenUsed()
        {
            deleteButton.gameObject.SetActive(true);
            slotMessageTop.text = SlotController.strSlotMessageTopUsed;
            chooseImageActive.gameObject.SetActive(true);
            chooseImageDeactive.gameObject.SetActive(false);
            starGroup.SetActive(true);
            slotMessageBottom.gameObject.SetActive(false);
        }

        void ShowWhenStart()
        {
            deleteButton.gameObject.SetActive(false);
            slotMessageTop.text = SlotController.strSlotMessageTopStart;
            chooseImageActive.gameObject.SetActive(false);
            chooseImageDeactive.gameObject.SetActive(true);
            starGroup.SetActive(false);
            slotMessageBottom.gameObject.SetActive(true);
            slotMessageBottom.text = SlotController.strSlotMessageBottom;
        }

        /// <summary>
        /// Runs every time the group activates the card, so the card follows the current
        /// PlayerPrefs flag. It runs before Start, before SetStar has read the slot.
        /// </summary>
        public void OnEnable()
        {
            ShowInfo();
        }

        public bool IsUsed
        {
            get
            {
                // A missing key reads as 0, so a slot never written counts as unused; slot 2 uses
                // the key "IS_USED_SLOT2".
                isUsed = PlayerPrefs.GetInt(KEY_IS_USED_SLOT + this.Id, 0) == 1 ? true : false;
                return isUsed;
            }
            set
            {
                isUsed = value;
                // Writes through at once, so the next getter read sees the new value.
                PlayerPrefs.SetInt(KEY_IS_USED_SLOT + this.Id, isUsed ? 1 : 0);
            }
        }

        public int Id { get; set; }

        /// <summary>
        /// Switches the card to the confirm view. YesDeleteSlot and NoDeleteSlot leave it through
        /// ShowInfo, which restores the normal group.
        /// </summary>
        public void DeleteSlot()
        {
            deleteButton.gameObject.SetActive(false);
            groupDelete.SetActive(true);
            groupNomal.SetActive(false);

        }

        public void YesDeleteSlot()
        {
            // The flag is cleared before ShowInfo, so the card redraws as an empty slot.
            this.IsUsed = false;
            ShowInfo();
            DeleteData();
        }

        public void NoDeleteSlot()
        {
            ShowInfo();
        }

        void DeleteData()
        {
            Data.DataDelivery.Instance.DeleteSlotData(this.Id);
        }
    }
}
