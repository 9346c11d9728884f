/*
 * Adds randomly chosen explosion sounds to the attack sounds of UnitSoundController. Awake clones
 * each explosion prefab under this object, ExplosionEfx plays one clone while MiddleDelivery's
 * Sound flag is on, and every frame sets all the clones' volume from that flag.
 */
using Middle;
using UnityEngine;

public class BulletSoundController : UnitSoundController
{
    public AudioSource[] sfxExplosionPrefab;

    public AudioSource[] sfxExplosion;

    protected override void Awake()
    {
        base.Awake();
        sfxExplosion = new AudioSource[sfxExplosionPrefab.Length];
        for (int i = 0; i < sfxExplosionPrefab.Length ; i++)
        {
            sfxExplosion[i] = Instantiate(sfxExplosionPrefab[i]);
            sfxExplosion[i].transform.parent = transform;
        }
    }

    public void ExplosionEfx()
    {
        if (sfxExplosion.Length == 0)
            return;

        // The int overload of Random.Range excludes the upper bound, so with three clones aIndex
        // is 0, 1 or 2.
        int aIndex = Random.Range(0, sfxExplosion.Length);

        if (sfxExplosion[aIndex] && MiddleDelivery.Instance.Sound)
        {
            sfxExplosion[aIndex].Play();
        }
    }

    protected override void Update()
    {
        base.Update();
        UpdateVolume();
    }
    private void UpdateVolume()
    {
        float useSound = MiddleDelivery.Instance.Sound ? 1f : 0f;
        for (int i = 0; i < sfxExplosion.Length; i++)
        {
            sfxExplosion[i].volume = useSound;
        }
    }
}
