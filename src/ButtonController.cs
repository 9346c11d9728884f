using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the game's buttons. A uGUI Button on the same object runs OnClick; an NGUI button gets
/// OnClick as a message instead.
/// </summary>
public class ButtonController : MonoBehaviour
{
    /// <summary>
    /// Subclasses that need OnEnable override it and call the base. The listener is added once,
    /// however often the object is enabled.
    /// </summary>
    protected virtual void OnEnable()
    {
        Button button = GetComponent<Button>();
        if (button != null)
        {
            button.onClick.RemoveListener(OnClick);
            button.onClick.AddListener(OnClick);
        }
    }

    public virtual void OnClick()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
    }

    public virtual void MoveIn()
    {
    }

    public virtual void MoveOut()
    {
    }
}
