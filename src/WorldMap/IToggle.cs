namespace WorldMap
{
    /// <summary>
    /// A member of a ToggleGroupController: exactly one member of a group is selected at a time.
    /// </summary>
    public interface IToggle
    {
        void Selected();

        void UnSelected();
    }
}
