// Stand-in for NGUI's UISprite (NGUI plug-in, not available here).
/// <summary>
/// Shows the sprite named spriteName from its atlas.
/// </summary>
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
