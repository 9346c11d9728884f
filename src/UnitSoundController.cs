/*
 * Base sound component for units. Awake clones each attack sound prefab as a child and caches the
 * Sound setting. PlayAttackEfx plays one clone at random, and Update copies the setting into every
 * clone's volume only on frames where it has changed.
 */
using Middle;
using UnityEngine;

public class UnitSoundController : MonoBehaviour
{

    public AudioSource[] attackEfxPrefab;

    protected AudioSource[] attackEfx;

    private bool lastSoundValue;
    private bool currentSoundValue;

    protected virtual void Awake()
    {
        attackEfx = new AudioSource[ attackEfxPrefab.Length];
        for ( int i = 0 ; i < attackEfxPrefab.Length ; i++ )
        {
            attackEfx[i] = Instantiate( attackEfxPrefab[i] );
            attackEfx[i].transform.parent = transform;
        }
        // Both flags start equal, so Update rewrites volumes only after the setting changes from
        // its value at Awake.
        currentSoundValue = Config.Instance.Sound;
        lastSoundValue = currentSoundValue;
    }

    public void PlayAttackEfx()
    {
        if ( attackEfx.Length == 0)
            return;

        int index = Random.Range(0, attackEfx.Length);
        if ( attackEfx[index])
        {
            attackEfx[index].Play();
            // Volume also comes from the cached flag here, which Update refreshes every frame.
            attackEfx[index].volume = currentSoundValue ? 1f : 0f;
        }
    }

    public void StopAttackEfx()
    {
        foreach ( AudioSource item in attackEfx )
        {
            item.Stop();
        }
    }


    protected virtual void Update()
    {
        if ( attackEfx == null )
            return;

        currentSoundValue = Config.Instance.Sound;

        if ( currentSoundValue != lastSoundValue )
        {
            foreach ( AudioSource item in attackEfx )
            {
                item.volume = currentSoundValue ? 1f : 0f;
            }
        }


        lastSoundValue = currentSoundValue;
    }
}
