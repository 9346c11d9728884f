// Stand-in for Spine's Slot (Spine runtime, not available here).
namespace Spine
{
    public class Slot
    {
        public Slot(SlotData data)
        {
            this.data = data;
            R = 1;
            G = 1;
            B = 1;
            A = 1;
        }

        public SlotData data;

        public float R { get; set; }

        public float G { get; set; }

        public float B { get; set; }

        public float A { get; set; }
    }
}
