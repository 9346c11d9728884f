/*
 * Fills the parameter tables from JSON files under Resources and builds save slots. The
 * constructor reads config.json first, so that mapCount is set before the map table is built. It
 * then fills the tower, enemy, star, weapon, map and shop tables in turn. ReadSlotData copies the
 * config counts into Config, builds a Slot from DataDelivery with config defaults, and passes it
 * to MiddleDelivery. The rate flag is kept apart from the slots, in PlayerPrefs.
 */
using System.Collections.Generic;
using LitJson;
using Middle;
using Parameter;
using UnityEngine;

namespace Data
{
    /// <summary>
    /// Reads the data files (Resources/Data/*.json) into the parameter tables when it is first
    /// used, and builds save slots from storage. Its construction must not read Config.Instance,
    /// since Config's constructor reaches it; Config's counts are handed over by ReadSlotData.
    /// </summary>
    public class ReadWriteData
    {
        /// <summary>
        /// PlayerPrefs key of the rate flag; WriteRate stores 1 for true and 0 for false.
        /// </summary>
        private const string KeyRate = "RATE";
        /// <summary>
        /// Path prefix inside Resources with no extension, so ReadFile("towers") loads the text
        /// asset Resources/Data/towers.
        /// </summary>
        private const string DataFolder = "Data/";

        private static ReadWriteData instance;

        /// <summary>
        /// The first read of Instance runs the constructor, so it is the first read that loads
        /// every data file.
        /// </summary>
        public static ReadWriteData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ReadWriteData();
                }
                return instance;
            }
        }

        /// <summary>
        /// The three counts and two id lists are filled only by ReadConfig and stay fixed after
        /// construction.
        /// </summary>
        private int slotCount;
        private int lineCount;
        private int mapCount;
        private List<int> unlockedTowers = new List<int>();
        private List<int> unlockedWeapons = new List<int>();

        public ReadWriteData()
        {
            // ReadConfig must stay first, because ReadWorldMapParameter passes mapCount to
            // WorldMapParameter.
            ReadConfig();
            ReadTowerParameter();
            ReadEnemyParameter();
            ReadStarParameter();
            ReadWeaponParameter();
            ReadWorldMapParameter();
            ReadShopParameter();
        }

        /// <summary>
        /// A slot never saved starts with the first map playable, the rest locked, and the towers
        /// and weapons that config.json lists as unlocked.
        /// </summary>
        public void ReadSlotData(int id)
        {
            Config.Instance.SetSlotCount(slotCount);
            Config.Instance.LineCount = lineCount;
            Config.Instance.MapCount = mapCount;

            Slot slot = new Slot();
            slot.Id = id;
            slot.mapStatus = DataDelivery.Instance.ReadMapStatus(id, mapCount);
            // The default has one entry per tower id from 0 to the count of towers, true where
            // config.json lists the id.
            slot.towerUnlockStatus = DataDelivery.Instance.ReadTowerLockStatus(id, GetUnlockDefault(unlockedTowers, TowerParameter.Instance.GetNumberOfTower()));
            slot.weaponUnlockStatus = DataDelivery.Instance.ReadWeaponUnlockStatus(id, GetUnlockDefault(unlockedWeapons, WeaponParameter.Instance.GetNumberOfWeapon()));
            slot.mapsIdUnlockBuyMoney = DataDelivery.Instance.ReadMapsIdUnlockBuyMoney(id);
            // Zero or negative statuses add no stars, and a positive status adds its own value;
            // statuses that cast to -1, 0 and 3 give a starCount of 3.
            foreach (MapStatus status in slot.mapStatus)
            {
                slot.starCount += (int)status <= 0 ? 0 : (int)status;
            }
            // The total allows 5 stars per map, so 10 maps give 50.
            slot.starTotal = 5 * mapCount;

            MiddleDelivery.Instance.SetGameValue(slot);
            // The flag is set only after the slot has been handed to MiddleDelivery.
            Config.Instance.IsReadedSlotData = true;
        }

        public bool ReadRate()
        {
            // A key never written reads as 0, so the flag is false until WriteRate stores true.
            return PlayerPrefs.GetInt(KeyRate, 0) == 1;
        }

        public void WriteRate()
        {
            PlayerPrefs.SetInt(KeyRate, Config.Instance.Rate ? 1 : 0);
        }

        private void ReadConfig()
        {
            // config.json must be an object with integer slotCount, lineCount and mapCount and
            // integer arrays unlockedTowers and unlockedWeapons.
            JsonData data = ReadFile("config");
            slotCount = (int)data["slotCount"];
            lineCount = (int)data["lineCount"];
            mapCount = (int)data["mapCount"];
            // The lists are appended to, not cleared; this is safe because the constructor calls
            // ReadConfig once per instance.
            for (int i = 0; i < data["unlockedTowers"].Count; i++)
            {
                unlockedTowers.Add((int)data["unlockedTowers"][i]);
            }
            for (int i = 0; i < data["unlockedWeapons"].Count; i++)
            {
                unlockedWeapons.Add((int)data["unlockedWeapons"][i]);
            }
        }

        /// <summary>
        /// Ids outside 0 to count-1 are ignored and duplicate ids change nothing; ids [0, 2] with
        /// count 4 give [true, false, true, false].
        /// </summary>
        private List<bool> GetUnlockDefault(List<int> unlockedIds, int count)
        {
            List<bool> status = new List<bool>();
            for (int i = 0; i < count; i++)
            {
                status.Add(unlockedIds.Contains(i));
            }
            return status;
        }

        private void ReadTowerParameter()
        {
            // towers.json is an array; each entry becomes one Tower, handed over in file order,
            // with ranges, aoe and slow values as whole numbers.
            JsonData data = ReadFile("towers");
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                Tower tower = new Tower();
                tower.id = (int)item["id"];
                tower.level = (int)item["level"];
                tower.name = (string)item["name"];
                tower.description = (string)item["description"];
                tower.price = (int)item["price"];
                tower.value = (int)item["value"];
                tower.damage = (int)item["damage"];
                tower.reload = (int)item["reload"];
                tower.attackRangeMin = (int)item["attackRangeMin"];
                tower.attackRangeMax = (int)item["attackRangeMax"];
                tower.size = (int)item["size"];
                tower.isAirAttack = (bool)item["isAirAttack"];
                // ReadFloat is needed because the JSON may write a whole-number speed such as 3
                // without a decimal point.
                tower.bulletSpeed = ReadFloat(item["bulletSpeed"]);
                tower.aoe = (int)item["aoe"];
                tower.slowPercent = (int)item["slowPercent"];
                tower.slowTime = (int)item["slowTime"];
                tower.buildTime = (int)item["buildTime"];
                tower.hellfireReload = (int)item["hellfireReload"];
                TowerParameter.Instance.SetTowerParameter(tower);
            }
        }

        private void ReadEnemyParameter()
        {
            // enemies.json is an array read in file order; each entry is one enemy at one level.
            JsonData data = ReadFile("enemies");
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                Enemy enemy = new Enemy();
                enemy.id = (int)item["id"];
                enemy.level = (int)item["level"];
                enemy.name = (string)item["name"];
                // The JSON key "description" fills the field decription.
                enemy.decription = (string)item["description"];
                enemy.health = (int)item["health"];
                enemy.speed = ReadFloat(item["speed"]);
                enemy.value = (int)item["value"];
                enemy.isBoss = (bool)item["isBoss"];
                enemy.isAir = (bool)item["isAir"];
                enemy.sizePercent = (int)item["sizePercent"];
                enemy.healthPercent = (int)item["healthPercent"];
                enemy.speedPercent = (int)item["speedPercent"];
                EnemyParameter.Instance.SetEnemyParameter(enemy);
            }
        }

        private void ReadStarParameter()
        {
            // Each entry of stars.json is a level, a percent and a star value.
            JsonData data = ReadFile("stars");
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                Star star = new Star();
                star.level = (int)item["level"];
                star.percent = (int)item["percent"];
                star.star = (int)item["star"];
                StarParameter.Instance.SetStarParameter(star);
            }
        }

        private void ReadWeaponParameter()
        {
            // Each weapon is stored as it is read; the unlock state lives in the slot, through the
            // list from GetUnlockDefault.
            JsonData data = ReadFile("weapons");
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                Weapon weapon = new Weapon();
                weapon.id = (int)item["id"];
                weapon.name = (string)item["name"];
                weapon.decription = (string)item["description"];
                weapon.damage = (int)item["damage"];
                weapon.aoe = (int)item["aoe"];
                weapon.slowPercent = (int)item["slowPercent"];
                weapon.cooldownTime = (int)item["cooldownTime"];
                weapon.activationTime = (int)item["activationTime"];
                weapon.delayTime = (int)item["delayTime"];
                weapon.moneyToUnlock = (int)item["moneyToUnlock"];
                WeaponParameter.Instance.SetWeaponParameter(weapon);
            }
        }

        private void ReadWorldMapParameter()
        {
            JsonData data = ReadFile("maps");
            // The map count is set before any map is added, and Init runs only after every entry
            // of maps.json is in.
            WorldMapParameter.Instance.SetMapCount(mapCount);
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                MapInfo map = new MapInfo();
                map.id = (int)item["id"];
                map.areaId = (int)item["areaId"];
                map.name = (string)item["name"];
                map.description = (string)item["description"];
                map.starCountRequirement = (int)item["starCountRequirement"];
                WorldMapParameter.Instance.SetWorldMapParameter(map);
            }
            WorldMapParameter.Instance.Init();
        }

        private void ReadShopParameter()
        {
            // Shop prices are kept as strings.
            JsonData data = ReadFile("shop");
            for (int i = 0; i < data.Count; i++)
            {
                JsonData item = data[i];
                ShopItem shopItem = new ShopItem();
                shopItem.key = (string)item["key"];
                shopItem.name = (string)item["name"];
                shopItem.description = (string)item["description"];
                shopItem.price = (string)item["price"];
                // Items are stored by their key, not by their order in the file.
                ShopParameter.Instance.SetShopItem(shopItem.key, shopItem);
            }
        }

        private JsonData ReadFile(string name)
        {
            // Resources.Load returns null for a missing asset, and reading text from it then
            // throws a NullReferenceException.
            TextAsset textAsset = Resources.Load<TextAsset>(DataFolder + name);
            return JsonMapper.ToObject(textAsset.text);
        }

        private float ReadFloat(JsonData data)
        {
            // A JSON double is narrowed to float and a JSON int is widened, so 2.5 gives 2.5f and
            // 3 gives 3f.
            return data.IsDouble ? (float)(double)data : (int)data;
        }
    }
}
