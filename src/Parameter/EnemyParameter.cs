/*
 * Holds enemy stats in a two-level table, indexed first by enemy id and then by level, behind a
 * lazily created shared instance. Entries are added one at a time through SetEnemyParameter.
 * Getters check the indexes and otherwise return fixed fallbacks: -1, false, 100, 0, "_" or a new
 * Enemy. Per-enemy data such as the name, description, size and percents is taken from each
 * enemy's level 0 entry.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Parameter
{
    public class EnemyParameter  {

        private static EnemyParameter instance;

        public static EnemyParameter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EnemyParameter();
                }

                return instance;
            }
        }

        /// <summary>
        /// The outer index is the enemy id and the inner index is the level.
        /// </summary>
        List<List<Enemy>> listEnemy = new List<List<Enemy>>();

        public void SetEnemyParameter(Enemy enemy)
        {
            int totalEnemy = listEnemy.Count;
            // List.Insert accepts an index up to Count, so ids must arrive in order without gaps.
            // With 2 enemies stored, id 2 is accepted but id 3 throws; a new id's first entry must
            // also be level 0.
            if (totalEnemy <= enemy.id)
            {
                List<Enemy> lstEnemyLevel = new List<Enemy>();

                lstEnemyLevel.Insert(enemy.level, enemy);

                listEnemy.Insert(enemy.id, lstEnemyLevel);
            }
            else
            {
                List<Enemy> lstEnemyLevel = listEnemy[enemy.id];

                // Each level is inserted at its index; added in ascending order (0, 1, 2), each
                // one lands at the end.
                lstEnemyLevel.Insert(enemy.level, enemy);
            }
        }

        public Enemy GetEnemyParameter(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listEnemy[id][level];
            }

            // Out-of-range lookups get a default Enemy rather than null.
            return new Enemy();
        }

        public int GetHealth(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listEnemy[id][level].health;
            }

            return -1;
        }

        public float GetSpeed(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listEnemy[id][level].speed;
            }

            return -1;
        }

        public int GetValue(int id, int level)
        {
            if (CheckParameter(id, level))
            {
                return listEnemy[id][level].value;
            }

            return -1;
        }

        /// <summary>
        /// The boss flag is read from the enemy's level 0 entry.
        /// </summary>
        public bool GetIsBoss(int id)
        {
            if (CheckParameter(id, 0))
            {
                return listEnemy[id][0].isBoss;
            }

            return false;
        }

        /// <summary>
        /// Only the id range is checked, which is enough because SetEnemyParameter never stores an
        /// enemy without at least one level.
        /// </summary>
        internal string GetEnemyDescription(int enemyId)
        {
            if (enemyId>=0 && enemyId<listEnemy.Count)
            {
                return listEnemy[enemyId][0].decription;
            }
            return "_";
        }

        public int GetNumberOfEnemy()
        {
            return listEnemy.Count;
        }

        /// <summary>
        /// The level count comes from enemy 0.
        /// </summary>
        public int GetNumberOfLevel()
        {
            if (GetNumberOfEnemy() > 0)
            {
                return listEnemy[0].Count;
            }

            return 0;
        }

        public string GetEnemyName(int enemyId)
        {
            if (enemyId >= 0 && enemyId < listEnemy.Count)
            {
                return listEnemy[enemyId][0].name;
            }
            return "_";
        }

        public int GetSizePercent(int enemyId)
        {
            if (enemyId >= 0 && enemyId < listEnemy.Count)
            {
                return listEnemy[enemyId][0].sizePercent;
            }
            // Unknown ids give 100, unlike the other percent getters, which give 0.
            return 100;
        }

        bool CheckParameter(int id, int level)
        {
            // Thanks to the short-circuit ||, listEnemy[id] is only read once the id is known to
            // be below the enemy count.
            if (id >= GetNumberOfEnemy() || level >= listEnemy[id].Count)
            {
                return false;
            }
            return true;
        }

        public int GetHealthPercent(int enemyId)
        {
            if (enemyId >= 0 && enemyId < listEnemy.Count)
            {
                return listEnemy[enemyId][0].healthPercent;
            }
            return 0;
        }

        public int GetSpeedPercent(int enemyId)
        {
            if (enemyId >= 0 && enemyId < listEnemy.Count)
            {
                return listEnemy[enemyId][0].speedPercent;
            }
            return 0;
        }
    }
}
