// Stand-in for UnityEngine's Canvas and CanvasRenderer (Unity engine, not available here).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    /// <summary>Keeps the alpha the UI would be drawn with.</summary>
    public class CanvasRenderer : Component
    {
        private float alpha = 1f;

        public void SetAlpha(float alpha)
        {
            this.alpha = alpha;
        }

        public float GetAlpha()
        {
            return alpha;
        }
    }
}
