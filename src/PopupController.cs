using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the uGUI popups. While open, each release of the mouse button is a click: on the popup
/// when one of its own Buttons was clicked since the last release, otherwise outside it. It is
/// judged one frame after the release, so that the Button's click may come just before or just
/// after it. The release of the click that opened the popup does not count.
/// </summary>
public class PopupController : MonoBehaviour
{
    public bool isOpen;

    private bool isOpening;
    private bool isReleased;
    private bool clickedInside;

    public virtual void Open()
    {
        isOpen = true;
        isOpening = true;
        isReleased = false;
        clickedInside = false;

        foreach (Button button in GetComponentsInChildren<Button>(true))
        {
            button.onClick.RemoveListener(OnClickInside);
            button.onClick.AddListener(OnClickInside);
        }
    }

    public virtual void Close()
    {
        isOpen = false;
    }

    public virtual void Toggle()
    {
        if (isOpen)
        {
            Close();
        }
        else
        {
            Open();
        }
    }

    protected virtual void OnClick()
    {
    }

    protected virtual void OnClickOutside()
    {
    }

    public virtual void Update()
    {
        if (!isOpen)
            return;

        if (isReleased)
        {
            if (clickedInside)
            {
                OnClick();
            }
            else
            {
                OnClickOutside();
            }
            clickedInside = false;
        }

        isReleased = Input.GetMouseButtonUp(0) && !isOpening;
        isOpening = false;
    }

    private void OnClickInside()
    {
        clickedInside = true;
    }
}
