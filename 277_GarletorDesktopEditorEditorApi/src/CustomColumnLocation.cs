namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Which side of the content a custom column is placed on.
    /// </summary>
    public enum CustomColumnLocation
    {
        LeftOfContent,
        RightOfContent,
        // The names the translation memory grids give them.
        Left = LeftOfContent,
        Right = RightOfContent
    }
}
