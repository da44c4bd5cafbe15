using Garletor.Desktop.Platform.Themes;

namespace Garletor.Desktop.Platform.Services
{
    /// <summary>
    /// Applies a theme to one kind of user interface (Win32, Windows Forms or WPF).
    /// </summary>
    public interface IThemeAdaptor
    {
        void ApplyTheme(ThemeType newThemeType);
    }
}
