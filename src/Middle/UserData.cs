/*
 * Lazily created store of the selected slot's progress: per-map star status, tower and weapon
 * unlock flags, and ids of maps unlocked with money. SetAllValue replaces the lists wholesale, and
 * each setter that changes progress writes the whole list back through DataDelivery. Setting a
 * map's stars only ever raises its status and opens the next locked map, and StarCount sums the
 * statuses as numbers. The last map id and the per-map money-unlock keys are kept in PlayerPrefs
 * instead.
 */
using Data;
using Parameter;
using System.Collections.Generic;
using UnityEngine;

namespace Middle
{
	public class UserData
	{
        public const string KeyUnlockMap = "UnlockedMap";

		private static UserData instance;

		private List<MapStatus> mapStatus = new List<MapStatus>();
		private List<bool> towerUnlockStatus = new List<bool>();
        private List<bool> weaponUnlockStatus = new List<bool>();
        private List<int> mapsIdUnlockBuyMoney = new List<int>();

        public int SlotIdSelecting { get; set; }

        /// <summary>
        /// Kept in PlayerPrefs under its own key with default 0, outside the slot lists.
        /// </summary>
        public int maxMapIdUnlocked
        {
            get { return PlayerPrefs.GetInt("LAST_MAP_ID", 0); }
            set { PlayerPrefs.SetInt("LAST_MAP_ID", value); }
        }

        public int StarCount
        {
			get
            {
                int result = 0;
				foreach (MapStatus item in mapStatus)
                {
                    // Non-positive enum values add nothing; others add their underlying number, so
                    // statuses worth 3 and 2 give 5.
                    result += (int)item <= 0 ? 0 : (int)item;
                }
                return result;
            }
		}

        public static UserData Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new UserData();
				}
				return instance;
			}
		}

		public void SetMapStatus(int mapId, MapStatus mapStatus)
		{
			if (mapId < this.mapStatus.Count)
            {
				// Only an improvement is stored, by enum order; an equal or lower status changes
				// and writes nothing.
				if (mapStatus > this.mapStatus[mapId])
                {
					this.mapStatus[mapId] = mapStatus;
					// Raising map 2 opens map 3 as ZeroStar only if map 3 is still Lock; the last
					// map has no successor.
					if(mapId + 1 < this.mapStatus.Count && this.mapStatus[mapId + 1] == MapStatus.Lock)
                    {
						this.mapStatus[mapId + 1] = MapStatus.ZeroStar;
                    }
					DataDelivery.Instance.WriteMapStatus(this.mapStatus);
				}
            }
			else
            {
				Debug.LogError("mapId out of range.");
            }
		}

		public void SetTowerLockStatus(int towerId, bool status)
		{
			if (towerId < towerUnlockStatus.Count)
			{
				towerUnlockStatus[towerId] = status;
				DataDelivery.Instance.WriteTowerLockStatus(towerUnlockStatus);
			}
			else
			{
				Debug.LogError("towerId out of range.");
			}
		}

        internal bool GetWeaponLockStatus(int id)
        {
            if (id >= 0 && id < weaponUnlockStatus.Count)
            {
                return weaponUnlockStatus[id];
            }
            // Unknown ids, including negatives, count as unlocked.
            return true;
        }

        public void SetWeaponLockStatus(int id)
        {
            if (id < weaponUnlockStatus.Count)
            {
                weaponUnlockStatus[id] = true;
                DataDelivery.Instance.WriteWeaponUlockStatus(weaponUnlockStatus);
            }
            else
            {
                Debug.LogError("weaponId out of range.");
            }
        }

		public void SetMapStatus(int mapId, int starNumber)
        {
			MapStatus mapStatus = MapStatus.ZeroStar;
			// Star counts outside 0 to 5 keep ZeroStar, which then goes through the raise-only
			// rule.
			switch (starNumber)
			{
				case 0:
					mapStatus = MapStatus.ZeroStar;
					break;
				case 1:
					mapStatus = MapStatus.OneStar;
					break;
				case 2:
					mapStatus = MapStatus.TwoStar;
					break;
				case 3:
					mapStatus = MapStatus.ThreeStar;
					break;
				case 4:
					mapStatus = MapStatus.FourStar;
					break;
				case 5:
					mapStatus = MapStatus.FiveStar;
					break;
                default:
                    break;
			}
			SetMapStatus(mapId, mapStatus);
		}

		public MapStatus GetMapStatus(int mapId)
		{
			if (mapId < mapStatus.Count)
			{
				return mapStatus[mapId];
			}
			else
			{
				Debug.LogError("mapId out of range.");
				return MapStatus.Lock;
			}
		}

        public List<MapStatus> GetMapStatus()
        {
            // Returns the live list, so edits by callers change state without being written to
            // storage.
            return mapStatus;
        }

		public bool GetTowerUnlockStatus(int towerId)
		{
			if (towerId >= 0 && towerId < towerUnlockStatus.Count)
			{
				return towerUnlockStatus[towerId];
			}
			else
			{
				Debug.LogError("towerId out of range.");
				return false;
			}
		}

		public List<bool> GetTowerLockStatus()
        {
			return towerUnlockStatus;
        }

		/// <summary>
		/// Leaves the weapon and money-unlock lists and the selected slot id unchanged.
		/// </summary>
		public void SetAllValue(List<MapStatus> mapStatus, List<bool> towerUnlockStatus)
        {
			this.mapStatus = mapStatus;
			this.towerUnlockStatus = towerUnlockStatus;
        }

		public void SetAllValue(Slot slot)
        {
            SlotIdSelecting = slot.Id;
            // Lists are shared by reference with the slot rather than copied.
            mapStatus = slot.mapStatus;
            towerUnlockStatus = slot.towerUnlockStatus;
            weaponUnlockStatus = slot.weaponUnlockStatus;
            mapsIdUnlockBuyMoney = slot.mapsIdUnlockBuyMoney;
        }

        public int GetTowerCount()
        {
            return towerUnlockStatus.Count;
        }

        /// <summary>
        /// Adds every map in mapId's area to the money-unlock list without duplicates, applies
        /// ZeroStar to mapId itself, and writes the list once at the end.
        /// </summary>
        public void SetAreaStatus(int mapId)
        {
            MapStatus mapStatus = MapStatus.ZeroStar;
            List<MapInfo> maps = WorldMapParameter.Instance.GetListMap();

            int areaId = WorldMapParameter.Instance.GetAreaId(mapId);
            foreach (MapInfo map in maps)
            {
                if (map.areaId == areaId)
                {
                    int _mapId = map.id;
                    if (!mapsIdUnlockBuyMoney.Contains(_mapId))
                    {
                        mapsIdUnlockBuyMoney.Add(_mapId);
                    }
                }

                // Under the raise-only rule this changes mapId only while its status is below
                // ZeroStar.
                if (map.id == mapId)
                    SetMapStatus(mapId, mapStatus);
            }
            DataDelivery.Instance.WriteMapsIdUnlockBuyMoney(mapsIdUnlockBuyMoney);
        }

        public void SetUnlockMapBuyMonney(int mapId)
        {
            // The key is KeyUnlockMap plus the id, e.g. map 4 gives "UnlockedMap4"; once it
            // exists, later calls add nothing, and this path writes nothing through DataDelivery.
            if (!PlayerPrefs.HasKey(KeyUnlockMap + mapId))
            {
                PlayerPrefs.SetInt(KeyUnlockMap + mapId, 1);
                mapsIdUnlockBuyMoney.Add(mapId);
            }
        }

        public bool HasUnlockedMap(int mapId)
        {
            // Checks only the in-memory list, not the PlayerPrefs keys.
            return mapsIdUnlockBuyMoney.Contains(mapId);
        }
    }
}
