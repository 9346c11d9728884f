using System.Collections.Generic;
using UnityEngine;
using WorldMap;

namespace Game
{
    public static class WorldMapScene
    {
        public const int TowerSlots = 4;

        public static void Build()
        {
            Common.Camera();
            Common.Sounds();

            GameObject root = Wire.Obj("UIRoot", (Transform)null);
            UIRootController uiRoot = Wire.Add<UIRootController>(root);
            Wire.Add<CanvasController>(root);
            Wire.Sprite(root, "Background");

            Maps(root);

            GameObject back = Wire.NguiButton(root, "BackButton", "BACK");
            Wire.Add<BackButtonController>(back);
            Wire.Add<CreditButtonController>(Wire.NguiButton(root, "CreditButton", "CREDITS"));
            Wire.Add<FacebookButtonController>(Wire.NguiButton(root, "FacebookButton", "FACEBOOK"));

            uiRoot.creditPopupController = Credits(root);
            uiRoot.quitGamePopupController = Common.QuitPopup<PanelQuitGamePopupController>(root, true);
            uiRoot.shopPopupController = Shop(root);
            AskRatePopupController askRate = AskRate(root);
            WikiPopupController wiki = Wiki(root);
            uiRoot.mapLevelPopupController = MapLevelPopup(root);

            Wire.NguiButton(root, "ShopButton", "SHOP", uiRoot.shopPopupController, "Open");
            Wire.NguiButton(root, "WikiButton", "WIKI", wiki, "Open");
            Wire.NguiButton(root, "RateButton", "RATE", askRate, "Open");

            GameObject canvas = Wire.Obj("Canvas", (Transform)null, typeof(Canvas));
            Common.LoadingScreen(canvas, false);
        }

        private static void Maps(GameObject root)
        {
            GameObject scroll = Wire.Obj("MapScrollView", root);
            MapScrollViewController scrollView = Wire.Add<MapScrollViewController>(scroll);
            GameObject content = Wire.Obj("Content", scroll);
            Wire.Set(scrollView, "content", content);

            var buttons = new List<MapButtonController>();
            for (int i = 0; i < Prefabs.MapCount; i++)
            {
                GameObject go = Wire.NguiButton(content, "Map" + i, "Mission " + (i + 1));
                Wire.At(go, 150 * i, 0);
                MapButtonController button = Wire.Add<MapButtonController>(go);
                button.mapId = i;
                Wire.Set(button, "lockIcon", Wire.Sprite(go, "Lock").gameObject);

                GameObject stars = Wire.Obj("Stars", go);
                StarsGroupController group = Wire.Add<StarsGroupController>(stars);
                var on = new List<GameObject>();
                for (int s = 0; s < 5; s++)
                {
                    on.Add(Wire.Sprite(stars, "Star" + s, "star_on").gameObject);
                }
                Wire.Set(group, "starsOn", on);
                Wire.Set(button, "starsGroupController", group);
                buttons.Add(button);
            }
            scrollView.listMapButton = buttons.ToArray();
        }

        private static ClosablePopupController Credits(GameObject root)
        {
            GameObject go = Wire.Obj("CreditPopup", root, typeof(UISprite));
            ClosablePopupController popup = Wire.Add<ClosablePopupController>(go);
            Wire.Label(go, "Title", "CREDITS");
            Wire.Label(go, "Text", "Design, code and art: the game's team.\nThanks for playing!");
            go.SetActive(false);
            return popup;
        }

        private static AskRatePopupController AskRate(GameObject root)
        {
            GameObject go = Wire.Obj("AskRatePopup", root, typeof(UISprite));
            AskRatePopupController popup = Wire.Add<AskRatePopupController>(go);
            Wire.Label(go, "Message", "Do you like the game? Rate it!");
            Wire.NguiButton(go, "RateButton", "RATE", popup, "OnClickRateButton");
            Wire.NguiButton(go, "LaterButton", "LATER", popup, "OnClickRemindLateButton");
            Wire.NguiButton(go, "NoButton", "NO, THANKS", popup, "OnClickNoButton");
            go.SetActive(false);
            return popup;
        }

        private static ClosablePopupController Shop(GameObject root)
        {
            GameObject go = Wire.Obj("ShopPopup", root, typeof(UISprite));
            ClosablePopupController popup = Wire.Add<ClosablePopupController>(go);
            Wire.Label(go, "Title", "SHOP");

            GameObject gridObject = Wire.Obj("Grid", go);
            GridShopItemController grid = Wire.Add<GridShopItemController>(gridObject);
            gridObject.GetComponent<UIGrid>().maxPerLine = 4;
            gridObject.GetComponent<UIGrid>().enabled = false;

            GameObject item = Wire.Obj("Item", gridObject, typeof(UISprite));
            ShopItemController shopItem = Wire.Add<ShopItemController>(item);
            Wire.Set(shopItem, "icon", Wire.Sprite(item, "Icon"));
            Wire.Set(shopItem, "nameLabel", Wire.Label(item, "Name"));
            Wire.Set(shopItem, "descriptionLabel", Wire.Label(item, "Description"));
            Wire.Set(shopItem, "priceLabel", Wire.Label(item, "Price"));
            Wire.Set(shopItem, "boughtIcon", Wire.Sprite(item, "Bought").gameObject);

            var sprites = new List<string>();
            var types = new List<ShopItemType>();
            var ids = new List<int>();
            void Item(ShopItemType type, int id, string sprite)
            {
                types.Add(type);
                ids.Add(id);
                sprites.Add(sprite);
            }
            Item(ShopItemType.Restore, 0, "shop_restore");
            Item(ShopItemType.RemoveAds, 0, "shop_remove_ads");
            Item(ShopItemType.BuyAll, 0, "shop_buy_all");
            Item(ShopItemType.Update1Items, 0, "shop_update1");
            Item(ShopItemType.Weapon, 1, "weapon_icon_1");
            for (int tower = 8; tower <= 13; tower++)
            {
                Item(ShopItemType.Tower, tower, "tower_icon_" + tower);
            }
            Wire.Set(grid, "itemsSpriteName", sprites);
            Wire.Set(grid, "shopItemsType", types);
            Wire.Set(grid, "itemsId", ids);
            Wire.Set(grid, "shopItemController", shopItem);
            go.SetActive(false);
            return popup;
        }

        private static MapLevelPopupController MapLevelPopup(GameObject root)
        {
            GameObject go = Wire.Obj("MapLevelPopup", root, typeof(UISprite));
            MapLevelPopupController popup = Wire.Add<MapLevelPopupController>(go);
            MapLevelGroupManager manager = Wire.Add<MapLevelGroupManager>(go);
            Wire.Set(popup, "missionLabel", Wire.Label(go, "MissionLabel"));
            Wire.Set(popup, "levelLabel", Wire.Label(go, "LevelLabel"));

            string[] levels = { "NormalButton", "HardButton", "NightmareButton" };
            for (int level = 0; level < levels.Length; level++)
            {
                GameObject button = Wire.NguiButton(go, levels[level], ((Gameplay.BattleLevel)level).ToString());
                LevelMapChoiceButtonController choice = Wire.Add<LevelMapChoiceButtonController>(button);
                choice.level = level;
                Wire.OnClick(button, popup, "OnClickLevelButton", choice);
            }

            GameObject start = Wire.NguiButton(go, "StartButton", "START", popup, "OnClickStartButton");
            Wire.Set(popup, "startButton", start.GetComponent<UISprite>());
            Wire.NguiButton(go, "CloseButton", "X", popup, "Close");

            // The towers to choose from, one per tower id.
            GameObject select = Wire.Obj("SelectTowerGroup", go);
            SelectTowerGroupController selectTowers = Wire.Add<SelectTowerGroupController>(select);
            var icons = new List<UISprite>();
            var locks = new List<GameObject>();
            for (int id = 0; id < Prefabs.TowerCount; id++)
            {
                GameObject tower = Wire.NguiButton(select, "Tower" + id, null, selectTowers, "OnClickTower", id);
                tower.GetComponent<UISprite>().spriteName = "tower_icon_" + id;
                icons.Add(tower.GetComponent<UISprite>());
                locks.Add(Wire.Sprite(tower, "Lock").gameObject);
            }
            Wire.Set(selectTowers, "towerIcons", icons);
            Wire.Set(selectTowers, "lockIcons", locks);
            manager.selectTowerGroupController = selectTowers;

            // The tower slots of the battle; a tap on a filled slot gives its tower back.
            GameObject selected = Wire.Obj("TowerSelectedGroup", go);
            TowerSlectedGroupController selectedTowers = Wire.Add<TowerSlectedGroupController>(selected);
            var slotIcons = new List<UISprite>();
            for (int slot = 0; slot < TowerSlots; slot++)
            {
                GameObject slotButton = Wire.NguiButton(selected, "Slot" + slot, null, selectedTowers, "OnClickSlot", slot);
                slotIcons.Add(Wire.Sprite(slotButton, "Icon"));
            }
            Wire.Set(selectedTowers, "slotIcons", slotIcons);
            manager.towerSlectedGroupController = selectedTowers;

            // The special weapons and the slot of the chosen one.
            GameObject skills = Wire.Obj("SelectSkillGroup", go);
            manager.selectSkillGroupController = Wire.Add<SelectSkillGroupController>(skills);
            for (int id = 0; id < Prefabs.WeaponCount; id++)
            {
                GameObject weapon = Wire.NguiButton(skills, "Weapon" + id, null);
                SelectWeaponButtonController button = Wire.Add<SelectWeaponButtonController>(weapon);
                button.id = id;
                button.icon = Wire.Sprite(weapon, "Icon", "weapon_icon_" + id).gameObject;
                button.lockIcon = Wire.Sprite(weapon, "Lock").gameObject;
            }
            GameObject weaponSlot = Wire.NguiButton(go, "SpecialWeaponSelected", null);
            SpecialWeaponSelectedButtonController weaponSelected = Wire.Add<SpecialWeaponSelectedButtonController>(weaponSlot);
            Wire.Set(weaponSelected, "label", Wire.Label(weaponSlot, "Label", "Special weapon").gameObject);
            manager.specialWeaponSelectedButtonController = weaponSelected;

            GameObject confirm = Wire.Obj("ConfirmOpenShopPopup", go, typeof(UISprite));
            ConfirmOpenShopPopupController confirmPopup = Wire.Add<ConfirmOpenShopPopupController>(confirm);
            Wire.Label(confirm, "Message", "This weapon is locked. Open the shop?");
            Wire.NguiButton(confirm, "YesButton", "YES", confirmPopup, "OnClickYesButton");
            Wire.NguiButton(confirm, "NoButton", "NO", confirmPopup, "OnClickNoButton");
            confirm.SetActive(false);
            popup.confirmOpenShopPoppupController = confirmPopup;

            go.SetActive(false);
            return popup;
        }

        private static WikiPopupController Wiki(GameObject root)
        {
            GameObject go = Wire.Obj("WikiPopup", root, typeof(UISprite));
            WikiPopupController popup = Wire.Add<WikiPopupController>(go);
            WikiPopupManager manager = Wire.Add<WikiPopupManager>(go);
            Wire.NguiButton(go, "CloseButton", "X", popup, "Close");

            GameObject tabs = Wire.Obj("Tabs", go);
            Wire.Add<ToggleGroupController>(tabs);
            Tab<WikiTowerTabController>(tabs, "TowerTab", "TOWERS");
            Tab<WikiEnenmyTabController>(tabs, "EnemyTab", "ENEMIES");
            Tab<WikiWeaponTabController>(tabs, "WeaponTab", "WEAPONS");
            Tab<WikiHellfireTabController>(tabs, "HellfireTab", "HELLFIRE");

            manager.wikiScrollViewTowerController = List<WikiScrollViewTowerController, WikiItemButton>(go, "TowerList");
            manager.wikiScrollViewEnemyController = List<WikiScrollViewEnemyController, WikiEnemyButtonController>(go, "EnemyList");
            manager.wikiScrollViewWeaponController = List<WikiScrollViewWeaponController, WikiWeaponButtonController>(go, "WeaponList");

            GameObject details = Wire.Obj("Details", go);
            WikiItemContentController content = Wire.Add<WikiItemContentController>(details);
            Wire.Set(content, "nameLabel", Wire.Label(details, "Name"));
            Wire.Set(content, "descriptionLabel", Wire.Label(details, "Description"));
            Wire.Set(content, "infoLabel", Wire.Label(details, "Info"));
            manager.wikiItemContentController = content;

            go.SetActive(false);
            return popup;
        }

        private static void Tab<T>(GameObject tabs, string name, string label) where T : WikiTabController
        {
            GameObject tab = Wire.NguiButton(tabs, name, null);
            T controller = Wire.Add<T>(tab);
            Wire.Add<ToggleMemberController>(tab);
            Wire.Set(controller, "buttonName", Wire.Label(tab, "Label", label));
        }

        private static TList List<TList, TItem>(GameObject popup, string name) where TList : WikiScrollView where TItem : WikiItemButton
        {
            GameObject go = Wire.Obj(name, popup);
            TList list = Wire.Add<TList>(go);
            GameObject content = Wire.Obj("Content", go);
            Wire.Add<ToggleGroupController>(content);
            GameObject item = Wire.Obj("Item", content, typeof(UISprite));
            TItem button = Wire.Add<TItem>(item);
            Wire.Add<ToggleMemberController>(item);
            Wire.Set(button, "icon", Wire.Sprite(item, "Icon"));
            Wire.Set(button, "selectedIcon", Wire.Sprite(item, "Selected").gameObject);
            Wire.Set(list, "item0", button);
            Wire.Set(list, "contend", content);
            go.SetActive(false);
            return list;
        }
    }
}
