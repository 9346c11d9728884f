/*
 * Gives each T one shared instance. The instance is built with new T() the first time Instance is
 * read and is reused after that.
 */
using UnityEngine;

public abstract class Singleton<T> where T : new()
{
    private static T instance;
    public static T Instance
    {
        get
        {
            if ( instance == null )
            {
                instance = new T();
            }
            return instance;
        }
    }

    protected Singleton()
    {
    }
}
