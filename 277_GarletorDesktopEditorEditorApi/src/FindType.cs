namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// How a find pattern is read: as plain text, a glob or a regular expression.
    /// </summary>
    public enum FindType
    {
        Text,
        Glob,
        Regexp,
        // The names the find and replace dialog (318) gives the same kinds.
        PlainText = Text,
        Wildcard = Glob,
        Regex = Regexp
    }
}
