namespace Garletor.DesktopEditor.EditorApi
{
    /// <summary>
    /// How a find pattern is read: as plain text, a glob or a regular expression.
    /// </summary>
    public enum FindType
    {
        Text,
        Glob,
        Regexp
    }
}
