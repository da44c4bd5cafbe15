namespace Garletor.Desktop.Platform.Themes
{
    /// <summary>
    /// A WPF view model that changes its own look when the theme changes.
    /// </summary>
    public interface ICustomThemableViewModel
    {
        void ApplyTheme(ThemeType newThemeType);
    }
}
