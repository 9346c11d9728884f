// Stand-in for UnityEngine's Renderer, SpriteRenderer, ParticleRenderer, Sprite and Bounds (Unity engine, not available here).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleRenderer : Renderer
    {
    }

    public class Sprite : Object
    {
        private readonly Bounds spriteBounds;

        public Sprite(string name, float width, float height)
        {
            this.name = name;
            // The bounds are always centred on the origin here, while in Unity the sprite's pivot
            // sets the centre.
            spriteBounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f));
        }

        public Bounds bounds
        {
            get { return spriteBounds; }
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 extents
        {
            get { return size * 0.5f; }
        }

        public Vector3 min
        {
            get { return center - extents; }
        }

        public Vector3 max
        {
            get { return center + extents; }
        }
    }
}
