using UnityEngine;

/// <summary>
/// The interface sounds, one AudioSource each. Nothing plays while the sound setting is off.
/// </summary>
public class UISoundManager : SingletonMonoBehaviour<UISoundManager>
{
    public AudioSource click;
    public AudioSource close;
    public AudioSource back;
    public AudioSource victory;
    public AudioSource defeat;

    public void PlayClick()
    {
        Play(click);
    }

    public void PlayClose()
    {
        Play(close);
    }

    public void PlayBack()
    {
        Play(back);
    }

    public void PlayVictory()
    {
        Play(victory);
    }

    public void PlayDefeat()
    {
        Play(defeat);
    }

    /// <summary>
    /// An instance made by Instance, with no scene object behind it, has no sources and stays
    /// silent.
    /// </summary>
    private void Play(AudioSource source)
    {
        if (Middle.Config.Instance.Sound && source != null)
        {
            source.Play();
        }
    }
}
