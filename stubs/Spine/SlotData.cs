// Stand-in for Spine's SlotData (Spine runtime, not available here).
namespace Spine
{
    public class SlotData
    {
        public SlotData(string name)
        {
            this.name = name;
        }

        public string name;
    }
}
