/*
 * Clones the attack sound prefabs as UnitSoundController does, but under this object's parent when
 * it has one. The base Awake is not called, so the cached sound flag stays false until the first
 * Update reads the setting.
 */
using UnityEngine;

public class TowerEffectSoundController : UnitSoundController
{
    protected override void Awake()
    {
        attackEfx = new AudioSource[attackEfxPrefab.Length];
        for (int i = 0; i < attackEfxPrefab.Length; i++)
        {
            attackEfx[i] = Instantiate( attackEfxPrefab[i] );
            //use parent player
            if ( transform.parent != null )
            {
                attackEfx[i].transform.parent = transform.parent;
            }
            else
            {
                attackEfx[i].transform.parent = transform;
            }
        }
    }
}
