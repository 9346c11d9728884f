/*
 * A plain record of one map: its area, its texts and its star requirement.
 */
namespace Parameter
{
    public class MapInfo
    {
        public int id;
        public int areaId;
        public string name;
        public string description;
        public int starCountRequirement;
    }
}
