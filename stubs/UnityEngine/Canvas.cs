// Stand-in for UnityEngine's Canvas and CanvasRenderer (Unity engine, not available here).
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class CanvasRenderer : Component
    {
        public void SetAlpha(float alpha)
        {
        }
    }
}
