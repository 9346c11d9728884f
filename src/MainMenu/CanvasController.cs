using UnityEngine;

namespace MainMenu
{
    public class CanvasController : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; a later instance replaces it.
        /// </summary>
        public static CanvasController Current { get; set; }

        public QuitGamePopupController quitGamePopupController;

        void Awake()
        {
            Current = this;
        }
    }
}
