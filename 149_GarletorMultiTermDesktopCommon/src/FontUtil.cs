using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Makes fonts from other fonts.
    /// </summary>
    public static class FontUtil
    {
        /// <summary>
        /// A font of the same family in the given style and size.
        /// </summary>
        public static Font DeriveFont(Font font, FontStyle style, float size, GraphicsUnit unit)
        {
            return new Font(font.FontFamily, size, style, unit);
        }
    }
}
