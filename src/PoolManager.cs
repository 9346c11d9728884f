/*
 * Singleton base component with empty virtual Get and Push methods for pools to override.
 */
using UnityEngine;

public class PoolManager : SingletonMonoBehaviour<PoolManager> {

    public virtual void Get()
    {
        
    }
    public virtual void Push()
    {

    }
}
