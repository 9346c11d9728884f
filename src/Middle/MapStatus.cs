namespace Middle
{
    /// <summary>
    /// A map's progress. Lock is below zero, the stars count from 0, so the stars of a slot add up
    /// from the values above zero.
    /// </summary>
    public enum MapStatus
    {
        Lock = -1,
        ZeroStar = 0,
        OneStar = 1,
        TwoStar = 2,
        ThreeStar = 3,
        FourStar = 4,
        FiveStar = 5
    }
}
