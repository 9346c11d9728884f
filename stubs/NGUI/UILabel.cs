// Stand-in for NGUI's UILabel (NGUI plug-in, not available here).
public class UILabel : UIWidget
{
    public string text = string.Empty;
}
