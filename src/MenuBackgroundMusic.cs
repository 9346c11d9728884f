/*
 * Keeps one menu music player that survives scene loads. The first read of Instance creates a bare
 * GameObject holding this component. The first Play loads the music prefab by name from Resources
 * and parents it here, and later calls resume it if it has stopped.
 */
using UnityEngine;
using GeneralVariable;

public class MenuBackgroundMusic : MonoBehaviour
{
    public AudioSource music;

    private static MenuBackgroundMusic instance;
    public static MenuBackgroundMusic Instance
    {
        get
        {
            if ( instance == null )
            {
                instance = new GameObject().AddComponent<MenuBackgroundMusic>();
            }
            return instance;
        }
    }
    void Start()
    {
        // The music is parented under this object, so it survives scene changes too.
        DontDestroyOnLoad( gameObject );
    }

    public void Play()
    {
        if ( music )
        {
            if ( !music.isPlaying )
            {
                music.Play();
            }
        }
        else
        {
            GameObject aMusic = Instantiate( Resources.Load( PrefabName.Instance.GetMenuBackgroundMusicPrefabName() ) ) as GameObject;
            music = aMusic.GetComponent<AudioSource>();
            music.Play();
            music.transform.parent = transform;
        }
        // Volume follows the Music setting on every Play, whether the source is new or reused.
        music.volume = Middle.Config.Instance.Music ? 1 : 0;
    }

    public void Stop()
    {
        if ( music )
        {
            // Once the object is gone, the Unity null check on music fails, so the next Play loads
            // a fresh copy.
            Destroy( music.gameObject );
        }
    }

    public void TurnOff()
    {
        if ( music )
        {
            music.Pause();
        }
    }

    public void TurnOn()
    {
        if ( music )
        {
            music.UnPause();
            // Volume is set to full here without reading the Music setting.
            music.volume = 1f;
        }
    }
}
