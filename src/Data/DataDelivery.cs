using System.Collections.Generic;
using Middle;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// Settings and slot progress kept in PlayerPrefs. Settings are 0/1 ints; each slot keeps its
    /// lists as comma-separated strings under keys prefixed with SLOT and the slot id. Its
    /// construction must not read Config.Instance, since Config's constructor reaches it.
    /// </summary>
    public class DataDelivery
    {
        private const string KeySound = "SOUND";
        private const string KeyMusic = "MUSIC";
        private const string KeyVibration = "VIBRATION";
        private const string KeyBlockAds = "BLOCK_ADS";
        private const string KeyBuyAll = "BUY_ALL";
        private const string KeyUpdate1 = "UPDATE1";
        private const string KeyRestore = "RESTORE";

        private const string KeySlot = "SLOT";
        private const string KeyMapStatus = "_MAP_STATUS";
        private const string KeyTowerUnlock = "_TOWER_UNLOCK";
        private const string KeyWeaponUnlock = "_WEAPON_UNLOCK";
        private const string KeyMapsBuyMoney = "_MAPS_BUY_MONEY";

        private static DataDelivery instance;

        public static DataDelivery Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DataDelivery();
                }
                return instance;
            }
        }

        public bool ReadSound()
        {
            return ReadBool(KeySound, true);
        }

        public bool ReadMusic()
        {
            return ReadBool(KeyMusic, true);
        }

        public bool ReadVibrate()
        {
            return ReadBool(KeyVibration, true);
        }

        public bool ReadBlockAd()
        {
            return ReadBool(KeyBlockAds, false);
        }

        public bool ReadBuyAll()
        {
            return ReadBool(KeyBuyAll, false);
        }

        public bool ReadUpdate1()
        {
            return ReadBool(KeyUpdate1, false);
        }

        public bool ReadRestore()
        {
            return ReadBool(KeyRestore, false);
        }

        public void WriteSound(bool value)
        {
            WriteBool(KeySound, value);
        }

        public void WriteMusic(bool value)
        {
            WriteBool(KeyMusic, value);
        }

        public void WriteVibration(bool value)
        {
            WriteBool(KeyVibration, value);
        }

        public void WriteBlockAds(bool value)
        {
            WriteBool(KeyBlockAds, value);
        }

        public void WriteBuyAll(bool value)
        {
            WriteBool(KeyBuyAll, value);
        }

        public void WriteUpdate1(bool value)
        {
            WriteBool(KeyUpdate1, value);
        }

        public void WriteRestore(bool value)
        {
            WriteBool(KeyRestore, value);
        }

        /// <summary>
        /// Loads the slot into the game, as ReadWriteData.ReadSlotData does.
        /// </summary>
        public void ReadSlotData(int id)
        {
            ReadWriteData.Instance.ReadSlotData(id);
        }

        /// <summary>
        /// Forgets the slot's progress, so the next read gives a new slot.
        /// </summary>
        public void DeleteSlotData(int id)
        {
            PlayerPrefs.DeleteKey(KeySlot + id + KeyMapStatus);
            PlayerPrefs.DeleteKey(KeySlot + id + KeyTowerUnlock);
            PlayerPrefs.DeleteKey(KeySlot + id + KeyWeaponUnlock);
            PlayerPrefs.DeleteKey(KeySlot + id + KeyMapsBuyMoney);
        }

        // The lists below are written for the slot UserData has selected.
        public void WriteMapStatus(List<MapStatus> mapStatus)
        {
            List<int> values = new List<int>();
            foreach (MapStatus item in mapStatus)
            {
                values.Add((int)item);
            }
            WriteList(KeyMapStatus, values);
        }

        public void WriteTowerLockStatus(List<bool> towerUnlockStatus)
        {
            WriteList(KeyTowerUnlock, ToInts(towerUnlockStatus));
        }

        public void WriteWeaponUlockStatus(List<bool> weaponUnlockStatus)
        {
            WriteList(KeyWeaponUnlock, ToInts(weaponUnlockStatus));
        }

        public void WriteMapsIdUnlockBuyMoney(List<int> mapsId)
        {
            WriteList(KeyMapsBuyMoney, mapsId);
        }

        /// <summary>
        /// Maps missing from storage get the first map playable and the rest locked.
        /// </summary>
        public List<MapStatus> ReadMapStatus(int slotId, int mapCount)
        {
            List<int> stored = ReadList(slotId, KeyMapStatus);
            List<MapStatus> mapStatus = new List<MapStatus>();
            for (int i = 0; i < mapCount; i++)
            {
                if (i < stored.Count)
                {
                    mapStatus.Add((MapStatus)stored[i]);
                }
                else
                {
                    mapStatus.Add(i == 0 ? MapStatus.ZeroStar : MapStatus.Lock);
                }
            }
            return mapStatus;
        }

        public List<bool> ReadTowerLockStatus(int slotId, List<bool> defaultStatus)
        {
            return ReadBoolList(slotId, KeyTowerUnlock, defaultStatus);
        }

        public List<bool> ReadWeaponUnlockStatus(int slotId, List<bool> defaultStatus)
        {
            return ReadBoolList(slotId, KeyWeaponUnlock, defaultStatus);
        }

        public List<int> ReadMapsIdUnlockBuyMoney(int slotId)
        {
            return ReadList(slotId, KeyMapsBuyMoney);
        }

        private bool ReadBool(string key, bool defaultValue)
        {
            return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
        }

        private void WriteBool(string key, bool value)
        {
            PlayerPrefs.SetInt(key, value ? 1 : 0);
        }

        private List<bool> ReadBoolList(int slotId, string key, List<bool> defaultStatus)
        {
            List<int> stored = ReadList(slotId, key);
            List<bool> status = new List<bool>();
            for (int i = 0; i < defaultStatus.Count; i++)
            {
                status.Add(i < stored.Count ? stored[i] == 1 : defaultStatus[i]);
            }
            return status;
        }

        private List<int> ToInts(List<bool> values)
        {
            List<int> ints = new List<int>();
            foreach (bool value in values)
            {
                ints.Add(value ? 1 : 0);
            }
            return ints;
        }

        private List<int> ReadList(int slotId, string key)
        {
            List<int> values = new List<int>();
            string text = PlayerPrefs.GetString(KeySlot + slotId + key, string.Empty);
            if (text.Length > 0)
            {
                foreach (string item in text.Split(','))
                {
                    values.Add(int.Parse(item));
                }
            }
            return values;
        }

        private void WriteList(string key, List<int> values)
        {
            PlayerPrefs.SetString(KeySlot + UserData.Instance.SlotIdSelecting + key, string.Join(",", values));
        }
    }
}
