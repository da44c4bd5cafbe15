namespace Garletor.Desktop.Platform.Themes
{
    /// <summary>
    /// The look the user's system settings ask for.
    /// </summary>
    public enum ThemeType
    {
        Light,
        Dark,
        HighContrast,
        VS2013Light
    }
}
