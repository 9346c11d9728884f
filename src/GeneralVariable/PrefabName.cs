/*
 * Builds resource names from a fixed prefix followed by an id, or returns a fixed name for the
 * rocket explosion and the menu music.
 */
namespace GeneralVariable
{
    /// <summary>
    /// Names of the prefabs loaded through Resources.Load.
    /// </summary>
    public class PrefabName : Singleton<PrefabName>
    {
        private const string MapPrefix = "map_";
        private const string BulletPrefix = "bullet_";
        private const string ExplosionPrefix = "explosion_";
        private const string AirCraftRocketExplosion = "aircraft_rocket_explosion";
        private const string MenuBackgroundMusic = "menu_background_music";

        public string GetMapPrefabName(int mapId)
        {
            // The int is appended in decimal form, so map 3 gives "map_3".
            return MapPrefix + mapId;
        }

        /// <summary>
        /// "bullet_&lt;id&gt;_&lt;level&gt;", the shape BulletController parses from its own name.
        /// </summary>
        public string GetBulletPrefabName(int id, int level)
        {
            // Tower id 2 at level 1 gives "bullet_2_1".
            return BulletPrefix + id + "_" + level;
        }

        public string GetExplosionPrefabName(int explosionId)
        {
            // Explosion 4 gives "explosion_4".
            return ExplosionPrefix + explosionId;
        }

        public string GetAirCraftRocketExplosion()
        {
            return AirCraftRocketExplosion;
        }

        public string GetMenuBackgroundMusicPrefabName()
        {
            return MenuBackgroundMusic;
        }
    }
}
