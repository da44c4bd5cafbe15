using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML
{
    /// <summary>
    /// The themes of a package, by theme part file name, with one of them current: its colors,
    /// its fonts and how the scheme colors of the masters map to its colors.
    /// </summary>
    internal class ThemeContext
    {
        private readonly Dictionary<string, Theme> _themes = new Dictionary<string, Theme>();
        private Theme _currentTheme = new Theme();

        /// <summary>
        /// The path of the theme part the package's main part names.
        /// </summary>
        public string OriginalThemeFilePath { get; set; }

        public FontScheme MajorFontScheme => _currentTheme.MajorFontScheme;

        public FontScheme MinorFontScheme => _currentTheme.MinorFontScheme;

        /// <summary>
        /// Starts a theme read from the part of the given file name; it becomes the current one.
        /// </summary>
        public virtual void PrepareNewTheme(string themeName)
        {
            _currentTheme = new Theme { IsProcessed = true };
            _themes[themeName ?? string.Empty] = _currentTheme;
        }

        /// <summary>
        /// Makes the theme of the given file name current, when it was read.
        /// </summary>
        public virtual void SetCurrentTheme(string themeId)
        {
            if (themeId != null && _themes.TryGetValue(themeId, out var theme))
            {
                _currentTheme = theme;
            }
        }

        public virtual bool IsThemeFileProcessed()
        {
            return _currentTheme.IsProcessed;
        }

        public virtual void AddOriginalThemeColor(ThemeColorType colorType, string colorHexValue)
        {
            _currentTheme.Colors[colorType] = colorHexValue;
        }

        public virtual void AddColorMapping(SchemeColor schemeColor, ThemeColorType themeColorType)
        {
            _currentTheme.ColorMappings[schemeColor] = themeColorType;
        }

        /// <summary>
        /// The hex value of a theme color, or null.
        /// </summary>
        public virtual string GetThemeColor(ThemeColorType colorType)
        {
            return _currentTheme.Colors.TryGetValue(colorType, out var color) ? color : null;
        }

        /// <summary>
        /// The hex value of a scheme color: through the masters' color mapping, else the theme
        /// color of the same name, else null.
        /// </summary>
        public virtual string GetSchemeColor(SchemeColor schemeColor)
        {
            if (_currentTheme.ColorMappings.TryGetValue(schemeColor, out var mappedColorType))
            {
                return GetThemeColor(mappedColorType);
            }

            return ThemeColorType.TryParse(DefaultThemeColorName(schemeColor.Value), out var colorType) ? GetThemeColor(colorType) : null;
        }

        private static string DefaultThemeColorName(string schemeColorName)
        {
            switch (schemeColorName)
            {
                case "bg1":
                    return "lt1";
                case "tx1":
                    return "dk1";
                case "bg2":
                    return "lt2";
                case "tx2":
                    return "dk2";
                default:
                    return schemeColorName;
            }
        }

        private class Theme
        {
            public bool IsProcessed { get; set; }

            public FontScheme MajorFontScheme { get; } = new FontScheme();

            public FontScheme MinorFontScheme { get; } = new FontScheme();

            public Dictionary<ThemeColorType, string> Colors { get; } = new Dictionary<ThemeColorType, string>();

            public Dictionary<SchemeColor, ThemeColorType> ColorMappings { get; } = new Dictionary<SchemeColor, ThemeColorType>();
        }
    }
}
