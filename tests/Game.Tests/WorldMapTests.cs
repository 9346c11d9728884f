/*
 * Covers the world map scene. The level popup gathers a difficulty, four towers and one special
 * weapon before a battle. The facts also cover locked maps and weapons, unlocking by stars, the
 * shop, the wiki tabs, credits, the Facebook link, the rate prompt, quitting and the start
 * conditions. Tests reach the map through ToWorldMap and set locks by seeding UserData or adding
 * TestConfigMono. They read results from the host log, the UI and the GameData and parameter
 * singletons. Expected names, prices and counts come from the parameter tables rather than from
 * literals.
 */
using System.Linq;
using Gameplay;
using Middle;
using Parameter;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WorldMapTests : HostTest
    {
        private const string P = "UIRoot/MapLevelPopup/";
        private const string W = "UIRoot/WikiPopup/";

        [Fact]
        public void SetupStartsBattleAndWeaponIsRemembered()
        {
            Run("add TestConfig TestConfigMono unlockAllMaps=true unlockAllWeapons=true");
            // Towers are clicked in the order 3, 0, 2, 1, which is the order later found in
            // towerIdsSelected. After the clicks on Weapon0, Weapon0 again and Weapon1, only the
            // weapon 1 icon is expected under SpecialWeaponSelected.
            ToWorldMap("click UIRoot/MapScrollView/Content/Map2", $"click {P}NightmareButton",
                $"click {P}SelectTowerGroup/Tower3", $"click {P}SelectTowerGroup/Tower0", $"click {P}SelectTowerGroup/Tower2",
                $"click {P}SelectTowerGroup/Tower1", $"click {P}SelectSkillGroup/Weapon0", "wait 1",
                $"click {P}SelectSkillGroup/Weapon0", $"click {P}SelectSkillGroup/Weapon1", "wait 1");
            Assert.Equal(new[] { "weapon_icon_1" }, Host.Find(P + "SpecialWeaponSelected").GetComponentsInChildren<UISprite>().Where(s => s.name == "Icon(Clone)").Select(s => s.spriteName));
            // The unselected weapon 0 icon is expected to be plain white.
            Assert.Equal(Color.white, Host.Find<UISprite>(P + "SelectSkillGroup/Weapon0/Icon").color);

            Assert.Contains("[Analytics] view: Gameplay", Run($"click {P}StartButton", "wait 2"));
            // Map index 2 is labelled "Mission 3", and GameData carries the map, difficulty and
            // weapon chosen in the popup.
            Assert.Equal("Mission 3", TextAt("Canvas/Top/MissionText"));
            GameData data = GameData.Instance;
            Assert.Equal((2, BattleLevel.Nightmare, 1), (data.MapID, data.BattleLevel, data.WeaponId));
            Assert.Equal(new[] { 3, 0, 2, 1 }, data.towerIdsSelected);

            // After the world map reloads and Map2 is opened again, the weapon icon is expected
            // back, so the chosen weapon survives the scene load.
            Run("load worldmap", "wait 2", "click UIRoot/MapScrollView/Content/Map2", "wait 2");
            Assert.NotNull(Host.Find(P + "SpecialWeaponSelected/Icon(Clone)"));
        }

        [Fact]
        public void LockedMapIgnoredAndLockedWeaponLeadsToShop()
        {
            // With fresh save data Map1 is locked, so the click opens no popup, while Map0 does
            // open it.
            ToWorldMap("click UIRoot/MapScrollView/Content/Map1");
            Assert.False(Shown(P));

            // Weapon 1 is locked here, so choosing it puts no icon into the selected slot and asks
            // to open the shop instead.
            Run("click UIRoot/MapScrollView/Content/Map0", $"click {P}SelectSkillGroup/Weapon1", "wait 1");
            Assert.Null(Host.Find(P + "SpecialWeaponSelected/Icon(Clone)"));
            Assert.True(Shown(P + "ConfirmOpenShopPopup"));

            Run($"click {P}ConfirmOpenShopPopup/YesButton");
            Assert.False(Shown(P + "ConfirmOpenShopPopup"));
            Assert.True(Shown("UIRoot/ShopPopup"));
        }

        [Fact]
        public void AreaOpensWithItsStarsOnlyAndATapAsksTheStore()
        {
            const string Map3 = "UIRoot/MapScrollView/Content/Map3";
            // With maps 0 to 2 at status 1, clicking Map3 asks the store about mission 3, logs it
            // as unpaid and keeps the lock shown.
            for (int i = 0; i < 3; i++) UserData.Instance.SetMapStatus(i, 1);
            Assert.Contains("[Store] mission 3: not paid, nothing unlocked", ToWorldMap("click " + Map3));
            Assert.True(Shown(Map3 + "/Lock"));
            Assert.False(Shown(P));

            // Raising map 2 to status 4 and reloading the scene is enough to unlock Map3 and let
            // it open the popup.
            UserData.Instance.SetMapStatus(2, 4);
            Run("load worldmap", "wait 2", "click " + Map3);
            Assert.False(Shown(Map3 + "/Lock"));
            Assert.True(Shown(P));
        }

        [Fact]
        public void ShopListsItemsAndPurchaseIsAnsweredUnpaid()
        {
            ToWorldMap("click UIRoot/ShopButton");
            // Each listed key must have a grid entry whose Name and Price labels match the
            // ShopParameter item with the same key.
            foreach (string key in new[] { "restore", "remove_ads", "buy_all", "update1_items", "weapon_1", "tower_8", "tower_13" })
            {
                ShopItem item = ShopParameter.Instance.GetShopItem(key);
                Assert.Equal((item.name, item.price), (TextAt($"UIRoot/ShopPopup/Grid/{key}/Name"), TextAt($"UIRoot/ShopPopup/Grid/{key}/Price")));
            }

            // The tower lock array is copied first, so the comparison after the unpaid purchase
            // proves that nothing was unlocked.
            bool[] before = UserData.Instance.GetTowerLockStatus().ToArray();
            Assert.Contains("[Store] tower 8: not paid", Run("click UIRoot/ShopPopup/Grid/tower_8"));
            Assert.Equal(before, UserData.Instance.GetTowerLockStatus());
            Assert.False(Shown("UIRoot/ShopPopup/Grid/tower_8/Bought"));
        }

        [Fact]
        public void WikiListsAndDetailsKeepSelectionPerTab()
        {
            // The last enemy index is treated as the boss, whose details are expected to contain
            // "Boss".
            int boss = EnemyParameter.Instance.GetNumberOfEnemy() - 1;
            ToWorldMap("click UIRoot/WikiButton", $"click {W}Tabs/TowerTab", "wait 1", $"click {W}TowerList/Content/Item3");
            // The tower list holds one child per tower in TowerParameter, and item 3 shows the
            // values of GetTowerParameter(3, 0) and GetPrice(3, 0).
            Assert.Equal(TowerParameter.Instance.GetNumberOfTower(), Host.Find(W + "TowerList/Content").transform.childCount);
            Assert.Equal(TowerParameter.Instance.GetTowerParameter(3, 0).name, TextAt(W + "Details/Name"));
            Assert.Contains("Price: " + TowerParameter.Instance.GetPrice(3, 0), TextAt(W + "Details/Info"));

            Run($"click {W}Tabs/EnemyTab", "wait 1");
            // Switching tabs hides the previous list, and the enemy tab opens with enemy 0 in the
            // details.
            Assert.False(Shown(W + "TowerList"));
            Assert.Equal(EnemyParameter.Instance.GetEnemyName(0), TextAt(W + "Details/Name"));
            Run($"click {W}EnemyList/Content/Item{boss}");
            Assert.Contains("Boss", TextAt(W + "Details/Info"));

            Run($"click {W}Tabs/WeaponTab", "wait 1", $"click {W}WeaponList/Content/Item1");
            Assert.Equal(WeaponParameter.Instance.GetWeaponDescription(1), TextAt(W + "Details/Description"));

            // Returning to a tab shows the item last picked in it, tower 3 and then the boss, so
            // each tab keeps its own selection.
            Run($"click {W}Tabs/TowerTab", "wait 1");
            Assert.Equal(TowerParameter.Instance.GetTowerParameter(3, 0).name, TextAt(W + "Details/Name"));
            Run($"click {W}Tabs/EnemyTab", "wait 1");
            Assert.Equal(EnemyParameter.Instance.GetEnemyName(boss), TextAt(W + "Details/Name"));
        }

        [Fact]
        public void CreditsOpenAndClose()
        {
            ToWorldMap("click UIRoot/CreditButton");
            Assert.True(Shown("UIRoot/CreditPopup"));
            Run("click UIRoot/CreditPopup");
            Assert.False(Shown("UIRoot/CreditPopup"));
        }

        [Fact]
        public void FacebookOpensAppLinkThenBrowserUnlessAppTookFocus()
        {
            ToWorldMap("click UIRoot/FacebookButton", "wait 1");
            Assert.Equal(2, Engine.OpenedUrls.Count);
            Assert.StartsWith("fb://page/", Engine.OpenedUrls[0]);
            Assert.StartsWith("http://facebook.com/", Engine.OpenedUrls[1]);

            Run("click UIRoot/FacebookButton", "focus off", "wait 1", "focus on");
            Assert.Equal(3, Engine.OpenedUrls.Count);
            Assert.StartsWith("fb://page/", Engine.OpenedUrls[2]);
        }

        [Theory]
        [InlineData("RateButton", 1)]
        [InlineData("NoButton", 0)]
        public void AskRateSavesRateOrNoButNotLater(string answer, int storePages)
        {
            // Later closes the prompt without storing anything, so Config.Instance.Rate is still
            // false when the prompt opens again.
            ToWorldMap("click UIRoot/RateButton", "click UIRoot/AskRatePopup/LaterButton", "click UIRoot/RateButton");
            Assert.False(Config.Instance.Rate);
            Run("click UIRoot/AskRatePopup/" + answer);
            Assert.True(Data.ReadWriteData.Instance.ReadRate());
            Assert.Equal(storePages, Engine.OpenedUrls.Count(url => url.StartsWith("market://details?id=")));
            Assert.False(Shown("UIRoot/AskRatePopup"));
        }

        [Fact]
        public void BackOpensQuitPopupNoClosesYesQuits()
        {
            // No closes the quit popup without a quit request. A second Back reopens it, and Yes
            // sets the request.
            ToWorldMap("click UIRoot/BackButton", "click UIRoot/QuitGamePopup/NoButton");
            Assert.False(Shown("UIRoot/QuitGamePopup"));
            Assert.False(Engine.QuitRequested);
            Run("click UIRoot/BackButton");
            Assert.True(Shown("UIRoot/QuitGamePopup"));
            Run("click UIRoot/QuitGamePopup/YesButton");
            Assert.True(Engine.QuitRequested);
        }

        [Fact]
        public void StartNeedsFullTowerSlotsAndWeaponAndLockedTowersStayOut()
        {
            string start = $"click {P}StartButton";
            // The Tower8 click does not add tower 8, so only towers 0, 1 and 2 fill slots. With
            // three of the four slots filled, Start does not log "start game".
            Assert.DoesNotContain("start game", ToWorldMap("click UIRoot/MapScrollView/Content/Map0",
                $"click {P}SelectTowerGroup/Tower8", $"click {P}SelectTowerGroup/Tower0", $"click {P}SelectTowerGroup/Tower1",
                $"click {P}SelectTowerGroup/Tower2", $"click {P}SelectSkillGroup/Weapon0", "wait 1", start));
            Assert.Equal(new[] { 0, 1, 2 }, GameData.Instance.towerIdsSelected);

            // Tower 3 fills the fourth slot, but Tower 4 does not enter the selection. Clicking
            // the selected weapon leaves no weapon chosen, so Start is still refused.
            Assert.DoesNotContain("start game", Run($"click {P}SelectTowerGroup/Tower3", $"click {P}SelectTowerGroup/Tower4",
                $"click {P}SpecialWeaponSelected", "wait 1", start));
            Assert.Equal(new[] { 0, 1, 2, 3 }, GameData.Instance.towerIdsSelected);

            // After the weapon is chosen again, clicking Slot0 removes tower 0 and leaves three
            // towers, so Start is refused once more.
            Assert.DoesNotContain("start game", Run($"click {P}SelectSkillGroup/Weapon0", "wait 1",
                $"click {P}TowerSelectedGroup/Slot0", start));
            // Tower 5 fills the free slot and Start succeeds. The remaining towers keep their
            // order, and the new one is appended, giving 1, 2, 3, 5.
            Assert.Contains("start game", Run($"click {P}SelectTowerGroup/Tower5", start));
            Assert.Equal(new[] { 1, 2, 3, 5 }, GameData.Instance.towerIdsSelected);
        }
    }
}
