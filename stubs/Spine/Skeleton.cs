// Stand-in for Spine's Skeleton (Spine runtime, not available here).
using System.Collections.Generic;

namespace Spine
{
    public class Skeleton
    {
        public List<Slot> slots = new List<Slot>();
        public float r = 1;
        public float g = 1;
        public float b = 1;
        public float a = 1;
    }
}
