/*
 * Keeps a scene-wide reference in Current, creates random special weapon effects from prefabs, and
 * collects pushed effects in a list that Clear empties.
 */
using UnityEngine;
using Gameplay;
using System.Collections.Generic;

public class SpawnEffect : MonoBehaviour
{
    public static SpawnEffect Current { get; set; }

    public List<EffectsController> specialWeaponEffects = new List<EffectsController>();
    public List<GameObject> specialWeaponEffectsPrefab = new List<GameObject>();

    #region mono
    void Awake()
    {
        Current = this;
    }
    #endregion

    //spawn special weapon explosion
    public GameObject GetSpecialWeaponEffect()
    {
        // Integer Random.Range excludes the maximum, so any prefab index can be picked.
        int index = Random.Range(0, specialWeaponEffectsPrefab.Count);
        return Instantiate(specialWeaponEffectsPrefab[index]);
    }

    public void PushSpecialWeaponEffect(EffectsController effect)
    {
        specialWeaponEffects.Add(effect);
    }

    public void Clear()
    {
        specialWeaponEffects.Clear();
    }

}
