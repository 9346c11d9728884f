// Stand-in for UnityEngine.UI's RawImage (Unity UI, not available here).
namespace UnityEngine.UI
{
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }
}
