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
        Renamed
    }
}
