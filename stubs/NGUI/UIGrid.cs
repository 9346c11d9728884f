// Stand-in for NGUI's UIGrid (NGUI plug-in, not available here).
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    private void Update()
    {
        Reposition();
        enabled = false;
    }

    /// <summary>
    /// Children keep hierarchy order and start at the grid origin, and NGUI's sorting and pivot
    /// options are absent.
    /// </summary>
    public void Reposition()
    {
        int x = 0;
        int y = 0;
        foreach (Transform child in transform)
        {
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            child.localPosition = new Vector3(cellWidth * x, -cellHeight * y, child.localPosition.z);
            if (arrangement == Arrangement.Horizontal)
            {
                if (++x >= maxPerLine && maxPerLine > 0)
                {
                    x = 0;
                    y++;
                }
            }
            else if (++y >= maxPerLine && maxPerLine > 0)
            {
                y = 0;
                x++;
            }
        }
    }
}
