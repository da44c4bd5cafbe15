namespace Garletor.Desktop.Platform.Themes
{
    /// <summary>
    /// A Windows Forms control that changes its own look when the theme changes.
    /// </summary>
    public interface ICustomThemableControl
    {
        void ApplyTheme(ThemeType newThemeType);
    }
}
