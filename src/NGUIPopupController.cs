using UnityEngine;

/// <summary>
/// Base of the NGUI popups. NGUI sends OnClick to the popup's own collider when it is tapped.
/// </summary>
public class NGUIPopupController : MonoBehaviour
{
    public virtual void Open()
    {
    }

    public virtual void Close()
    {
    }

    public virtual void OnClick()
    {
    }
}
