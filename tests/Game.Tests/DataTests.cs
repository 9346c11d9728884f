/*
 * Checks that Config and UserData values survive Host.Boot, and tests the rules for map stars,
 * star thresholds and per-level parameter lookups. Settings and progress are changed and the host
 * is rebooted; then the values, the music volume and the world-map locks must come back as they
 * were set.
 */
using Middle;
using Parameter;
using Xunit;

namespace Game.Tests
{
    public class DataTests : HostTest
    {
        [Fact]
        public void SettingsAndProgressSurviveRestart()
        {
            Config.Instance.Sound = false;
            Config.Instance.Music = false;
            Config.Instance.Vibration = false;
            Config.Instance.BlockAds = true;
            Config.Instance.Rate = true;
            // Four stars on map 0 also unlocks map 1 at zero stars.
            UserData.Instance.SetMapStatus(0, 4);
            UserData.Instance.SetTowerLockStatus(9, true);
            UserData.Instance.SetWeaponLockStatus(1);
            Host.Boot();
            Config c = Config.Instance;
            Assert.Equal(new[] { false, false, false, true, true }, new[] { c.Sound, c.Music, c.Vibration, c.BlockAds, c.Rate });
            Assert.Equal(MapStatus.FourStar, UserData.Instance.GetMapStatus(0));
            Assert.Equal(MapStatus.ZeroStar, UserData.Instance.GetMapStatus(1));
            // The saved Music=false mutes the menu music on boot.
            Assert.Equal(0f, MenuBackgroundMusic.Instance.music.volume);
            Run("load worldmap", "click UIRoot/MapScrollView/Content/Map0", "wait 1");
            Assert.False(Shown("UIRoot/MapLevelPopup/SelectTowerGroup/Tower9/Lock"));
            // Only tower 9 was unlocked, so tower 10 keeps its lock.
            Assert.True(Shown("UIRoot/MapLevelPopup/SelectTowerGroup/Tower10/Lock"));
            Assert.False(Shown("UIRoot/MapLevelPopup/SelectSkillGroup/Weapon1/Lock"));
        }

        [Fact]
        public void Rules()
        {
            UserData u = UserData.Instance;
            u.SetMapStatus(0, 3);
            // A lower result never overwrites a better one, so map 0 stays at three stars.
            u.SetMapStatus(0, 1);
            u.SetMapStatus(1, 2);
            Assert.Equal(MapStatus.ThreeStar, u.GetMapStatus(0));
            Assert.Equal(MapStatus.ZeroStar, u.GetMapStatus(2));
            // Clearing map 1 opens map 2 at zero stars, while map 3 stays locked.
            Assert.Equal(MapStatus.Lock, u.GetMapStatus(3));
            // StarCount sums the best results: 3 + 2 = 5.
            Assert.Equal(5, u.StarCount);

            StarParameter s = StarParameter.Instance;
            // For map 0 the second argument gives 3 stars at 90, 2 at 89, 1 at 49 and 0 at 0. Maps
            // 1 and 2 reach 4 and 5 stars at 100.
            Assert.Equal(new[] { 3, 2, 1, 0 }, new[] { s.GetStar(0, 90), s.GetStar(0, 89), s.GetStar(0, 49), s.GetStar(0, 0) });
            Assert.Equal(new[] { 4, 3 }, new[] { s.GetStar(1, 100), s.GetStar(1, 99) });
            Assert.Equal(new[] { 5, 4 }, new[] { s.GetStar(2, 100), s.GetStar(2, 96) });
        }

        [Fact]
        public void LevelsPastAnIdsOwnListFallBack()
        {
            // The current counts serve as fresh ids, so each entry added next belongs to a new id
            // that defines only level 0.
            int enemy = EnemyParameter.Instance.GetNumberOfEnemy(), tower = TowerParameter.Instance.GetNumberOfTower();
            EnemyParameter.Instance.SetEnemyParameter(new Enemy { id = enemy, level = 0, health = 9 });
            TowerParameter.Instance.SetTowerParameter(new Tower { id = tower, level = 0, damage = 7 });
            // A level past the id's own list gives -1.
            Assert.Equal((9, -1), (EnemyParameter.Instance.GetHealth(enemy, 0), EnemyParameter.Instance.GetHealth(enemy, 1)));
            Assert.Equal((7, -1), (TowerParameter.Instance.GetDamage(tower, 0), TowerParameter.Instance.GetDamage(tower, 1)));
        }
    }
}
