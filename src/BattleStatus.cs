public enum BattleStatus
{
	Victory,
	Defeat
}
