/*
 * Each time it is enabled, mutes its audio source when sound is off in config, then returns itself
 * to the rocket explosion pool after timeLife seconds.
 */
using UnityEngine;
using System.Collections;
using Middle;
using Gameplay;

namespace Gameplay.Explosion
{
    public class RocketExplosion : MonoBehaviour
    {
        public float timeLife = 3;
        void OnEnable()
        {
            if (!Middle.Config.Instance.Sound)
            {
                if (GetComponent<AudioSource>() != null)
                    transform.GetComponent<AudioSource>().enabled = false;
            }
            // Runs on every enable, so a reused pooled instance schedules its own return again.
            StartCoroutine(PushToPool(timeLife));
        }


        private IEnumerator PushToPool(float deltaTime){
            yield return new WaitForSeconds(deltaTime);
            SpawnExplosion.Current.PushAirCraftRocketExplosion(gameObject);

        }
    }
}
