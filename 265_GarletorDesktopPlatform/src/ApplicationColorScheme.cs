namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// The colour schemes of the user interface.
    /// </summary>
    public enum ApplicationColorScheme
    {
        White,
        LightGray,
        DarkGray,
        Gray,
        Black
    }
}
