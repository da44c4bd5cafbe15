namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview
{
    /// <summary>
    /// Zoom modes.
    /// </summary>
    public enum ZoomMode
    {
        /// <summary>
        /// 25% zoom.
        /// </summary>
        Percent25 = 0,
        /// <summary>
        /// 50% zoom.
        /// </summary>
        Percent50 = 1,
        /// <summary>
        /// 75% zoom.
        /// </summary>
        Percent75 = 2,
        /// <summary>
        /// 100% zoom.
        /// </summary>
        Percent100 = 3,
        /// <summary>
        /// Fit to page.
        /// </summary>
        FitToPage = 4
    }
}
