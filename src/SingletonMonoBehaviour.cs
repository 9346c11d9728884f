/*
 * On the first read, Instance looks for a loaded T and caches it. If there is none, it creates a
 * GameObject named after the type and adds a fresh T to it.
 */
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour
    where T : MonoBehaviour
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if ( instance == null )
            {
                instance = (T) FindObjectOfType( typeof( T ) );

                if ( instance == null )
                {
                    instance = new GameObject().AddComponent<T>();
                    instance.gameObject.name = instance.GetType().Name;
                }
            }
            return instance;
        }
    }
}
