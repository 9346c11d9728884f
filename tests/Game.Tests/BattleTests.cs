/*
 * Drives whole battles through the host's text commands (click, drag, wait, key, touch) and checks
 * the outcome in UI texts, scene objects and game singletons. Battle from the shared base starts a
 * mission. A tower is bought by dragging a Canvas/TowerChooseGroup icon to world coordinates, and
 * waits advance game time, so every asserted number depends on the map's wave, money and tower
 * data. Private state that has no public view, such as each enemy's DOTween tween and
 * SpawnBullet's pool, is read by reflection to observe slowing and pooling.
 */
using System;
using System.Linq;
using System.Reflection;
using Gameplay;
using Middle;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : HostTest
    {
        /// <summary>
        /// Icon is completed with a tower index and a world x and y: Icon + "0 -1.2 -0.2" drags
        /// icon Tower0 to (-1.2, -0.2).
        /// </summary>
        private const string Top = "Canvas/Top/", Pop = "Canvas/UpgradeTowerPopup/", Icon = "drag Canvas/TowerChooseGroup/Tower",
            Go = "click Canvas/StartWaveButton/Button", S = "Canvas/SettingPopup(Clone)/", End = "Canvas/EndGamePopup(Clone)/",
            Tower0 = "SpawnTower/tower_0(Clone)", Ads = "Canvas/UnityAds/";

        [Fact]
        public void BattleStarts()
        {
            Battle(1, "Hard");
            Assert.NotNull(Host.Find("GameplayManager/map_1(Clone)/Gate1/Line2"));
            // Map index 1 shows as Mission 2 and starts with 300 money, 3 waves and 20 lives.
            Assert.Equal("Mission 2 Hard WAVE 0/3 300 20/20", string.Join(" ", new[] { "Mission", "Level", "Wave", "Money", "Health" }.Select(n => TextAt(Top + n + "Text"))));
            Assert.False(LoadingController.Current.progress.gameObject.activeInHierarchy);
            Assert.True(Host.Find<AudioSource>("battle_forest(Clone)").isPlaying);
            Assert.True(Shown("Canvas/StartWaveButton/Button"));
        }

        [Fact]
        public void WavesStartSpawnWalkAndCostLives()
        {
            Battle();
            Run(Go, "wait 1");
            Assert.Equal("WAVE 1/3", TextAt(Top + "WaveText"));
            Assert.False(Shown("Canvas/StartWaveButton/Button"));
            Vector3 first = Host.Find("SpawnEnemy/Enemy_0_0").transform.position;
            // The first enemy appears within this small box on the left side of the map.
            Assert.InRange(first.x, -6.9f, -4f);
            Assert.InRange(first.y, 1.9f, 2.5f);
            Run("wait 5.5");
            // After 5.5 s, five enemies of the first wave are on the field.
            Assert.Equal(5, GameData.Instance.listActiveEnemy.Count);
            Assert.Equal("20", TextAt("Canvas/StartWaveButton/Button/Time"));
            Run("wait 20");
            Assert.Equal("WAVE 2/3", TextAt(Top + "WaveText"));
            // Three enemies of wave 1 got through at one life each, so lives fall from 20 to 17.
            Assert.Equal("17/20", TextAt(Top + "HealthText"));
            Run("wait 6");
            Assert.Equal("15/20", TextAt(Top + "HealthText"));
            LineManager lines = LineManager.Current;
            (lines.gateCount, lines.gate4) = (5, lines.gate0);
            Assert.Same(lines.gate0[0], lines.GetLine(4, 0));
        }

        [Fact]
        public void TowerIsBoughtOnFreeGroundOnly()
        {
            Battle();
            Run(Icon + "0 -1 -1.8");
            // (-1, -1.8) is not buildable ground, so nothing is bought and money stays at the
            // starting 250.
            Assert.Equal("250", TextAt(Top + "MoneyText"));
            Assert.False(Shown(Tower0));
            Run(Icon + "0 -1.2 -0.2");
            // Tower 0 costs 70 (250 - 70 = 180), and the tower snaps to the cell centre (-1.2,
            // 0.6).
            Assert.Equal("180", TextAt(Top + "MoneyText"));
            TowerController tower = Host.Find<TowerController>(Tower0);
            Assert.Equal("(-1.2, 0.6, 0.0)", tower.transform.position.ToString());
            // Attacking is off right after placement and only turns on a second later.
            Assert.False(tower.GetComponent<TowerAttackController>().enabled);
            Run("wait 1");
            Assert.True(tower.GetComponent<TowerAttackController>().enabled);
        }

        [Fact]
        public void TowersShootSlowSplashAndKillsPay()
        {
            Battle();
            Run(Icon + "3 -5.5 0.6", Icon + "1 -2.4 -0.2", Go, "wait 4.5");
            // The 78 reflects both purchases and any kill rewards collected in the first 4.5 s.
            Assert.Equal("78", TextAt(Top + "MoneyText"));
            FieldInfo tween = typeof(EnemyController).GetField("tween", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<EnemyController, float> hp = e => e.transform.Find("HealthBarBg/Status").localScale.x;
            bool slowed = false;
            int hitTogether = 0;
            // Steps up to 2400 frames of 0.016 s (about 38 s) until some frame hurts two enemies
            // at once, which is the splash; hitTogether keeps the best frame seen so far.
            for (int f = 0; f < 2400 && hitTogether < 2; f++)
            {
                var before = GameData.Instance.listActiveEnemy.ToDictionary(e => e, hp);
                Run("wait 0.016");
                hitTogether = Math.Max(hitTogether, before.Count(p => hp(p.Key) < p.Value));
                // An enemy counts as slowed when its private movement tween runs below timeScale
                // 1.
                slowed |= before.Keys.Any(e => ((DG.Tweening.Tween)tween.GetValue(e)).timeScale < 1);
            }
            Assert.True(slowed);
            Assert.Equal(2, hitTogether);
        }

        [Fact]
        public void BulletsKeepTheirPoolsMinigunFansAndAreaBulletsStay()
        {
            // All towers are unlocked so that the towers Battle below asks for are allowed.
            Run("add TestConfig TestConfigMono unlockAllTowers=true");
            Battle(0, "Normal", 0, 4, 0, 11, 13);
            Run(Icon + "0 -2.4 -0.2", Icon + "1 -1.2 -0.2", "click " + Ads + "GiftBox", "click " + Ads + "VideoPopup/GetMoney", "click " + Ads + "VideoPopup/CloseButton",
                Icon + "2 -4.4 -0.2", Go);
            // SpawnBullet's private pool is indexed first by bullet id, then by a second index,
            // and holds the reusable bullets.
            var pool = (System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<BulletController>>>)
                typeof(SpawnBullet).GetField("pool", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SpawnBullet.Current);
            var seen = new System.Collections.Generic.HashSet<BulletController>();
            float fan = 0, stayed = 0;
            BulletController flame = null;
            Vector3 landed = Vector3.zero;
            for (int f = 0; f < 600; f++)
            {
                Run("wait 0.016");
                BulletController[] active = Host.Find("SpawnBullet").GetComponentsInChildren<BulletController>();
                BulletController[] fresh = active.Where(b => b is MinigunBulletController && seen.Add(b)).ToArray();
                // When exactly three new minigun bullets appear in one frame, the spread of their
                // z angles is the fan width; the widest fan seen must lie between 15 and 25
                // degrees.
                if (fresh.Length == 3) fan = Math.Max(fan, fresh.Max(b => b.transform.eulerAngles.z) - fresh.Min(b => b.transform.eulerAngles.z));
                // No bullet may sit twice in the id-11 pool list.
                Assert.Equal(pool[11][0].Count, pool[11][0].Distinct().Count());
                // The first id-11 bullet is tracked. stayed adds 0.016 s for each active frame in
                // which it moves less than 0.01, and it drops back to 0 whenever the bullet moves.
                if (flame == null && (flame = active.FirstOrDefault(b => b.id == 11)) != null) landed = flame.transform.position;
                else if (flame != null && flame.gameObject.activeSelf) { stayed = Vector3.Distance(landed, flame.transform.position) < 0.01f ? stayed + 0.016f : 0; landed = flame.transform.position; }
            }
            Assert.InRange(fan, 15f, 25f);
            Assert.True(stayed > 1f);
            // Inactive bullets are counted too, and at most 20 minigun bullets may exist, so shots
            // reuse pooled bullets.
            Assert.InRange(Host.Find("SpawnBullet").GetComponentsInChildren<MinigunBulletController>(true).Length, 1, 20);
            // With towers 4 and 11 sold, another wave must still produce bullet_0_0, and every
            // bullet's name must match its id, so the pools never mix.
            Run("click SpawnTower/tower_4(Clone)", "click " + Pop + "SellButton", "click SpawnTower/tower_11(Clone)", "click " + Pop + "SellButton", Go, "wait 10");
            BulletController[] all = Host.Find("SpawnBullet").GetComponentsInChildren<BulletController>(true);
            Assert.Contains(all, b => b.name == "bullet_0_0(Clone)");
            Assert.All(all, b => Assert.StartsWith("bullet_" + b.id + "_", b.name));
        }

        [Fact]
        public void TowerPopupUpgradesSellsHellfiresAndInforms()
        {
            Battle(3);
            Run(Icon + "0 -1.2 -0.2", "wait 1.1", "click " + Tower0);
            // At level 1 an upgrade costs 50 and selling returns 42.
            Assert.Equal("Lv 1/5 50 Sell 42", TextAt(Pop + "Level") + " " + TextAt(Pop + "UpgradeButton/Price") + " " + TextAt(Pop + "SellButton/Text"));
            Assert.True(Shown("TowerRange(Clone)/RangeMax"));
            Run("click " + Pop + "InfoButton");
            Assert.Equal("A quick machine gun for ground enemies.", TextAt(Pop + "InfoPopup/Description"));
            Assert.True(Shown(Pop + "InfoPopup"));
            // Each round reopens the popup, upgrades, and waits 2 s before the next click.
            for (int i = 0; i < 5; i++) Run("click " + Tower0, "click " + Pop + "UpgradeButton", "wait 2");
            Run("click " + Tower0);
            // At level 5 the button shows MAX, and the upgrades have left 20 money.
            Assert.Equal("Lv 5/5 MAX 20", TextAt(Pop + "Level") + " " + TextAt(Pop + "UpgradeButton/Price") + " " + TextAt(Top + "MoneyText"));
            Run("wait 19", "click " + Tower0, "click " + Pop + "HellfireButton", "click " + Tower0);
            // With hellfire bought, the popup shows damage 42 and the tower gets a Hellfire child.
            Assert.Equal("42", TextAt(Pop + "Damage"));
            Assert.True(Shown(Tower0 + "/Hellfire"));
            Run("click " + Pop + "SellButton");
            // Selling the fully upgraded tower raises money to 218 and removes the tower, the
            // popup and the range ring.
            Assert.Equal("218", TextAt(Top + "MoneyText"));
            Assert.False(Shown(Tower0) || Shown(Pop) || Shown("TowerRange(Clone)/RangeMax"));
        }

        [Fact]
        public void SpecialWeaponHurtsSlowsThenCoolsDown()
        {
            // Weapon 1 is unlocked before Battle so that the mission can start with it.
            UserData.Instance.SetWeaponLockStatus(1);
            Battle(0, "Hard", 1);
            Run(Go, "wait 3.2", "drag Canvas/WeaponChoose -4.5 2.2");
            // Damage is not instant: right after the drag every enemy is still at full health.
            Assert.All(GameData.Instance.listActiveEnemy, e => Assert.Equal(1f, e.transform.Find("HealthBarBg/Status").localScale.x));
            Run("wait 0.5");
            FieldInfo tween = typeof(EnemyController).GetField("tween", BindingFlags.NonPublic | BindingFlags.Instance);
            // Sorted, the strings show two enemies in the blast at 0.33 health and slowed, and the
            // third untouched.
            Assert.Equal("0.33 True|0.33 True|1.00 False", string.Join("|", GameData.Instance.listActiveEnemy.Select(e => e.transform.Find("HealthBarBg/Status").localScale.x.ToString("0.00") + " " + (((DG.Tweening.Tween)tween.GetValue(e)).timeScale < 1)).OrderBy(x => x)));
            SpecialWeaponCycle cycle = Host.Find<SpecialWeaponCycle>("Canvas/WeaponChoose/SpecialWeaponCycle(Clone)");
            Assert.False(cycle.IsReady);
            Assert.True(Shown("SpawnSpecialWeaponEffect/special_weapon_effect_1(Clone)"));
            // A second drag during cooldown brings no new effect: the first effect is gone and
            // effect 0 is still the pooled one.
            Run("wait 2", "drag Canvas/WeaponChoose -4.5 2.2", "wait 1");
            Assert.False(Shown("SpawnSpecialWeaponEffect/special_weapon_effect_1(Clone)"));
            Assert.Equal("special_weapon_effect_0(Clone)", SpawnSpecialWeaponEffectController.Instance.Get(0).name);
            // The weapon is ready again by 40.5 s after its first use (0.5 + 2 + 1 + 37), and not
            // within the first 3 s.
            Run("wait 37");
            Assert.True(cycle.IsReady);
        }

        [Fact]
        public void SlowsEndWithTheirTimeAndPooledEnemiesRunUnslowed()
        {
            Battle();
            Run(Go, "wait 0.5");
            FieldInfo tween = typeof(EnemyController).GetField("tween", BindingFlags.NonPublic | BindingFlags.Instance);
            // Just after the first wave starts, exactly one enemy is active.
            EnemyController enemy = GameData.Instance.listActiveEnemy.Single();
            enemy.SetSlow(100, 20);
            Run("wait 1");
            enemy.SetSlow(2000, 50);
            Run("wait 0.5");
            Assert.True(((DG.Tweening.Tween)tween.GetValue(enemy)).timeScale < 1);
            // A long slow is set and the enemy is killed. 1.5 s later the object is active again,
            // and its tween must run at timeScale 1, so a slow never carries over into the enemy's
            // next life.
            enemy.SetSlow(60000, 30);
            enemy.DecreaseHealth(9999);
            Run("wait 1.5");
            Assert.True(enemy.gameObject.activeSelf);
            Assert.Equal(1f, ((DG.Tweening.Tween)tween.GetValue(enemy)).timeScale);
        }

        [Fact]
        public void PauseSpeedSettingsAndEscape()
        {
            Battle();
            Run(Go, "wait 1", "click Canvas/PauseButton");
            Transform enemy = Host.Find("SpawnEnemy/Enemy_0_0").transform;
            Vector3 at = enemy.position;
            Run("wait 2");
            // While paused, the enemy moves less than 0.01 in 2 s and the resume icon shows.
            Assert.True(Vector3.Distance(at, enemy.position) < 0.01f && Shown("Canvas/PauseButton/ResumeIcon"));
            Run("click Canvas/PauseButton", "click Canvas/SpeedButton");
            Assert.Equal("X2", TextAt("Canvas/SpeedButton"));
            // The X2 label maps to a time scale of 1.5.
            Assert.Equal(1.5f, Time.timeScale);
            Run("click Canvas/SettingButton", "click " + S + "Normal/SoundButton", "click " + S + "Normal/MusicButton", "click " + S + "Normal/VibrationButton");
            // Each toggle is written to the stored settings, and the battle music volume drops to
            // 0 at once.
            Assert.False(Data.DataDelivery.Instance.ReadSound() || Data.DataDelivery.Instance.ReadMusic() || Data.DataDelivery.Instance.ReadVibrate());
            Assert.Equal(0f, Host.Find<AudioSource>("battle_forest(Clone)").volume);
            Assert.True(Shown(S + "Normal/SoundButton/IconOff"));
            at = enemy.position;
            Run("wait 2");
            // An open settings popup also holds the game still.
            Assert.True(Vector3.Distance(at, enemy.position) < 0.01f);
            Run("click " + S + "Normal/ResumeButton", "wait 1");
            // Resuming brings back the 1.5 speed chosen earlier.
            Assert.True(Vector3.Distance(at, enemy.position) > 0.5f && Time.timeScale == 1.5f);
            // The speed is switched back to X1 first; with the game paused, Escape closes settings
            // and the game stays paused.
            Run("click Canvas/SpeedButton", "click Canvas/PauseButton", "click Canvas/SettingButton", "key Escape");
            Assert.Equal("X1", TextAt("Canvas/SpeedButton"));
            Assert.True(Shown("Canvas/PauseButton/ResumeIcon"));
            // Unpaused, Escape closes the open settings popup, and a further Escape opens it
            // again.
            Run("click Canvas/PauseButton", "click Canvas/SettingButton", "key Escape");
            Assert.False(Shown(S));
            Run("key Escape");
            Assert.True(Shown(S));
        }

        [Fact]
        public void RestartAndQuitAfterConfirm()
        {
            Battle();
            Run(Icon + "0 -1.2 -0.2", Go, "wait 3", "click Canvas/SettingButton", "click " + S + "Normal/RestartButton");
            Assert.Equal("Do you want to RESTART mission?", TextAt(S + "Confirm/Message"));
            Run("click " + S + "Confirm/NoButton");
            // Answering No leaves the running wave untouched.
            Assert.Equal("WAVE 1/3", TextAt(Top + "WaveText"));
            Run("click " + S + "Normal/RestartButton", "click " + S + "Confirm/YesButton", "wait 2");
            // Yes restarts at wave 0 with the starting money and lives, no enemies and no towers.
            Assert.Equal("WAVE 0/3 250 20/20", TextAt(Top + "WaveText") + " " + TextAt(Top + "MoneyText") + " " + TextAt(Top + "HealthText"));
            Assert.Empty(GameData.Instance.listActiveEnemy);
            Assert.False(Shown(Tower0) || Shown(S));
            Assert.True(Shown("Canvas/StartWaveButton/Button"));
            Run("click Canvas/SettingButton", "click " + S + "Normal/QuitButton");
            Assert.Equal("Do you want to QUIT?", TextAt(S + "Confirm/Message"));
            Run("click " + S + "Confirm/YesButton", "wait 2");
            // A confirmed quit loads the worldmap scene.
            Assert.Equal("worldmap", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void VictorySavesStarsOpensNextMapAndContinues()
        {
            Battle();
            // The final Escape on the end screen must not open settings.
            Run(Go, Icon + "0 -1.2 -0.2", Icon + "1 -2.4 -0.2", "wait 30", Icon + "2 2.2 -0.6", "wait 60", "key Escape");
            Assert.Equal("Victory!", TextAt(End + "Status"));
            Assert.False(Shown(S));
            Assert.Equal(3, Host.Find(End + "Stars").GetComponentsInChildren<UnityAnimation>().Length);
            // Reading slot 0 back from storage proves the result was saved: map 0 has three stars,
            // map 1 is unlocked at zero stars, and map 2 is still locked.
            Data.ReadWriteData.Instance.ReadSlotData(0);
            Assert.Equal(new[] { MapStatus.ThreeStar, MapStatus.ZeroStar, MapStatus.Lock }, UserData.Instance.GetMapStatus().GetRange(0, 3));
            Run("click " + End + "ContinueButton", "wait 2");
            Assert.Equal("worldmap", SceneManager.GetActiveScene().name);
            Assert.False(Shown("UIRoot/MapScrollView/Content/Map1/Lock"));
        }

        [Fact]
        public void BossEscapeCostsTwentyLivesAndRestartReloads()
        {
            Battle(5);
            Run("add Canvas/Cheat TestChooseTower money=9999");
            foreach (string t in "0 -6.4 0.6|0 -5.6 0.6|2 -4.8 0.6|2 -6.4 2.2|1 -5.6 2.2|0 -6.4 -2.6|2 -5.6 -2.6|2 -4.8 -2.6|1 -4 -2.6|0 -6.4 -4.2|0 -5.6 -4.2".Split('|')) Run(Icon + t);
            Run(Go, "wait 120");
            // With eleven towers along the path, all four waves are out after 120 s, no life has
            // been lost, and only the boss remains.
            Assert.Equal("WAVE 4/4 20/20", TextAt(Top + "WaveText") + " " + TextAt(Top + "HealthText"));
            Assert.True(GameData.Instance.listActiveEnemy.Single().enemy.isBoss);
            Run("wait 10");
            // The boss alone costs all 20 lives when it escapes, which ends in defeat.
            Assert.Equal("0/20", TextAt(Top + "HealthText"));
            Assert.Equal("Defeat!", TextAt(End + "Status"));
            Run("click " + End + "RestartButton", "wait 2");
            Assert.Equal("WAVE 0/4 20/20", TextAt(Top + "WaveText") + " " + TextAt(Top + "HealthText"));
            Assert.False(Shown(End) || Shown(Tower0));
            // Restarting also puts the time scale back to 1.
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void RewardedVideoGivesMoneyOrLivesAtMostTwice()
        {
            Battle();
            Run("click " + Ads + "GiftBox");
            Assert.True(Shown(Ads + "VideoPopup"));
            // The video popup pauses the game.
            Assert.Equal(0f, Time.timeScale);
            Run("click " + Ads + "VideoPopup/GetMoney");
            // The money reward adds 250: 250 + 250 = 500.
            Assert.Equal("500", TextAt(Top + "MoneyText"));
            Run("click " + Ads + "VideoPopup/GetLife", "wait 1.5");
            // The life reward adds 5, even above the 20 maximum.
            Assert.Equal("25/20", TextAt(Top + "HealthText"));
            // After two rewards, the popup, the gift box and the GetLife button are all hidden,
            // and the game runs again.
            Assert.False(Shown(Ads + "VideoPopup") || Shown(Ads + "GiftBox") || Shown(Ads + "VideoPopup/GetLife"));
            Assert.Equal(1f, Time.timeScale);
        }

        [Fact]
        public void CameraPansAndZoomsInsideTheBackground()
        {
            Battle();
            Transform camera = Camera.main.transform;
            Run("touch pan 300 0");
            // At the default z of -10 the view already covers the whole background, so a pan
            // cannot move it.
            Assert.Equal(new Vector3(0, 0, -10), camera.position);
            Run("touch pinch 300");
            Assert.InRange(camera.position.z, -9.9f, -5f);
            Run("touch pan 2000 2000");
            // half is the half view height at the current depth. The background spans x ±6.4 and y
            // ±3.6, so a corner pan clamps the camera to -(3.6 - half) and -(6.4 - half * 16/9).
            // At z = -7, half is 2.52, y is -1.08 and x is -1.92.
            float half = -camera.position.z * 0.36f;
            Assert.True(camera.position.x < 0 && camera.position.y < 0);
            Assert.Equal(-(3.6f - half), camera.position.y, 3);
            Assert.Equal(-(6.4f - half * 16 / 9), camera.position.x, 3);
        }

        [Fact]
        public void ShortMoneyOrReloadingRefusesAndTakenGroundDenies()
        {
            Battle();
            Run(Icon + "0 -1.2 -0.2", Icon + "1 -2.4 -0.2", Icon + "3 2.2 -0.6", Icon + "3 2.2 -2.2", "wait 1.1");
            // The four buys use up all 250, yet only three towers stand, so one drop was refused.
            Assert.Equal("0", TextAt(Top + "MoneyText"));
            Assert.Equal(3, Host.Find("SpawnTower").GetComponentsInChildren<TowerController>().Length);
            Run("click " + Tower0, "click " + Pop + "UpgradeButton", "click " + Pop + "HellfireButton");
            // With no money left, both the upgrade and the hellfire are refused: the level stays
            // at 1 and the damage at 8.
            Assert.Equal("Lv 1/5", TextAt(Pop + "Level"));
            Assert.Equal(8, Host.Find<TowerController>(Tower0).GetFinalDamage());
            Run("click " + Ads + "GiftBox", "click " + Ads + "VideoPopup/GetMoney", "click " + Ads + "VideoPopup/CloseButton", Icon + "2 -1.2 -0.2");
            // Dropping tower 2 onto tower 0's cell is denied, so the 250 from the reward is kept.
            Assert.Equal("250", TextAt(Top + "MoneyText"));
        }

        [Fact]
        public void GroundTowersIgnoreAirEnemies()
        {
            Battle(3);
            Run(Icon + "0 -5.6 0.6", Icon + "0 -4.8 0.6", Icon + "2 -6.4 -4.2", Go, "wait 8");
            Func<EnemyController, bool> hurt = e => e.transform.Find("HealthBarBg/Status").localScale.x < 1;
            // After 8 s all five air enemies are unhurt, while at least one ground enemy has been
            // hit.
            Assert.Equal(5, GameData.Instance.listActiveEnemy.Count(e => e.IsAir && !hurt(e)));
            Assert.Contains(GameData.Instance.listActiveEnemy, e => !e.IsAir && hurt(e));
        }
    }
}
