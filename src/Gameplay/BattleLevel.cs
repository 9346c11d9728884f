namespace Gameplay
{
	/// <summary>
	/// The value is the enemy level and the star table index of the battle.
	/// </summary>
	public enum BattleLevel
	{
		Normal,
		Hard,
		Nightmare
	}
}
