/*
 * Hands this effect back to the explosion pool under its prefab index id.
 */
using UnityEngine;

public class PoolMemberEffectExplosionController : MonoBehaviour
{
    public int id;
    public void ReturnPool()
    {
        SingletonMonoBehaviour<SpawnEffectExplosionController>.Instance.Push(this, id);
    }
}
