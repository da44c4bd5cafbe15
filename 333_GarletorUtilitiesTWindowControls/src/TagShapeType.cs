namespace Garletor.Utilities.TWindow.Controls
{
    /// <summary>
    /// The shape a tag holder draws: a placeholder, or the start or end of a tag pair.
    /// </summary>
    public enum TagShapeType
    {
        Placeholder,
        TagStart,
        TagEnd
    }
}
