namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// What a user's customization did to a ribbon item.
    /// </summary>
    public enum CustomizationType
    {
        /// <summary>
        /// Add the item.
        /// </summary>
        Add,

        /// <summary>
        /// Remove the item.
        /// </summary>
        Remove,

        /// <summary>
        /// Rename the item.
        /// </summary>
        Renamed,

        /// <summary>
        /// The names other callers give to showing (Add) and hiding (Remove) an item.
        /// </summary>
        AddOrShow = Add,
        RemoveOrHide = Remove,
        DeleteItem = Remove,
        InsertItem = Add,
        Hidden = Remove,
        Shown = Add,
        Hide = Remove,
        Show = Add,
        Clear = Remove,
        Import = Add
    }
}
