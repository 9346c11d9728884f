/*
 * Lazily created pass-through that lets callers reach Config, UserData and TowerParameter through
 * one object. Music, Sound and Vibation read and write Config's properties, so setting them also
 * persists the value and fires analytics. Tower and weapon unlock queries go to UserData, and
 * price and air-attack lookups go to TowerParameter.
 */
using Parameter;

namespace Middle
{
    public class MiddleDelivery
    {
        private static MiddleDelivery instance;

        public static MiddleDelivery Instance
        {
            get
            {
                if (instance == null)
                {
					instance = new MiddleDelivery();
                }
                return instance;
            }
        }

        public int GetSlotCount()
        {
            return Config.Instance.GetSlotCount();
        }

		/// <summary>
		/// UserData adopts the slot's lists by reference, so later changes made through UserData
		/// show in the Slot object.
		/// </summary>
		public void SetGameValue(Slot slot)
        {
            Config.Instance.SetAllValue(slot);
			UserData.Instance.SetAllValue(slot);
        }

        /// <summary>
        /// Sum of the numeric star statuses over all maps held by UserData.
        /// </summary>
        public int GetStarCount()
        {
            return UserData.Instance.StarCount;
        }

        public bool Music {
            get
            {
                return Config.Instance.Music;
            }
            set
            {
                Config.Instance.Music = value;
            }
        }

        public bool Sound
        {
            get
            {
                return Config.Instance.Sound;
            }
            set
            {
                Config.Instance.Sound = value;
            }
        }

		public bool Vibation
        {
            get
            {
                return Config.Instance.Vibration;
            }
            set
            {
                Config.Instance.Vibration = value;
            }
        }

        internal int GetPrice(int id, int level)
        {
            return TowerParameter.Instance.GetPrice(id, level);
        }

        /// <summary>
        /// Out-of-range ids log an error and read as locked (false).
        /// </summary>
        internal bool GetUnlockTowerStatus(int towerId)
        {
            return UserData.Instance.GetTowerUnlockStatus(towerId);
        }

        /// <summary>
        /// Out-of-range ids read as unlocked (true), unlike towers.
        /// </summary>
        internal bool GetUnlockWeaponStatus(int weaponId)
        {
            return UserData.Instance.GetWeaponLockStatus(weaponId);
        }

        internal bool GetIsAirAttack(int id)
        {
            return TowerParameter.Instance.GetIsAirAttack(id);
        }
    }
}
