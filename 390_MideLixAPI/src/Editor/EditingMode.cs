namespace MideLix.API.Editor
{
    /// <summary>
    /// The workflow stage a project file is opened in for editing.
    /// </summary>
    public enum EditingMode
    {
        Translation,
        Review,
        Approval
    }
}
