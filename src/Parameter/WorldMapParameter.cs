/*
 * Holds the world map's maps, indexed by map id, and groups them into areas through a shared
 * instance. Maps come from SetWorldMapParameter and the map count from SetMapCount. Init must run
 * after both: it finds the first map of each area and, from those, how many missions each area
 * has. Queries range-check the map id against the stored maps and otherwise log an error or return
 * a default.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    public class WorldMapParameter
    {

        private static WorldMapParameter instance;

        public static WorldMapParameter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new WorldMapParameter();
                }

                return instance;
            }
        }

        /// <summary>
        /// Set separately from listMap; it sizes the last area in CalculatorMissionCountInAreas.
        /// </summary>
        private int mapCount;

        List<MapInfo> listMap = new List<MapInfo>();

        //Information of first missions of every area.
        List<int> firstMissionsArea = new List<int>();
        List<int> missionCountInAreas = new List<int>();

        public void SetWorldMapParameter(MapInfo map)
        {
            // Insert needs id ≤ count, so ids must arrive ascending; with maps 0 to 2 stored, id 3
            // is appended.
            listMap.Insert(map.id, map);
        }

        /// <summary>
        /// Run once after all maps and the map count are set; each call appends to the area lists
        /// without clearing them.
        /// </summary>
        public void Init()
        {
            CalculatorFirstMissionsArea();
        }

        public List<MapInfo> GetListMap()
        {
            return listMap;
        }

        public MapInfo GetMapInfo(int id)
        {
            if (id < listMap.Count)
            {
                return listMap[id];
            }
            return new MapInfo();
        }

        public int GetMapCount()
        {
            return mapCount;
        }

        public void SetMapCount(int count)
        {
            // Counts below 1 become 0.
            if (count < 1)
            {
                mapCount = 0;
            }
            else
            {
                mapCount = count;
            }
        }

        public int GetStarCountRequirement(int mapId)
        {
            if (CheckCondition(mapId))
            {
                return listMap[mapId].starCountRequirement;
            }
            return 0;
        }

        public bool IsFirstMissionOfArea(int mapId)
        {
            if (CheckCondition(mapId))
            {
                return firstMissionsArea.Contains(mapId);
            }
            return false;
        }

        public int GetMissionCountInAreas(int mapId)
        {
            if (CheckCondition(mapId))
            {
                // The map's area id indexes the per-area counts, so every map in the same area
                // gets the same value.
                return missionCountInAreas[GetAreaId(mapId)];
            }
            Debug.LogError("Out of range");
            return 0;
        }

        public int GetAreaId(int mapId)
        {
            if (CheckCondition(mapId))
            {
                return GetMapInfo(mapId).areaId;
            }
            Debug.LogError("Out of range");
            return 0;
        }

        void CalculatorFirstMissionsArea()
        {
            // The scan expects area ids starting at 0 and rising by one. Area ids 0,0,1,1,1,2 give
            // first missions [0,2,5]; an area id that skips a value stops all later areas from
            // being found.
            int count = 0;
            for (int i = 0; i < listMap.Count; i++)
            {
                if (listMap[i].areaId == count)
                {
                    firstMissionsArea.Add(i);
                    count++;
                }
            }

            CalculatorMissionCountInAreas();
        }

        void CalculatorMissionCountInAreas()
        {
            for (int i = 0; i < firstMissionsArea.Count - 1; i++)
            {
                // Gaps between first missions give each area's size: [0,2,5] gives 2 and 3. At
                // least one map must have area id 0, or the last index below is -1.
                missionCountInAreas.Add(firstMissionsArea[i + 1] - firstMissionsArea[i]);
            }
            // The last area runs to mapCount: with mapCount 6, the last area gets 6 − 5 = 1, so
            // the counts are [2,3,1].
            missionCountInAreas.Add(mapCount - firstMissionsArea[firstMissionsArea.Count - 1]);
        }

        bool CheckCondition(int mapId)
        {
            return (mapId >= 0 && mapId < listMap.Count);
        }

    }
}
