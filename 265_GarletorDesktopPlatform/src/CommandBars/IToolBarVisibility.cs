namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Default defers to the host's own placement.
    /// </summary>
    public enum ToolBarDockedPosition
    {
        Top,
        Bottom,
        Left,
        Right,
        Floating,
        Default,
        /// <summary>
        /// No position was saved yet.
        /// </summary>
        None,
        Unknown = None
    }

    /// <summary>
    /// Default leaves visibility to the host.
    /// </summary>
    public enum ToolBarVisibility
    {
        Visible,
        Hidden,
        Default,
        /// <summary>
        /// Shown when the tool bar's host names it, or when it was shown the last time the host was used.
        /// </summary>
        VisibleIfSpecifiedOrLastUsedInTool,
        NotVisible = Hidden,
        /// <summary>
        /// Nothing was saved yet: the tool bar's defaults decide.
        /// </summary>
        Auto = Default
    }
}
