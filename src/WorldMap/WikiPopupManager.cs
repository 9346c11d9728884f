/*
 * A singleton that holds the wiki's scroll views and shared content panel, which the tab
 * controllers reach through Instance. At startup it also sorts enemy ids into regular and boss
 * lists.
 */
using System.Collections.Generic;
using Parameter;
using UnityEngine;

namespace WorldMap
{
    public class WikiPopupManager : SingletonMonoBehaviour<WikiPopupManager>
    {
        
        public WikiScrollViewTowerController wikiScrollViewTowerController;
        public WikiScrollViewEnemyController wikiScrollViewEnemyController;
        public WikiScrollViewWeaponController wikiScrollViewWeaponController;
        
        public WikiItemContentController wikiItemContentController;
        public List<int> enemysId = new List<int>();
        public List<int> bossesId = new List<int>();
        // Start is called before the first frame update
        private void Start()
        {
            EnemyClassifying();
        }

        private void EnemyClassifying()
        {
            // Clearing first keeps the ids from doubling if the classification runs again.
            enemysId.Clear();
            bossesId.Clear();
            // Each index from 0 up to the enemy count goes into exactly one list, chosen by
            // GetIsBoss. For example, with 3 enemies where only index 1 is a boss, bossesId is [1]
            // and enemysId is [0, 2].
            for (var i = 0; i < EnemyParameter.Instance.GetNumberOfEnemy(); i++)
                if (EnemyParameter.Instance.GetIsBoss(i))
                    bossesId.Add(i);
                else
                    enemysId.Add(i);
        }
    }
}
