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
        /// One area for the whole view, without a center and a side, as the docking view controls name it.
        /// </summary>
		One,

        /// <summary>
        /// The names the docking view controls use for the center (content) area and the left (explorer) area.
        /// </summary>
		Center = ContentArea,
		Left = ExplorerArea
	}
}
