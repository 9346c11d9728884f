/*
 * Hands out special weapon effects by weapon index, reusing a returned instance of that weapon's
 * prefab when there is one and creating one otherwise; Push returns instances to the shared pool.
 */
using UnityEngine;
using System.Collections.Generic;
using Gameplay;

public class SpawnSpecialWeaponEffectController : SingletonMonoBehaviour<SpawnSpecialWeaponEffectController>
{
    public List<PoolMemberSpecialWeaponEffectController> effectExplosionsFrefab = new List<PoolMemberSpecialWeaponEffectController>();
    public List<PoolMemberSpecialWeaponEffectController> poolEffectExplosion = new List<PoolMemberSpecialWeaponEffectController>();
    public GameObject Get(int weaponId)
    {
        // Checked before the pool. The pool is shared, so only an instance of this weapon's prefab
        // is reused.
        if (weaponId >= effectExplosionsFrefab.Count)
        {
            Debug.LogError("Chua keo frefab!");
            return null;
        }
        GameObject effectExplosion = null;
        if (effectExplosionsFrefab.Count > 0)
        {
            // Instantiate names copies after the prefab plus "(Clone)", so a prefab named Laser
            // matches Laser(Clone); the last match in the list is reused first.
            int indexLastPool = poolEffectExplosion.FindLastIndex(e => e.name == effectExplosionsFrefab[weaponId].name + "(Clone)");
            if (indexLastPool < 0)
            {
                effectExplosion = Instantiate(effectExplosionsFrefab[weaponId].gameObject);
                // A new copy starts with the prefab's rotation.
                effectExplosion.transform.eulerAngles = effectExplosionsFrefab[weaponId].transform.eulerAngles;
            }
            else
            {
                effectExplosion = poolEffectExplosion[indexLastPool].gameObject;
                poolEffectExplosion.RemoveAt(indexLastPool);
            }
            // Both reused and new instances are parented here and activated.
            effectExplosion.gameObject.transform.parent = transform;
            effectExplosion.gameObject.SetActive(true);
        }
        else
        {
            Debug.LogError("Need add prefabs for pool!");
        }

        return effectExplosion;
    }


    public void Push(PoolMemberSpecialWeaponEffectController effect)
    {

        // The instance's name, not a weapon index, decides which Get call can reuse it.
        poolEffectExplosion.Add(effect);
    }
}
