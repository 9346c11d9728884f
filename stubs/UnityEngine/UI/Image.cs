// Stand-in for UnityEngine.UI's Image (Unity UI, not available here).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        private float amount = 1f;

        public float fillAmount
        {
            get { return amount; }
            set { amount = Mathf.Clamp01(value); }
        }
    }
}
