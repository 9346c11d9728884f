/*
 * Builds every gameplay prefab in code and exposes them through static properties, each of which
 * stays null until Register runs. Register first creates the battle music, then the maps, bullet
 * explosions and per-level bullets, the explosions and menu music, then towers, enemies, pooled
 * effects, range marker, weapon cycle, build fill and the two popups. Maps, bullets, explosions,
 * menu music and popups are registered with Engine by name, while the rest are held only in the
 * lists and properties here. Each prefab is assembled by a builder passed to Wire.Prefab, and
 * components are linked through Wire.Set, Wire.Listen and button targets named by strings.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Gameplay;
using GeneralVariable;
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
    public static class Prefabs
    {
        /// <summary>
        /// These counts drive the build loops in Register; ids run from 0 to count minus 1, so
        /// TowerCount and TowerLevels give 14 × 5 = 70 bullet prefabs.
        /// </summary>
        public const int TowerCount = 14;
        public const int TowerLevels = 5;
        public const int EnemyCount = 5;
        public const int MapCount = 6;
        public const int WeaponCount = 2;

        /// <summary>
        /// For Towers, Enemies, BulletExplosions and WeaponEffects the list index equals the id
        /// each entry was built with.
        /// </summary>
        public static List<GameObject> Towers { get; private set; }
        public static List<GameObject> Enemies { get; private set; }
        public static List<BulletExplosionController> BulletExplosions { get; private set; }
        public static List<EnemyExplosionController> EnemyExplosions { get; private set; }
        public static List<PoolMemberEffectExplosionController> EffectExplosions { get; private set; }
        public static List<PoolMemberSpecialWeaponEffectController> WeaponEffects { get; private set; }
        public static GameObject TowerRange { get; private set; }
        public static GameObject WeaponCycle { get; private set; }
        public static BuildTowerFilled Filled { get; private set; }
        public static GameObject SettingPopup { get; private set; }
        public static GameObject EndGamePopup { get; private set; }
        public static AudioSource[] BattleMusic { get; private set; }

        /// <summary>
        /// Waypoints of the two enemy paths in world units, indexed by gate number; each path
        /// starts at x = -7 and ends at x = 7.
        /// </summary>
        public static readonly Vector2[][] Gates =
        {
            new[] { new Vector2(-7f, 2.2f), new Vector2(-3.5f, 2.2f), new Vector2(-3.5f, -1f), new Vector2(1f, -1f), new Vector2(1f, 1.2f), new Vector2(7f, 1.2f) },
            new[] { new Vector2(-7f, -2.6f), new Vector2(3.5f, -2.6f), new Vector2(3.5f, 1.2f), new Vector2(7f, 1.2f) }
        };

        /// <summary>
        /// Gate count per map id, with MapCount entries; no value may exceed 2, the length of
        /// Gates, since Map reads Gates[gate] for every gate below it.
        /// </summary>
        public static readonly int[] MapGates = { 1, 2, 1, 2, 2, 2 };
        /// <summary>
        /// Music theme per map id, also MapCount entries long.
        /// </summary>
        public static readonly MapTheme[] MapThemes = { MapTheme.Forest, MapTheme.Forest, MapTheme.Forest, MapTheme.Desert, MapTheme.Desert, MapTheme.Snow };

        public static void Register()
        {
            // Created before the maps because each map's music component is given this same array.
            BattleMusic = new[]
            {
                Art.SoundPrefab("battle_forest", 60f, true),
                Art.SoundPrefab("battle_desert", 60f, true),
                Art.SoundPrefab("battle_snow", 60f, true)
            };
            for (int map = 0; map < MapCount; map++)
            {
                Engine.RegisterPrefab(PrefabName.Instance.GetMapPrefabName(map), Map(map));
            }

            BulletExplosions = new List<BulletExplosionController>();
            for (int id = 0; id < TowerCount; id++)
            {
                // Bullet explosions are kept only in the list, one per tower id, and not
                // registered with Engine.
                BulletExplosions.Add(BulletExplosion(id));
                for (int level = 0; level < TowerLevels; level++)
                {
                    // Each tower id gets one bullet prefab per level, registered under its
                    // PrefabName name; e.g. id 4 yields five prefabs, levels 0 to 4, each built
                    // with the minigun controller.
                    string name = PrefabName.Instance.GetBulletPrefabName(id, level);
                    Engine.RegisterPrefab(name, Bullet(name, id, level));
                }
            }

            // Only explosion id 0 is built; the rocket explosion and menu music are registered
            // alongside it.
            Engine.RegisterPrefab(PrefabName.Instance.GetExplosionPrefabName(0), Explosion(PrefabName.Instance.GetExplosionPrefabName(0)));
            Engine.RegisterPrefab(PrefabName.Instance.GetAirCraftRocketExplosion(), RocketExplosion(PrefabName.Instance.GetAirCraftRocketExplosion()));
            Engine.RegisterPrefab(PrefabName.Instance.GetMenuBackgroundMusicPrefabName(),
                Art.SoundPrefab(PrefabName.Instance.GetMenuBackgroundMusicPrefabName(), 60f, true).gameObject);

            // Towers and enemies stay in lists, where Towers[id] and Enemies[id] match the ids
            // baked into them.
            Towers = new List<GameObject>();
            for (int id = 0; id < TowerCount; id++)
            {
                Towers.Add(Tower(id));
            }
            Enemies = new List<GameObject>();
            for (int id = 0; id < EnemyCount; id++)
            {
                Enemies.Add(Enemy(id));
            }
            // Two enemy explosion variants; the single effect explosion gets id 0 through the set
            // callback.
            EnemyExplosions = new List<EnemyExplosionController> { PooledExplosion<EnemyExplosionController>("enemy_explosion_0"), PooledExplosion<EnemyExplosionController>("enemy_explosion_1") };
            EffectExplosions = new List<PoolMemberEffectExplosionController> { PooledExplosion<PoolMemberEffectExplosionController>("effect_explosion_0", member => member.id = 0) };
            WeaponEffects = new List<PoolMemberSpecialWeaponEffectController>();
            for (int id = 0; id < WeaponCount; id++)
            {
                WeaponEffects.Add(WeaponEffect(id));
            }
            TowerRange = Range();
            WeaponCycle = Wire.Prefab("SpecialWeaponCycle", go => Wire.Add<SpecialWeaponCycle>(go));
            // BuildTowerFilled and an Image go on the same object, and Filled keeps the component
            // rather than the object.
            Filled = Wire.Prefab("BuildTowerFilled", go => Wire.Add<BuildTowerFilled>(go).gameObject.AddComponent<Image>())
                .GetComponent<BuildTowerFilled>();
            SettingPopup = Setting();
            EndGamePopup = EndGame();
            // The popups are both stored here and registered with Engine under fixed names.
            Engine.RegisterPrefab("SettingPopup", SettingPopup);
            Engine.RegisterPrefab("EndGamePopup", EndGamePopup);
        }

        // ---- maps ----------------------------------------------------------------------------------

        private static Vector3 V(Vector2 v, float d)
        {
            // Shifts a 2D point by d on both axes at z 0, so the three lanes of a path run
            // parallel with a diagonal offset; e.g. (-7, 2.2) with d = 0.15 gives (-6.85, 2.35,
            // 0).
            return new Vector3(v.x + d, v.y + d, 0f);
        }

        /// <summary>
        /// Builds a map prefab: background, canvas given to a MapController, hidden build grid,
        /// per-gate movement lanes, road colliders and shadow roads, and the map's battle music.
        /// </summary>
        private static GameObject Map(int mapId)
        {
            return Wire.Prefab(PrefabName.Instance.GetMapPrefabName(mapId), map =>
            {
                GameObject background = Wire.Obj("Background", map, typeof(SpriteRenderer));
                background.GetComponent<SpriteRenderer>().sprite = Art.Sprite("map_background_" + mapId, 12.8f, 7.2f);
                // Order -10 draws the background beneath sprites left at the default order 0.
                background.GetComponent<SpriteRenderer>().sortingOrder = -10;

                GameObject mapCanvas = Wire.Obj("Canvas", map, typeof(Canvas));
                Wire.Set(Wire.Add<MapController>(map), "canvas", mapCanvas);

                GameObject grid = Wire.Obj("BuildGrid", map, typeof(SpriteRenderer));
                grid.GetComponent<SpriteRenderer>().sprite = Art.Sprite("build_grid", 12.8f, 7.2f);
                // The build grid renderer starts disabled, so the grid is hidden when the map
                // loads.
                grid.GetComponent<SpriteRenderer>().enabled = false;
                Wire.Add<MeshController>(grid);

                LineManager lines = Wire.Add<LineManager>(map);
                // gateCount matches the number of gateN entries set in the loop below.
                lines.gateCount = MapGates[mapId];
                var shadowRoads = new List<ShadowRoad>();
                // Three lanes per gate, offset by -0.15, 0 and 0.15 from the path.
                float[] offsets = { -0.15f, 0f, 0.15f };
                for (int gate = 0; gate < MapGates[mapId]; gate++)
                {
                    Vector2[] points = Gates[gate];
                    GameObject gateObject = Wire.Obj("Gate" + gate, map);
                    var lineObjects = new GameObject[offsets.Length];
                    for (int line = 0; line < offsets.Length; line++)
                    {
                        GameObject lineObject = Wire.Obj("Line" + line, gateObject);
                        // Each lane starts at the first waypoint and its DOTweenPath gets the
                        // rest, so gate 0's six points give a start position and five waypoints.
                        lineObject.transform.position = V(points[0], offsets[line]);
                        DOTweenPath path = Wire.Add<DOTweenPath>(lineObject);
                        for (int i = 1; i < points.Length; i++)
                        {
                            path.wps.Add(V(points[i], offsets[line]));
                        }
                        lineObjects[line] = lineObject;
                    }
                    // The lanes go to the line manager under gate0 or gate1, by gate index.
                    Wire.Set(lines, "gate" + gate, lineObjects);

                    GameObject road = Wire.Obj("Road" + gate, map);
                    // One road piece per segment between consecutive waypoints.
                    for (int i = 1; i < points.Length; i++)
                    {
                        GameObject piece = Wire.Obj("Piece" + i, road, typeof(SpriteRenderer), typeof(BoxCollider2D));
                        piece.tag = "road";
                        Vector2 a = points[i - 1];
                        Vector2 b = points[i];
                        // Centred on the segment's midpoint, with the box 0.8 larger than the
                        // segment on each axis so pieces overlap at corners; e.g. (-7, 2.2) to
                        // (-3.5, 2.2) gives centre (-5.25, 2.2) and size (4.3, 0.8).
                        piece.transform.position = new Vector3((a.x + b.x) / 2f, (a.y + b.y) / 2f, 0f);
                        var box = piece.GetComponent<BoxCollider2D>();
                        box.isTrigger = true;
                        box.size = new Vector2(Mathf.Abs(b.x - a.x) + 0.8f, Mathf.Abs(b.y - a.y) + 0.8f);
                        // The road sprite is sized to match the collider box.
                        piece.GetComponent<SpriteRenderer>().sprite = Art.Sprite("road", box.size.x, box.size.y);
                    }

                    // Each gate adds a ground and a fly shadow road, in that order, so two gates
                    // give four entries in shadowRoads.
                    GameObject shadow = Wire.Obj("ShadowRoad" + gate, map, typeof(SpriteRenderer));
                    shadow.GetComponent<SpriteRenderer>().sprite = Art.Sprite("shadow_road");
                    shadowRoads.Add(Wire.Add<ShadowRoad>(shadow));
                    GameObject flyShadow = Wire.Obj("ShadowRoadFly" + gate, map, typeof(SpriteRenderer));
                    flyShadow.GetComponent<SpriteRenderer>().sprite = Art.Sprite("shadow_road_fly");
                    ShadowRoad flyRoad = Wire.Add<ShadowRoad>(flyShadow);
                    flyRoad.isFlyRoad = true;
                    shadowRoads.Add(flyRoad);
                }
                lines.shadowRoads = shadowRoads;

                GameObject music = Wire.Obj("Music", map);
                GameplayBackgroundMusic battleMusic = Wire.Add<GameplayBackgroundMusic>(music);
                battleMusic.mapTheme = MapThemes[mapId];
                // All maps receive the same BattleMusic array, set apart per map only by mapTheme.
                battleMusic.audioSources = BattleMusic;
            });
        }

        // ---- towers, bullets, enemies ---------------------------------------------------------------

        private static GameObject Tower(int id)
        {
            // Builds tower prefab id: a tagged root with a footprint sprite and trigger box, body
            // and gun sprites, an inactive two-flame hellfire child, sound prefabs, and
            // controller, buy and attack components.
            return Wire.Prefab("tower_" + id, tower =>
            {
                tower.tag = "tower";
                SpriteRenderer size = Wire.Add<SpriteRenderer>(tower);
                size.sprite = Art.Sprite("tower_size");
                BoxCollider2D box = Wire.Add<BoxCollider2D>(tower);
                box.isTrigger = true;

                GameObject body = Wire.Obj("Body", tower, typeof(SpriteRenderer));
                body.GetComponent<SpriteRenderer>().sprite = Art.Sprite("tower_" + id);
                GameObject gun = Wire.Obj("Gun", tower, typeof(SpriteRenderer));
                gun.GetComponent<SpriteRenderer>().sprite = Art.Sprite("tower_gun_" + id);

                GameObject hellfire = Wire.Obj("Hellfire", tower);
                HellfireController hellfireController = Wire.Add<HellfireController>(hellfire);
                for (int i = 0; i < 2; i++)
                {
                    Wire.Obj("Fire" + i, hellfire, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().sprite = Art.Sprite("hellfire");
                }
                // The hellfire child is inactive in the prefab, so its flames are hidden when a
                // tower is placed.
                hellfire.SetActive(false);

                TowerSoundController sound = Wire.Add<TowerSoundController>(tower);
                sound.attackEfxPrefab = new[] { Art.SoundPrefab("tower_attack_" + id, 0.3f) };
                sound.upgradeStartSfxPrefab = Art.SoundPrefab("tower_upgrade", 0.5f);
                sound.hellfireStartSfxPrefab = Art.SoundPrefab("tower_hellfire", 0.5f);
                sound.placeSfxPrefab = Art.SoundPrefab("tower_place", 0.3f);
                sound.deniedSfxPrefab = Art.SoundPrefab("tower_denied", 0.3f);

                TowerController controller = Wire.Add<TowerController>(tower);
                // The controller receives the gun's transform, separate from the body sprite.
                controller.gun = gun.transform;
                // Tower 4 is the only one set to the one-shot damage view and to three bullets per
                // turn; every other id fires one.
                controller.damageViewType = id == 4 ? DamageViewType.DmgOneShoot : DamageViewType.DmgOneBullet;
                Wire.Set(controller, "hellfireController", hellfireController);

                // BuyTower is given the same id used for the sprite and bullet names.
                Wire.Set(Wire.Add<BuyTower>(tower), "id", id);
                TowerAttackController attack = Wire.Add<TowerAttackController>(tower);
                attack.numberBulletInOneTurn = id == 4 ? 3 : 1;
            });
        }

        /// <summary>
        /// Maps a tower id to its bullet's movement; ids 0, 2, 6, 10 and 12 fall to the default and
        /// follow their target.
        /// </summary>
        private static BulletMoveController.MoveType MoveTypeOf(int id)
        {
            switch (id)
            {
                case 1:
                case 9:
                case 11:
                case 13:
                    return BulletMoveController.MoveType.MoveToPositionAndExplosion;
                case 3:
                case 5:
                case 7:
                case 8:
                    return BulletMoveController.MoveType.MoveToPosition;
                case 4:
                    return BulletMoveController.MoveType.MoveToMaxRange;
                default:
                    return BulletMoveController.MoveType.MoveFolowTarget;
            }
        }

        private static GameObject Bullet(string name, int id, int level)
        {
            return Wire.Prefab(name, bullet =>
            {
                bullet.tag = "bullet";
                Wire.Add<SpriteRenderer>(bullet).sprite = Art.Sprite("bullet_" + id, 0.2f, 0.2f);
                CircleCollider2D circle = Wire.Add<CircleCollider2D>(bullet);
                circle.isTrigger = true;
                // Target-following bullets and the id 4 bullet get a 0.25 trigger radius, all
                // others 0.04; e.g. id 3 moves to a position and gets 0.04, while id 4 moves to
                // max range yet gets 0.25.
                circle.radius = MoveTypeOf(id) == BulletMoveController.MoveType.MoveFolowTarget || id == 4 ? 0.25f : 0.04f;

                // Id 4 gets MinigunBulletController in place of the plain BulletController; either
                // one then receives id and level.
                BulletController controller = id == 4 ? Wire.Add<MinigunBulletController>(bullet) : Wire.Add<BulletController>(bullet);
                controller.id = id;
                controller.level = level;
                BulletMoveController move = Wire.Add<BulletMoveController>(bullet);
                Wire.Set(move, "moveType", MoveTypeOf(id));
                // Every bullet but id 4 is told to look at its target.
                Wire.Set(move, "lookAtTarget", id != 4);
                // BulletSoundController is fetched, not added, so it must already be on the object
                // after the adds above; if it is missing, the next line throws
                // NullReferenceException.
                BulletSoundController sound = bullet.GetComponent<BulletSoundController>();
                sound.attackEfxPrefab = new[] { Art.SoundPrefab("bullet_fire_" + id, 0.2f) };
                sound.sfxExplosionPrefab = new[] { Art.SoundPrefab("bullet_explode_" + id, 0.4f) };

                // Only ids 1, 5, 7 and 9 are flagged to explode.
                controller.hasExplosion = id == 1 || id == 5 || id == 7 || id == 9;
                // Ids 11 and 13 also get an attack component and timing values of 1.5 and 0.3,
                // plus a 0.25 damage step.
                if (id == 11 || id == 13)
                {
                    Wire.Add<BulletAttackController>(bullet);
                    controller.timeAttack = 1.5f;
                    controller.timeBeforeStop = 0.3f;
                    Wire.Set(controller, "stepUpdateCauseDamage", 0.25f);
                }
            });
        }

        /// <summary>
        /// Builds the particle prefab for tower id's bullet explosion and returns the controller
        /// the builder added to it.
        /// </summary>
        private static BulletExplosionController BulletExplosion(int id)
        {
            return Wire.Prefab("bullet_explosion_" + id, go =>
            {
                ParticleSystem particles = Wire.Add<ParticleSystem>(go);
                particles.duration = 0.5f;
                Wire.Add<BulletExplosionController>(go).id = id;
            }).GetComponent<BulletExplosionController>();
        }

        /// <summary>
        /// Builds enemy id: a tagged root with sprite, looping walk skeleton animation, a 0.35
        /// trigger circle and a health bar.
        /// </summary>
        private static GameObject Enemy(int id)
        {
            return Wire.Prefab("enemy_" + id, enemy =>
            {
                enemy.tag = "enemy";
                Wire.Add<SpriteRenderer>(enemy).sprite = Art.Sprite("enemy_" + id, 0.6f, 0.6f);
                SkeletonAnimation skeleton = Wire.Add<SkeletonAnimation>(enemy);
                skeleton.AnimationName = "walk";
                skeleton.loop = true;
                CircleCollider2D circle = Wire.Add<CircleCollider2D>(enemy);
                circle.isTrigger = true;
                circle.radius = 0.35f;

                GameObject barBg = Wire.Obj("HealthBarBg", enemy, typeof(SpriteRenderer));
                barBg.GetComponent<SpriteRenderer>().sprite = Art.Sprite("health_bar_bg", 0.5f, 0.06f);
                // The status bar is a child of its background, so both move together, and the
                // controller gets both transforms.
                GameObject bar = Wire.Obj("Status", barBg, typeof(SpriteRenderer));
                bar.GetComponent<SpriteRenderer>().sprite = Art.Sprite("health_bar", 0.5f, 0.06f);

                EnemyController controller = Wire.Add<EnemyController>(enemy);
                Wire.Set(controller, "healthBarBg", barBg.transform);
                Wire.Set(controller, "healthBarStatus", bar.transform);
            });
        }

        /// <summary>
        /// Builds a particle prefab carrying pool member T and returns that component; set, when
        /// given, configures the member before the particle controller is added.
        /// </summary>
        private static T PooledExplosion<T>(string name, Action<T> set = null) where T : Component
        {
            return Wire.Prefab(name, go =>
            {
                ParticleSystem particles = Wire.Add<ParticleSystem>(go);
                particles.duration = 0.8f;
                T member = Wire.Add<T>(go);
                set?.Invoke(member);
                ParticleEffectsController effects = Wire.Add<ParticleEffectsController>(go);
                // Both reactions hang on the stop event: ReturnPool on the member and
                // SetActive(false) on the object, wired in that order.
                Wire.Listen(effects, "stop", member, "ReturnPool");
                Wire.Listen(effects, "stop", go, "SetActive", false);
            }).GetComponent<T>();
        }

        /// <summary>
        /// Builds weapon effect id: a 3 by 3 sprite with particles driven by the weapon
        /// controller's events.
        /// </summary>
        private static PoolMemberSpecialWeaponEffectController WeaponEffect(int weaponId)
        {
            return Wire.Prefab("special_weapon_effect_" + weaponId, go =>
            {
                Wire.Add<SpriteRenderer>(go).sprite = Art.Sprite("special_weapon_" + weaponId, 3f, 3f);
                ParticleSystem particles = Wire.Add<ParticleSystem>(go);
                particles.duration = 1.5f;
                // With playOnAwake off, the particles run only when the weapon raises play.
                particles.playOnAwake = false;
                PoolMemberSpecialWeaponEffectController member = Wire.Add<PoolMemberSpecialWeaponEffectController>(go);
                SpecialWeaponController weapon = Wire.Add<SpecialWeaponController>(go);
                // Auto stop at 1.5 matches the particle duration, and the return to the pool at 2
                // comes 0.5 after the stop.
                weapon.delayTimeAutoStop = 1.5f;
                weapon.delayTimeAutoReturnPool = 2f;
                Wire.Listen(weapon, "play", particles, "Play");
                Wire.Listen(weapon, "stop", particles, "Stop");
                Wire.Listen(weapon, "returnPool", member, "ReturnPool");
            }).GetComponent<PoolMemberSpecialWeaponEffectController>();
        }

        private static GameObject Explosion(string name)
        {
            return Wire.Prefab(name, go =>
            {
                Wire.Add<ParticleSystem>(go).duration = 1f;
                // A lifetime of 1 matches the particle duration of 1.
                Wire.Add<ExplosionController>(go).timeLife = 1f;
            });
        }

        private static GameObject RocketExplosion(string name)
        {
            return Wire.Prefab(name, go =>
            {
                Wire.Add<ParticleSystem>(go).duration = 1f;
                AudioSource sound = Wire.Add<AudioSource>(go);
                // The rocket explosion also carries an audio source with its clip.
                sound.clip = Art.Clip("rocket_explosion", 1f);
                Wire.Add<Gameplay.Explosion.RocketExplosion>(go).timeLife = 1f;
            });
        }

        private static GameObject Range()
        {
            return Wire.Prefab("TowerRange", go =>
            {
                TowerRangeController range = Wire.Add<TowerRangeController>(go);
                GameObject max = Wire.Obj("RangeMax", go, typeof(SpriteRenderer));
                max.GetComponent<SpriteRenderer>().sprite = Art.Sprite("range_max");
                GameObject min = Wire.Obj("RangeMin", go, typeof(SpriteRenderer));
                min.GetComponent<SpriteRenderer>().sprite = Art.Sprite("range_min");
                // Both range sprites start hidden, and the range controller keeps their renderers.
                max.SetActive(false);
                min.SetActive(false);
                Wire.Set(range, "rangeMax", max.GetComponent<SpriteRenderer>());
                Wire.Set(range, "rangeMin", min.GetComponent<SpriteRenderer>());
            });
        }

        // ---- popups ---------------------------------------------------------------------------------

        private static SettingButton Toggle<T>(GameObject parent, string name, string label, SettingButton.SettingVariable variable) where T : SettingButton
        {
            // Builds a labelled setting button with component T bound to variable and four child
            // images for the on and off icons and status bars.
            GameObject go = Wire.Button(parent, name, label);
            T button = Wire.Add<T>(go);
            button.settingVariable = variable;
            Wire.Set(button, "iconOn", Wire.Image(go, "IconOn").gameObject);
            Wire.Set(button, "iconOff", Wire.Image(go, "IconOff").gameObject);
            Wire.Set(button, "statusBarOn", Wire.Image(go, "BarOn").gameObject);
            Wire.Set(button, "statusBarOff", Wire.Image(go, "BarOff").gameObject);
            return button;
        }

        /// <summary>
        /// Builds the settings popup: a normal view with sound, music and vibration toggles plus
        /// resume, restart and quit buttons, and a confirmation view with a message and yes and no
        /// buttons.
        /// </summary>
        private static GameObject Setting()
        {
            return Wire.Prefab("SettingPopup", go =>
            {
                Wire.Add<Image>(go);
                SettingPopupController popup = Wire.Add<SettingPopupController>(go);
                GameObject normal = Wire.Obj("Normal", go);
                Wire.Text(normal, "Title", "SETTINGS");
                Toggle<SoundButtonController>(normal, "SoundButton", "SOUND", SettingButton.SettingVariable.Sound);
                Toggle<Gameplay.MusicButtonController>(normal, "MusicButton", "MUSIC", SettingButton.SettingVariable.Music);
                Toggle<VibrationButtonController>(normal, "VibrationButton", "VIBRATION", SettingButton.SettingVariable.Vibration);
                Wire.Button(normal, "ResumeButton", "RESUME", popup, "Close");
                Wire.Add<Gameplay.RestartButtonController>(Wire.Button(normal, "RestartButton", "RESTART"));
                Wire.Add<QuitButtonController>(Wire.Button(normal, "QuitButton", "QUIT"));

                GameObject confirm = Wire.Obj("Confirm", go);
                Wire.Set(popup, "confirmMessage", Wire.Text(confirm, "Message"));
                Wire.Button(confirm, "YesButton", "YES", popup, "OnClickConfirmYes");
                Wire.Button(confirm, "NoButton", "NO", popup, "OnClickConfirmNo");
                // The confirmation view starts hidden, so the popup opens on its normal view.
                confirm.SetActive(false);

                Wire.Set(popup, "nomalComponent", normal);
                Wire.Set(popup, "confirmComponent", confirm);
            }, false);
        }

        /// <summary>
        /// Builds the end-of-game popup: background, top and bottom images with win and lose
        /// sprites, status text, victory, defeat and blur images, five animated stars, two firework
        /// effects, and restart and continue buttons.
        /// </summary>
        private static GameObject EndGame()
        {
            return Wire.Prefab("EndGamePopup", go =>
            {
                EndGamePupupController popup = Wire.Add<EndGamePupupController>(go);
                GameObject bg = Wire.Image(go, "Bg").gameObject;
                Wire.Set(popup, "Bg", bg);
                Wire.Set(popup, "topImage", Wire.Image(go, "Top"));
                Wire.Set(popup, "botImage", Wire.Image(go, "Bottom"));
                Wire.Set(popup, "topWinSprite", Art.Sprite("endgame_top_win"));
                Wire.Set(popup, "botWinSprite", Art.Sprite("endgame_bottom_win"));
                Wire.Set(popup, "topLoseSprite", Art.Sprite("endgame_top_lose"));
                Wire.Set(popup, "BotLoseSprite", Art.Sprite("endgame_bottom_lose"));
                Wire.Set(popup, "endgameStatus", Wire.Text(go, "Status"));
                Wire.Set(popup, "textImageVictory", Wire.Image(go, "VictoryText").gameObject);
                Wire.Set(popup, "textImageDefeat", Wire.Image(go, "DefeatText").gameObject);
                Wire.Set(popup, "defeatBlur", Wire.Image(go, "DefeatBlur").gameObject);

                GameObject stars = Wire.Obj("Stars", go);
                var starList = new List<GameObject>();
                // Five stars, each with a three-frame animation, go to the popup both as the star
                // group and as a list.
                for (int i = 0; i < 5; i++)
                {
                    GameObject star = Wire.Image(stars, "Star" + i, "star_on").gameObject;
                    UnityAnimation animation = Wire.Add<UnityAnimation>(star);
                    Wire.Set(animation, "frames", new[] { Art.Sprite("star_0"), Art.Sprite("star_1"), Art.Sprite("star_2") });
                    starList.Add(star);
                }
                Wire.Set(popup, "groupStars", stars);
                Wire.Set(popup, "lstStar", starList);

                GameObject effects = Wire.Obj("Effects", go);
                EndGameEffectsController effectsController = Wire.Add<EndGameEffectsController>(effects);
                var effectList = new List<GameObject>();
                for (int i = 0; i < 2; i++)
                {
                    GameObject effect = Wire.Image(effects, "Effect" + i, "firework").gameObject;
                    Wire.Add<UnityAnimation>(effect);
                    effectList.Add(effect);
                }
                // The effects controller holds the two firework objects as an array.
                effectsController.listEffects = effectList.ToArray();
                Wire.Set(popup, "endGameEffectsController", effectsController);

                // Each button gets its controller, which the popup stores.
                Wire.Set(popup, "restartButton", Wire.Add<Gameplay.Endgame.RestartButtonController>(Wire.Button(go, "RestartButton", "RESTART")));
                Wire.Set(popup, "continueButton", Wire.Add<ContinueButtonController>(Wire.Button(go, "ContinueButton", "CONTINUE")));
            }, false);
        }
    }
}
