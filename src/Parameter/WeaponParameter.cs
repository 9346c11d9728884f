/*
 * A shared list of weapon stats, indexed by weapon id. SetWeaponParameter appends a weapon only
 * when its id is not below the current count. Getters range-check the id and return fallbacks for
 * unknown ids: "--" for text, 0 for numbers and 500 for the unlock price.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    public class WeaponParameter : Singleton<WeaponParameter>
    {
        private List<Weapon> listWeapon = new List<Weapon>();

        bool CheckId(int weaponId)
        {
            return weaponId >= 0 && weaponId < listWeapon.Count;
        }

        public void SetWeaponParameter(Weapon weapon)
        {
            int totalWeapon = listWeapon.Count;
            // The weapon is appended at the end whatever its id, so list index equals id only when
            // ids arrive as 0, 1, 2… With 2 weapons stored, id 5 lands at index 2, and a repeated
            // id 1 is dropped.
            if (totalWeapon <= weapon.id)
            {
                listWeapon.Add(weapon);
            }
        }

        public string GetWeaponName(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].name;
            }
            return "--";
        }

        public string GetWeaponDescription(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].decription;
            }

            return "--";
        }

        public int GetWeaponRange(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                // The range comes from the aoe field.
                return listWeapon[weaponId].aoe;
            }

            return 0;
        }

        public int GetWeaponDamage(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].damage;
            }

            return 0;
        }

        public int GetWeaponCooldownTime(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].cooldownTime;
            }

            return 0;
        }

        public int GetWeaponActivationTime(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].activationTime;
            }

            return 0;
        }

        public int GetWeaponBeforeActiveTime(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                // The before-active time comes from the delayTime field.
                return listWeapon[weaponId].delayTime;
            }

            return 0;
        }

        public int GetWeaponSlowPercent(int weaponId)
        {
            if (weaponId < listWeapon.Count && weaponId >= 0)
            {
                return listWeapon[weaponId].slowPercent;
            }

            return 0;
        }

        public int GetMoneyToUnlock(int weaponId)
        {
            if (CheckId(weaponId))
            {
                return listWeapon[weaponId].moneyToUnlock;
            }

            // Unknown ids report a price of 500 rather than 0.
            return 500;
        }

        internal int GetNumberOfWeapon()
        {
            // Valid ids run from 0 to this count minus one.
            if (listWeapon == null)
            {
                return 0;
            }
            return listWeapon.Count;
        }
    }
}
