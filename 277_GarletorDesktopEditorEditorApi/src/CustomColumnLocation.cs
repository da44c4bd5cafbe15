namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// Which side of the content a custom column is placed on.
    /// </summary>
    public enum CustomColumnLocation
    {
        LeftOfContent,
        RightOfContent
    }
}
