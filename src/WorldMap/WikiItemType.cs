/*
 * Which kind of item a wiki list button holds, picking its icon and details.
 */
namespace WorldMap
{
    public enum WikiItemType
    {
        Tower,
        Eenemy,
        Weapon
    }
}
