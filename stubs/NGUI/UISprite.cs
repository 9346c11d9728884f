// Stand-in for NGUI's UISprite (NGUI plug-in, not available here).
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;

    public override void MakePixelPerfect()
    {
        UISpriteData data = atlas == null ? null : atlas.GetSprite(spriteName);
        if (data != null)
        {
            width = data.width;
            height = data.height;
        }
    }
}
