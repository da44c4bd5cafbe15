/*
 * Converts between stored font settings and WinForms fonts and colors, keeping the style flags as
 * an integer.
 */
using System.Drawing;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Editor.Terminology.HitListSettings
{
    internal static class WinFormHelpers
    {
        /// <summary>
        /// Copies name, size and style only; the stored color is left as it was.
        /// </summary>
        internal static void FontToSetting(FontSettings setting, Font font)
        {
            setting.Name = font.Name;
            setting.Size = font.Size;
            setting.Style = (int)font.Style;
        }

        internal static Font SettingToFont(FontSettings setting)
        {
            return new Font(setting.Name, setting.Size, (FontStyle)setting.Style);
        }

        internal static Color SettingToColor(FontSettings setting)
        {
            // The stored integer is read as a packed ARGB value.
            return Color.FromArgb(setting.Color);
        }
    }
}
