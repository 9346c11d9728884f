/*
 * Holds the tower stats in one shared table that is created on first use. SetTowerParameter fills
 * the table one Tower at a time, and the getters read it. Every getter first checks id and level
 * with CheckParameter. When the check fails, the stat getters return -1, GetTowerParameter returns
 * a new empty Tower and GetIsAirAttack returns false.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    /// <summary>
    /// Tower stats indexed by [id][level]. Ids and levels must arrive in ascending order, since
    /// List.Insert throws past the current count.
    /// </summary>
    public class TowerParameter
    {

        private static TowerParameter instance;

        public static TowerParameter Instance
        {
            get
            {
                // The table is made on the first read of Instance, and every later read returns
                // that same object.
                if (instance == null)
                {
                    instance = new TowerParameter();
                }

                return instance;
            }
        }

        List<List<Tower>> listTower = new List<List<Tower>>();

        public void SetTowerParameter(Tower tower)
        {
            // A new id starts its level list with this entry. Its first entry must be level 0,
            // because Insert into an empty list accepts only index 0.
            if (listTower.Count <= tower.id)
            {
                List<Tower> lstTowerLevel = new List<Tower>();

                lstTowerLevel.Insert(tower.level, tower);

                listTower.Insert(tower.id, lstTowerLevel);
            }
            else
            {
                // For an id already in the table, Insert shifts any entries at or after this level
                // up by one, so a repeated level pushes the earlier entry to the next slot.
                listTower[tower.id].Insert(tower.level, tower);
            }
        }

        public Tower GetTowerParameter(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level];
            }

            // When the id or level is out of range, the result is a Tower with every field at its
            // default, not null.
            return new Tower();
        }

        public int GetDamage(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level].damage;
            }

            // Here and in the getters below, -1 stands for an unknown id or level and is not a
            // real stat.
            return -1;
        }

        public int GetPrice(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level].price;
            }

            return -1;
        }

        public int GetRangeMax(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level].attackRangeMax;
            }

            return -1;
        }

        public int GetRangeMin(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level].attackRangeMin;
            }

            return -1;
        }

        public int GetSize(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listTower[id][level].size;
            }

            return -1;
        }

        /// <summary>
        /// The air flag is read from level 0.
        /// </summary>
        public bool GetIsAirAttack(int id)
        {
            if (CheckParameter(id, 0))
            {
                return listTower[id][0].isAirAttack;
            }

            return false;
        }

        public int GetNumberOfTower()
        {
            return listTower.Count;
        }

        /// <summary>
        /// The level count comes from tower 0 and bounds every id.
        /// </summary>
        public int GetNumberOfLevel()
        {
            if (GetNumberOfTower() > 0)
            {
                return listTower[0].Count;
            }

            return 0;
        }

        bool CheckParameter(int id, int level)
        {
            // The order of the tests matters: listTower[id] is read only after id is known to lie
            // between 0 and Count-1.
            if (id < 0 || level < 0 || id >= GetNumberOfTower() || level >= listTower[id].Count)
            {
                return false;
            }
            return true;
        }
    }
}
