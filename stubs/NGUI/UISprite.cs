// Stand-in for NGUI's UISprite (NGUI plug-in, not available here).
public class UISprite : UIWidget
{
    public string spriteName;
}
