using UnityEngine;

/// <summary>
/// Reads the touches each frame. For each touch, in index order, currTouch is set to its index and
/// the hook for a moving or a resting finger is called.
/// </summary>
public class TouchLogic : MonoBehaviour
{
    protected int currTouch;

    protected virtual void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            currTouch = i;
            if (Input.GetTouch(i).deltaPosition != Vector2.zero)
            {
                OnTouchMovedAnywhere();
            }
            else
            {
                OnTouchStayedAnywhere();
            }
        }
    }

    public virtual void OnTouchMovedAnywhere()
    {
    }

    public virtual void OnTouchStayedAnywhere()
    {
    }
}
