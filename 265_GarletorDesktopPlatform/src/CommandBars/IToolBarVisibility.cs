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
        Default
    }

    /// <summary>
    /// Default leaves visibility to the host.
    /// </summary>
    public enum ToolBarVisibility
    {
        Visible,
        Hidden,
        Default
    }
}
