namespace Gameplay
{
	/// <summary>
	/// How the tower popup shows damage: per shot, per second, or per volley of bullets.
	/// </summary>
	public enum DamageViewType
	{
		DmgOneBullet,
		DmgPerSecend,
		DmgOneShoot
	}
}
