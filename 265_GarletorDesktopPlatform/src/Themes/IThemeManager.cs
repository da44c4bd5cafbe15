namespace Garletor.Desktop.Platform.Themes
{
    /// <summary>
    /// Follows the system's light, dark and high-contrast settings and applies them to the application's windows.
    /// </summary>
    public interface IThemeManager
    {
        void ApplyTheme();
    }
}
