/*
 * Spawns each wave's enemies and recycles them through one pool per prefab index. StartWave starts
 * a delayed Spawn coroutine for each enemy in the wave's list, and Spawn takes a pooled or new
 * enemy and starts it running. The last enemy of a wave shows the next-wave button, while the last
 * enemy of the final wave marks the battle's last enemy. Reload stops pending spawns and returns
 * every active enemy this spawner created.
 */
using UnityEngine;
using Gameplay;
using System.Collections.Generic;
using System.Collections;



namespace Gameplay
{
    public class SpawnEnemy : SingletonMonoBehaviour<SpawnEnemy>
    {
        public static SpawnEnemy Current { get; set; }


        /// <summary>
        /// Running counter used only to give each enemy taken from Get a distinct name.
        /// </summary>
        private int count = 0;

        public List<GameObject> listEnemyPrefab = new List<GameObject>();
        /// <summary>
        /// Inner list i holds returned enemies made from listEnemyPrefab[i]; its size is fixed in
        /// Awake from the prefab count.
        /// </summary>
        private List<List<EnemyController>> pool = new List<List<EnemyController>>();

        /// <summary>
        /// Every enemy this spawner instantiated, pooled or not, so ReInsertPool can find the
        /// active ones.
        /// </summary>
        public List<GameObject> tempList = new List<GameObject>();

        #region Mono

        void Awake()
        {
            Current = this;
            ResetPool();
        }

        #endregion

        #region private function

        private void ResetPool()
        {
            pool.Clear();
            for (int i = 0; i < listEnemyPrefab.Count; ++i)
            {
                pool.Add(new List<EnemyController>());
            }
        }

        public void StartWave(int wave)
        {
            List<EnemyData> listEnemy = GameData.Instance.GetListEnemyWithWave(wave);
            int conutEnemy = listEnemy.Count;
            for (int i = 0; i < conutEnemy; ++i)
            {
                bool isLastEnemyInBattle = false;
                bool isLastEnemyInWave = false;
                EnemyData enemyData = listEnemy[i];
                int time = enemyData.time;

                int id = enemyData.id;
                int gate = enemyData.gate;
                // Only the final entry is flagged, e.g. with 5 total waves, wave 4 gives 4+1 >= 5
                // and so is last in battle, while earlier waves mark last in wave.
                if (i + 1 == conutEnemy)
                {
                    if (wave + 1 >= GameData.Instance.TotalWave)
                    {

                        isLastEnemyInBattle = true;
                    }
                    else
                    {
                        isLastEnemyInWave = true;
                    }
                }
                StartCoroutine(Spawn(wave, time, id, GameData.Instance.BattleLevel, gate, isLastEnemyInBattle, isLastEnemyInWave));
            }
        }

        private IEnumerator Spawn(int wave, int time, int id, BattleLevel level, int gate, bool lastEnemyInBattle, bool lastEnemyInWave)
        {

            // The delay is in milliseconds, e.g. 2500 waits 2.5 seconds, and every delay counts
            // from when StartWave ran.
            yield return new WaitForSeconds((float)time / 1000f);
            EnemyController enemy = Get(id);
            enemy.StartRun(id, (int)level, gate);
            if (lastEnemyInBattle)
            {
                GameData.Instance.IsLastEnemy = lastEnemyInBattle;
            }

            if (lastEnemyInWave)
            {


                // Tells the button whether the next wave holds any flying enemy.
                GameplayManager.Current.ShowStartWaveButton(IsFlyEnemyInWave(wave + 1));


            }

        }



        private bool IsFlyEnemyInWave(int wave)
        {
            if (wave >= GameData.Instance.TotalWave)
            {
                return false;
            }
            bool check = false;
            List<EnemyData> listEnemy = GameData.Instance.GetListEnemyWithWave(wave);
            foreach (EnemyData enemy in listEnemy)
            {
                int id = enemy.id;

                bool isFly = (Parameter.EnemyParameter.Instance.GetEnemyParameter(id, 0).isAir);

                if (isFly)
                {
                    check = true;
                }
            }
            return check;
        }

        private EnemyController Get(int id)
        {
            EnemyController enemy = null;
            if (id < listEnemyPrefab.Count)
            {

                if (pool[id].Count == 0)
                {
                    enemy =   Instantiate(listEnemyPrefab[id]).GetComponent<EnemyController>();
                    tempList.Add(enemy.gameObject);
                }
                else
                {
                    // Takes the most recently pooled enemy, removing it from the end of the list.
                    int index = pool[id].Count - 1;
                    enemy = pool[id][index];
                    pool[id].RemoveAt(index);

                    enemy.gameObject.SetActive(true);
                }
            }

            // Both new and reused enemies are parented here and have auto-destroy stopped.
            enemy.gameObject.transform.parent = transform;
            enemy.StopAutoDestroy();
            enemy.name = "Enemy_" + id + "_" + (count++);
            return enemy;
        }

        public void Push(EnemyController enemy, int id)
        {
            StartCoroutine(IEPushEnemy(enemy, id));
        }
        public IEnumerator IEPushEnemy(EnemyController enemy, int id)
        {
            // The enemy is hidden at once but added back to the pool only after 0.5 seconds, so
            // Get cannot hand it out in between; ids beyond the pool are dropped.
            enemy.gameObject.SetActive(false);

            yield return new WaitForSeconds(0.5f);
            if (id < pool.Count)
            {
                pool[id].Add(enemy);
            }
        }

        public void Clear()
        {
            pool.Clear();
        }

      
        public void StopWave() {
            // This also cancels any Push still inside its 0.5-second wait, since those coroutines
            // run on this component.
            StopAllCoroutines();
        }

        public void ReInsertPool()
        {
            foreach (GameObject g in tempList)
            {
                // Inactive ones are treated as already returned, and each active one returns
                // itself through ReturnPool.
                if (g.activeSelf)
                {
                    EnemyController enemy = g.GetComponent<EnemyController>();
                    enemy.ReturnPool();
                }
            }
        }
        public void Reload()
        {
            // Spawns are stopped first so no new enemy appears while the rest are being returned.
            StopWave();
            ReInsertPool();
        }
        internal void Remove(EnemyController enemyController)
        {
            // Drops the enemy both from its pool list and from the tracked instances.
            pool[enemyController.enemy.id].Remove(enemyController);
            tempList.Remove(enemyController.gameObject);
        }
        #endregion
    }

}
