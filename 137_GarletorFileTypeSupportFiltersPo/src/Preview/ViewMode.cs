namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview
{
    /// <summary>
    /// Modes for viewing the PowerPoint document.
    /// </summary>
    public enum ViewMode
    {
        /// <summary>
        /// Normal view mode.
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Outline view mode.
        /// </summary>
        OutlineView = 1
    }
}
