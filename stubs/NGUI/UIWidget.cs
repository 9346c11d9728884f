// Stand-in for NGUI's UIWidget (NGUI plug-in, not available here).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
}
