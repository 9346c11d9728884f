/*
 * Adds tower sounds for upgrade start, hellfire start, placement and denial to the attack sounds
 * of UnitSoundController. Awake clones the first three prefabs once under this object. Each play
 * method fires its clone only while MiddleDelivery's Sound flag is on. Denied clones its prefab on
 * every call instead. The inherited Update changes only the attack sound volumes, so these clones
 * keep their prefab volume.
 */
using Middle;
using UnityEngine;

public class TowerSoundController : UnitSoundController
{
    public AudioSource upgradeStartSfxPrefab;

    public AudioSource hellfireStartSfxPrefab;

    public AudioSource placeSfxPrefab;

    public AudioSource deniedSfxPrefab;

    private AudioSource upgradeStartEfx;
    private AudioSource hellfireStartEfx;
    private AudioSource placeSfx;
    private AudioSource deniedSfx;

    protected override void Awake()
    {
        // base.Awake runs first, so the attack sounds and the cached sound flag are ready before
        // the tower clones are made.
        base.Awake();
        upgradeStartEfx = Instantiate(upgradeStartSfxPrefab);
        upgradeStartEfx.transform.parent = transform;
        
        hellfireStartEfx = Instantiate( hellfireStartSfxPrefab );
        hellfireStartEfx.transform.parent = transform;
        
        placeSfx = Instantiate( placeSfxPrefab );
        placeSfx.transform.parent = transform;
    }

    public void StartUpgrade()
    {
        if ( upgradeStartEfx && MiddleDelivery.Instance.Sound )
        {
            upgradeStartEfx.Play();
        }
    }

    public void HellfireStart()
    {
        if (hellfireStartEfx && MiddleDelivery.Instance.Sound)
        {
            hellfireStartEfx.Play();
        }
    }

    public void Place()
    {
        if ( placeSfx && MiddleDelivery.Instance.Sound )
        {
            placeSfx.Play();
        }
    }

    /// <summary>
    /// Each call makes a new copy. When it plays, it is destroyed once its clip ends; otherwise at
    /// once.
    /// </summary>
    public void Denied()
    {
        deniedSfx = Instantiate( deniedSfxPrefab );

        if ( deniedSfx && MiddleDelivery.Instance.Sound )
        {
            deniedSfx.Play();
            Destroy( deniedSfx.gameObject, deniedSfx.clip.length );
        }
        else if ( deniedSfx )
        {
            Destroy( deniedSfx.gameObject );
        }
    }
}
