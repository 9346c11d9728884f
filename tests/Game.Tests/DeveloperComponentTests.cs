/*
 * Exercises developer and test-only components by attaching them with Host command strings, then
 * reading back UI state through the HostTest helpers. Each fact starts from the host that the base
 * constructor boots, and the facts add their components by path or by direct AddComponent calls.
 */
using Xunit;

namespace Game.Tests
{
    public class DeveloperComponentTests : HostTest
    {
        private const string Popup = "UIRoot/MapLevelPopup/";

        [Fact]
        public void TestConfigMonoOpensEverything()
        {
            // The three unlock flags are set before the world map loads, so Map5 and the
            // high-numbered tower and weapon cells are expected to be unlocked in the popup that
            // the click opens.
            Run("add TestConfig TestConfigMono unlockAllMaps=true unlockAllTowers=true unlockAllWeapons=true",
                "load worldmap", "click UIRoot/MapScrollView/Content/Map5", "wait 1");
            Assert.False(Shown("UIRoot/MapScrollView/Content/Map5/Lock"));
            Assert.True(Shown(Popup + "SelectTowerGroup"));
            Assert.False(Shown(Popup + "SelectTowerGroup/Tower13/Lock"));
            Assert.False(Shown(Popup + "SelectSkillGroup/Weapon1/Lock"));
        }

        [Fact]
        public void GeneralPopupShowsItsText()
        {
            Run("load worldmap", "add UIRoot/General/Title UILabel", "add UIRoot/General/Content UILabel");
            // The controller is added only after both labels exist, because its tittle and content
            // fields are given as paths to them; the asserted texts are written into the labels
            // without any Show call.
            Run("add UIRoot/General GeneralPopupController tittle=UIRoot/General/Title content=UIRoot/General/Content");
            Assert.Equal("test", TextAt("UIRoot/General/Title"));
            Assert.Equal("dong tren \n dong duoi", TextAt("UIRoot/General/Content"));

            Run("add UIRoot/Shown/Title UILabel", "add UIRoot/Shown/Content UILabel");
            // The object is deactivated before the controller is attached, so Show is exercised on
            // an inactive popup, and the title is checked only after a short wait.
            Host.Find("UIRoot/Shown").SetActive(false);
            var popup = Host.Find("UIRoot/Shown").AddComponent<GeneralPopupController>();
            (popup.tittle, popup.content) = (Host.Find<UILabel>("UIRoot/Shown/Title"), Host.Find<UILabel>("UIRoot/Shown/Content"));
            popup.Show("Saved", "Your game is saved.");
            Run("wait 0.1");
            Assert.Equal("Saved", TextAt("UIRoot/Shown/Title"));
        }

        [Fact]
        public void LoggingComponents()
        {
            // Run joins the printed output of every command, so the search covers the log of both
            // the add and the wait.
            Assert.Contains("star: 4", Run("add ReadData TestReadData", "wait 0.1"));
            // Expects exactly "0" followed by a newline as the whole output of adding the tag
            // component.
            Assert.Equal("0\n", Run("add Tag TestGameObjectTag"));
        }

        [Fact]
        public void BattleComponents()
        {
            Battle();
            // Battle() with its defaults enters map 0 on Normal with towers 0 to 3 and weapon 0.
            // The cheat sets the money to 777 before a single tower is dragged in, and the money
            // label must read 777 after that placement.
            Run("add Cheat TestChooseTower money=777", "drag Canvas/TowerChooseGroup/Tower0 -1.2 -0.2", "wait 1");
            Assert.Single(Host.Find("SpawnTower").GetComponentsInChildren<Gameplay.TowerController>());
            Assert.Equal("777", TextAt("Canvas/Top/MoneyText"));

            Run("add Enemy SkeletonAnimation", "add Enemy TestEnemyColor");
            // The colour component is expected to set the skeleton's red channel to 255.
            Assert.Equal(255f, Host.Find<SkeletonAnimation>("Enemy").skeleton.r);

            // The endgame button passes its battleStatus parameter on, and the click spawns a
            // cloned EndGamePopup whose Status label shows that result.
            Run("add Canvas/TestEndgame TestEndgame battleStatus=Defeat", "click Canvas/TestEndgame", "wait 1");
            Assert.Equal("Defeat!", TextAt("Canvas/EndGamePopup(Clone)/Status"));
        }
    }
}
