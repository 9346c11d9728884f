/// <summary>
/// The value indexes GameplayBackgroundMusic.audioSources.
/// </summary>
public enum MapTheme
{
	Forest,
	Desert,
	Snow
}
