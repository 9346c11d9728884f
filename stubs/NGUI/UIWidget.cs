// Stand-in for NGUI's UIWidget (NGUI plug-in, not available here).
using UnityEngine;

/// <summary>
/// The base of NGUI's drawn elements: a tint and a size in pixels.
/// </summary>
public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    /// <summary>
    /// Gives the widget the size of what it shows (see UISprite).
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }
}
