/*
 * Returns this effect to the special weapon pool on request, and also on every frame while a
 * restart is flagged.
 */
using UnityEngine;
using Gameplay;

public class PoolMemberSpecialWeaponEffectController : MonoBehaviour
{
    public void ReturnPool()
    {
        SingletonMonoBehaviour<SpawnSpecialWeaponEffectController>.Instance.Push(this);
    }

    private void Update()
    {
        if (GameData.Instance.isRestart)
        {
            ReturnPool();
        }
    }
}
