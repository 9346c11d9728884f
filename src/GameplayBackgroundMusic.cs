/*
 * Plays looping background music picked by the map theme and sets its volume every frame to full
 * or silent from the Music setting.
 */
using UnityEngine;

public class GameplayBackgroundMusic : MonoBehaviour
{
    public MapTheme mapTheme;
    public AudioSource[] audioSources;
    private AudioSource audioSource;
    void Awake()
    {
        int mapThemeIndex = (int)mapTheme;
        // The theme's int value indexes audioSources, and an empty slot leaves audioSource null,
        // so no music plays.
        if (audioSources[mapThemeIndex] != null)
        {
            audioSource = Instantiate( audioSources[mapThemeIndex] );
            audioSource.volume = Middle.Config.Instance.Music ? 1 : 0;
            audioSource.loop = true;
            audioSource.Play();
        }
    }

    void Update()
    {
        UpdateVolume();
    }

    void UpdateVolume()
    {
        if ( audioSource != null )
        {
            audioSource.volume = Middle.Config.Instance.Music ? 1 : 0;
        }
    }
}
