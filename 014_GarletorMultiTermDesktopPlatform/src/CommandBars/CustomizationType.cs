namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Identifies the type of customization that has been applied to the command bar.
    /// </summary>
    public enum CustomizationType
    {
        /// <summary>
        /// The given command item has been inserted into the command bar parent's Items collection.
        /// </summary>
        Add,

        /// <summary>
        /// The given command item has been removed from the command bar parent's Items collection. 
        /// </summary>
        Remove,

        /// <summary>
        /// The given command item has been renamed.
        /// </summary>
        Renamed,

        /// <summary>
        /// The user has made the item visible in the ribbon customization dialog (a new custom item
        /// or a shown default one).
        /// </summary>
        New = Add,

        /// <summary>
        /// The user has hidden one of the program's default items in the ribbon customization dialog.
        /// </summary>
        StudioDefault = Remove,

        /// <summary>
        /// The given group is hidden in its ribbon tab.
        /// </summary>
        Hide = Remove,

        /// <summary>
        /// The given group is shown in its ribbon tab.
        /// </summary>
        Show = Add,

        /// <summary>
        /// The given ribbon tab is hidden.
        /// </summary>
        HideTab = Remove,

        /// <summary>
        /// The given ribbon tab is shown.
        /// </summary>
        ShowTab = Add
    }
}
