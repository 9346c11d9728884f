/*
 * Builds the gameplay scene from code: the camera with pinch zoom, sound managers, the wave data
 * reader, the gameplay manager, the pooled spawners, and then the HUD canvas. Each object is made
 * with Wire.Obj and given a component through Wire.Add. Public fields are assigned directly, while
 * other fields are set by name through Wire.Set, often with prefabs from Prefabs. The HUD builders
 * return their controllers so CanvasController and GameplayManager end up holding them. Popups,
 * the gift box and the info panel start inactive, while the loading screen starts shown.
 */
using System.Collections.Generic;
using DG.Tweening;
using Gameplay;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public static class GameplayScene
    {
        public static void Build()
        {
            Camera camera = Common.Camera();
            // The zoom component is given the background's width and height in world units.
            PinchZoom zoom = Wire.Add<PinchZoom>(camera.gameObject);
            zoom.widthBG = 12.8f;
            zoom.heightBG = 7.2f;

            Common.Sounds();
            GameObject enemySoundObject = Wire.Obj("EnemySoundManager", (Transform)null);
            EnemySoundManager enemySounds = Wire.Add<EnemySoundManager>(enemySoundObject);
            // Two death clips are stored as an array. Boss events each get a single clip.
            enemySounds.deadEfx = new[] { Art.Sound(enemySoundObject, "Dead0", 0.5f), Art.Sound(enemySoundObject, "Dead1", 0.5f) };
            enemySounds.bossDeadEfx = Art.Sound(enemySoundObject, "BossDead", 1.5f);
            enemySounds.bossDeathVoice = Art.Sound(enemySoundObject, "BossDeathVoice", 1.5f);
            enemySounds.bossSpawn = Art.Sound(enemySoundObject, "BossSpawn", 1.5f);

            Wire.Add<Gameplay.Data.ReadDataWave>(Wire.Obj("ReadDataWave", (Transform)null));

            GameObject managerObject = Wire.Obj("GameplayManager", (Transform)null);
            GameplayManager manager = Wire.Add<GameplayManager>(managerObject);
            // These fields are set by name through Wire.Set rather than by direct assignment.
            Wire.Set(manager, "prefabSpecialWeaponCycle", Prefabs.WeaponCycle);
            Wire.Set(manager, "prefabTowerRange", Prefabs.TowerRange);

            // Every spawner gets its own List copy of the prefab collection, so changes made by a
            // spawner do not touch Prefabs.
            Wire.Add<SpawnEnemy>(Wire.Obj("SpawnEnemy", (Transform)null)).listEnemyPrefab = new List<GameObject>(Prefabs.Enemies);
            Wire.Add<SpawnTower>(Wire.Obj("SpawnTower", (Transform)null)).listTowerPrefab = new List<GameObject>(Prefabs.Towers);
            Wire.Add<SpawnBullet>(Wire.Obj("SpawnBullet", (Transform)null));
            Wire.Set(Wire.Add<PoolFilled>(Wire.Obj("PoolFilled", (Transform)null)), "prefabFilled", Prefabs.Filled);
            // The field name effectExplosionsFrefab is used as it stands in all four explosion
            // spawners.
            Wire.Add<SpawnBulletExplosionController>(Wire.Obj("SpawnBulletExplosion", (Transform)null)).effectExplosionsFrefab =
                new List<BulletExplosionController>(Prefabs.BulletExplosions);
            Wire.Add<SpawnEnemyExplosionController>(Wire.Obj("SpawnEnemyExplosion", (Transform)null)).effectExplosionsFrefab =
                new List<EnemyExplosionController>(Prefabs.EnemyExplosions);
            Wire.Add<SpawnEffectExplosionController>(Wire.Obj("SpawnEffectExplosion", (Transform)null)).effectExplosionsFrefab =
                new List<PoolMemberEffectExplosionController>(Prefabs.EffectExplosions);
            Wire.Add<SpawnSpecialWeaponEffectController>(Wire.Obj("SpawnSpecialWeaponEffect", (Transform)null)).effectExplosionsFrefab =
                new List<PoolMemberSpecialWeaponEffectController>(Prefabs.WeaponEffects);
            Wire.Add<SpawnExplosion>(Wire.Obj("SpawnExplosion", (Transform)null));

            // The HUD is built last, and its start-wave button is handed back to the manager.
            manager.startWaveButton = Hud(manager);
        }

        /// <summary>
        /// The canvas gets a CanvasController, and every HUD part is created under it. Each part's
        /// controller is stored on the CanvasController, except the tower and weapon choices and
        /// the video popup, which are only parented.
        /// </summary>
        private static StartWaveButton Hud(GameplayManager manager)
        {
            GameObject canvas = Wire.Obj("Canvas", (Transform)null, typeof(Canvas));
            CanvasController hud = Wire.Add<CanvasController>(canvas);
            Wire.Set(hud, "prefabSetting", Prefabs.SettingPopup);
            Wire.Set(hud, "prefabEndgame", Prefabs.EndGamePopup);

            GameObject top = Wire.Obj("Top", canvas);
            hud.missonMessage = Wire.Text(top, "MissionText");
            hud.mapLevelMessage = Wire.Text(top, "LevelText");
            hud.waveMessage = Wire.Text(top, "WaveText");
            hud.moneyMessage = Wire.Text(top, "MoneyText");
            hud.heathMessage = Wire.Text(top, "HealthText");

            GameObject healthBar = Wire.Obj("HealthBar", canvas);
            HeathsBarController hearts = Wire.Add<HeathsBarController>(healthBar);
            // Twenty heart images are created, and their objects are added to the bar in order, so
            // index i holds Heart i.
            for (int i = 0; i < 20; i++)
            {
                hearts.heathsItem.Add(Wire.Image(healthBar, "Heart" + i, "heart").gameObject);
            }
            hud.heathsBarController = hearts;

            GameObject pause = Wire.Button(canvas, "PauseButton", null);
            // The fade runs to 0.3 alpha over 0.5 s and back, because Yoyo with loops = -1 repeats
            // without end. With autoPlay off, nothing blinks until the tween is started.
            DOTweenAnimation blink = Wire.Add<DOTweenAnimation>(pause);
            blink.animationType = DOTweenAnimation.AnimationType.Fade;
            blink.endValueFloat = 0.3f;
            blink.duration = 0.5f;
            blink.loops = -1;
            blink.loopType = LoopType.Yoyo;
            blink.autoPlay = false;
            PauseButtonController pauseButton = Wire.Add<PauseButtonController>(pause);
            Wire.Set(pauseButton, "pauseIcon", Wire.Image(pause, "PauseIcon").gameObject);
            Wire.Set(pauseButton, "resumeIcon", Wire.Image(pause, "ResumeIcon").gameObject);
            hud.pauseButtonController = pauseButton;

            // The speed button is built from a Text and a Button on one object instead of through
            // Wire.Button, and it starts with the label "X1".
            GameObject speed = Wire.Obj("SpeedButton", canvas, typeof(Text), typeof(Button));
            speed.GetComponent<Text>().text = "X1";
            hud.speedButtonController = Wire.Add<SpeedButtonController>(speed);

            Wire.Add<SettingButtonController>(Wire.Button(canvas, "SettingButton", "SETTINGS"));

            StartWaveButton startWave = StartWave(canvas);
            TowerChoice(canvas);
            WeaponChoice(canvas);
            hud.upgradeTowerPopupController = UpgradePopup(canvas);
            RewardedVideo(canvas);
            // The loading screen is the last child added and starts shown.
            Common.LoadingScreen(canvas, true);
            return startWave;
        }

        /// <summary>
        /// Wire.Button wires the inner button's click to StartWaveButton.OnClick. The same inner
        /// button then hosts the icon, the time text and the two spinning circles.
        /// </summary>
        private static StartWaveButton StartWave(GameObject canvas)
        {
            GameObject go = Wire.Obj("StartWaveButton", canvas);
            StartWaveButton startWave = Wire.Add<StartWaveButton>(go);
            GameObject button = Wire.Button(go, "Button", null, startWave, "OnClick");
            Wire.Set(startWave, "button", button);
            Wire.Set(startWave, "flyIcon", Wire.Image(button, "FlyIcon").gameObject);
            Wire.Set(startWave, "timeText", Wire.Text(button, "Time"));
            CycleBoundStartWaveButtonController cycle = Wire.Add<CycleBoundStartWaveButtonController>(button);
            cycle.circle1 = Circle(button, "Circle1", 360f);
            cycle.circle2 = Circle(button, "Circle2", -360f);
            Wire.Set(startWave, "cycleBoundStartWaveButtonController", cycle);
            return startWave;
        }

        /// <summary>
        /// Each circle makes one full turn every 2 s at a linear pace and repeats without end. The
        /// callers pass +360 and -360, so the two circles spin in opposite directions. AutoPlay is
        /// off, so they stay still until started.
        /// </summary>
        private static Image Circle(GameObject parent, string name, float turn)
        {
            Image circle = Wire.Image(parent, name, "wave_circle");
            DOTweenAnimation spin = Wire.Add<DOTweenAnimation>(circle.gameObject);
            spin.animationType = DOTweenAnimation.AnimationType.Rotate;
            spin.endValueV3 = new Vector3(0, 0, turn);
            spin.duration = 2f;
            spin.loops = -1;
            spin.easeType = Ease.Linear;
            spin.autoPlay = false;
            return circle;
        }

        private static void TowerChoice(GameObject canvas)
        {
            GameObject icons = Wire.Obj("ListTowerIcon", canvas);
            ListTowerIconController iconList = Wire.Add<ListTowerIconController>(icons);
            // Sprites are added in id order, so list index i holds the icon for tower i.
            for (int id = 0; id < Prefabs.TowerCount; id++)
            {
                iconList.listIconSprite.Add(Art.Sprite("tower_icon_" + id));
            }

            GameObject group = Wire.Obj("TowerChooseGroup", canvas);
            GroupChooseTowerController groupController = Wire.Add<GroupChooseTowerController>(group);
            // The number of choice slots comes from WorldMapScene.TowerSlots, not from the tower
            // count. Each slot is also registered with the group controller in order.
            for (int i = 0; i < WorldMapScene.TowerSlots; i++)
            {
                GameObject go = Wire.Obj("Tower" + i, group);
                TowerChooseController choose = Wire.Add<TowerChooseController>(go);
                Wire.Set(choose, "imageBgOn", Wire.Image(go, "BgOn").gameObject);
                Wire.Set(choose, "imageBgOff", Wire.Image(go, "BgOff").gameObject);
                Wire.Set(choose, "towerIcon", Wire.Image(go, "Icon"));
                Wire.Set(choose, "airIcon", Wire.Image(go, "AirIcon").gameObject);
                Wire.Set(choose, "priceText", Wire.Text(go, "Price"));
                groupController.lstTowerChooseController.Add(choose);
            }
        }

        private static void WeaponChoice(GameObject canvas)
        {
            GameObject go = Wire.Obj("WeaponChoose", canvas);
            WeaponChooseController weapon = Wire.Add<WeaponChooseController>(go);
            // As with towers, list index equals the weapon id.
            for (int id = 0; id < Prefabs.WeaponCount; id++)
            {
                weapon.listIconSprite.Add(Art.Sprite("weapon_icon_" + id));
            }
            Wire.Set(weapon, "icon", Wire.Image(go, "Icon"));
        }

        /// <summary>
        /// Every label and value text is attached by field name. The upgrade and hellfire button
        /// controllers are also stored on the popup, while the sell button's controller is only
        /// attached to its button. The nested info panel and the popup itself both start inactive.
        /// </summary>
        private static UpgradeTowerPopupController UpgradePopup(GameObject canvas)
        {
            GameObject go = Wire.Obj("UpgradeTowerPopup", canvas, typeof(Image));
            UpgradeTowerPopupController popup = Wire.Add<UpgradeTowerPopupController>(go);
            Wire.Set(popup, "towerName", Wire.Text(go, "Name"));
            Wire.Set(popup, "towerLevel", Wire.Text(go, "Level"));
            Wire.Set(popup, "lableDamage", Wire.Text(go, "DamageLabel", "Damage"));
            Wire.Set(popup, "towerDamage", Wire.Text(go, "Damage"));
            Wire.Set(popup, "lableRange", Wire.Text(go, "RangeLabel", "Range"));
            Wire.Set(popup, "towerRange", Wire.Text(go, "Range"));
            Wire.Set(popup, "towerReload", Wire.Text(go, "Reload"));
            Wire.Set(popup, "lableReloadHellfire", Wire.Text(go, "HellfireLabel", "Hellfire"));
            Wire.Set(popup, "hellfireReload", Wire.Text(go, "HellfireReload"));

            GameObject upgrade = Wire.Button(go, "UpgradeButton", null);
            Wire.Set(popup, "upgradeText", Wire.Text(upgrade, "Text", "UPGRADE"));
            UpgradeButtonController upgradeButton = Wire.Add<UpgradeButtonController>(upgrade);
            Wire.Set(upgradeButton, "priceText", Wire.Text(upgrade, "Price"));
            Wire.Set(popup, "upgradeButtonController", upgradeButton);

            GameObject sell = Wire.Button(go, "SellButton", null);
            Wire.Set(popup, "sellText", Wire.Text(sell, "Text"));
            Wire.Add<SellButtonController>(sell);

            GameObject hellfire = Wire.Button(go, "HellfireButton", null);
            HellfireButtonController hellfireButton = Wire.Add<HellfireButtonController>(hellfire);
            Wire.Set(hellfireButton, "buttonLabel", Wire.Text(hellfire, "Text", "HELLFIRE"));
            Wire.Set(popup, "hellfireButtonController", hellfireButton);

            // Only the info button gets a click target here. It calls OnClickInforButton on the
            // popup.
            Wire.Button(go, "InfoButton", "INFO", popup, "OnClickInforButton");
            GameObject info = Wire.Obj("InfoPopup", go, typeof(Image));
            Wire.Set(popup, "towerInformationPopupController", Wire.Add<TowerInformationPopupController>(info));
            Wire.Set(popup, "decreptionText", Wire.Text(info, "Description"));
            info.SetActive(false);

            go.SetActive(false);
            return popup;
        }

        /// <summary>
        /// The ads manager gets a hidden gift-box button that opens the video popup through
        /// OnClickGiftBox. The popup holds two reward buttons with disabled-state images and a
        /// close button, and the popup starts hidden.
        /// </summary>
        private static void RewardedVideo(GameObject canvas)
        {
            GameObject go = Wire.Obj("UnityAds", canvas);
            UnityAdsMannager ads = Wire.Add<UnityAdsMannager>(go);
            GameObject giftBox = Wire.Button(go, "GiftBox", null, ads, "OnClickGiftBox");
            giftBox.SetActive(false);
            ads.giftBox = giftBox.GetComponent<Button>();

            GameObject popup = Wire.Obj("VideoPopup", go, typeof(Image));
            ads.videoPopUp = popup.GetComponent<Image>();
            Wire.Text(popup, "Message", "Watch a video for a reward");
            // Both reward buttons call ShowAds, the money button passing 1 and the life button 2.
            // Only their Image is stored, next to a separate disabled image.
            ads.getMoneyEnable = Wire.Button(popup, "GetMoney", "+250 MONEY", ads, "ShowAds", 1).GetComponent<Image>();
            ads.getMoneyDisable = Wire.Image(popup, "GetMoneyDisabled");
            ads.getLifeEnable = Wire.Button(popup, "GetLife", "+5 LIVES", ads, "ShowAds", 2).GetComponent<Image>();
            ads.getLifeDisable = Wire.Image(popup, "GetLifeDisabled");
            Wire.Button(popup, "CloseButton", "CLOSE", ads, "ClosePopup");
            popup.SetActive(false);
        }
    }
}
