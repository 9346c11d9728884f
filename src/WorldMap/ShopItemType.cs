namespace WorldMap
{
    /// <summary>
    /// What a shop item sells; each has its own ShopParameter key and PlatformEvent purchase event.
    /// </summary>
    public enum ShopItemType
    {
        Restore,
        RemoveAds,
        BuyAll,
        Update1Items,
        Weapon,
        Tower
    }
}
