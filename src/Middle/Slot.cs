/*
 * Per-save-slot progress that UserData adopts through SetAllValue. Reset keeps every list's length
 * and leaves the unlock lists alone, but sets the first map to ZeroStar, all other maps to Lock,
 * and zeroes both star counters.
 */
using System.Collections.Generic;

namespace Middle
{
    public class Slot
    {
        public int Id;
        public int starCount;
        public int starTotal;
        public List<bool> towerUnlockStatus = new List<bool>();
        public List<bool> weaponUnlockStatus = new List<bool>();
        public List<MapStatus> mapStatus = new List<MapStatus>();
        public List<int> mapsIdUnlockBuyMoney = new List<int>();

        public void Reset()
        {
            if (mapStatus.Count > 0)
            {
                mapStatus[0] = MapStatus.ZeroStar;
                for (int i = 1; i < mapStatus.Count; i++)
                {
                    mapStatus[i] = MapStatus.Lock;
                }
            }

            starCount = 0;
            starTotal = 0;
        }
    }
}
