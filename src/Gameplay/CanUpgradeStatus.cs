/*
 * Result of TowerController.GetUpgradeEnable: the tower can upgrade, lacks money, or is already at
 * its last level.
 */
namespace Gameplay
{
	public enum CanUpgradeStatus
	{
		Upgrade,
		NotEnoughMoney,
		MaxUpgrade
	}
}
