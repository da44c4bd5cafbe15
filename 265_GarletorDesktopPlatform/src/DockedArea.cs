namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Specifies the docked area, i.e. whether it's a floating window or
    /// static window, in case <see cref="ExplorerArea"/> is used.
    /// </summary>
	public enum DockedArea
	{
        /// <summary>
        /// The content area, i.e. main document editing area.
        /// </summary>
		ContentArea,

        /// <summary>
        /// The explorer area.
        /// </summary>
		ExplorerArea,

        /// <summary>
        /// The names the docking view controls use: one area for the whole view, its center
        /// (content) area and its left (explorer) area.
        /// </summary>
		One = ContentArea,
		Center = ContentArea,
		Left = ExplorerArea
	}
}
