// Stand-in for UnityEngine.UI's Selectable and Button (Unity UI, not available here).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;

        public virtual bool IsInteractable()
        {
            return interactable;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        private ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return clicked; }
            set { clicked = value; }
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Ignores which pointer button clicked, while Unity's Button reacts only to the left
            // button.
            if (enabled && gameObject.activeInHierarchy && IsInteractable())
            {
                clicked.Invoke();
            }
        }
    }
}
