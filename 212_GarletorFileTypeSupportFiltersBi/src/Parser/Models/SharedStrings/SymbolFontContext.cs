/*
 * Holds font settings that callers can write but not read back; GetRunPropertiesForDrawingFont
 * copies all four into a new RunProperties and sets nothing else.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.SharedStrings
{
    internal class SymbolFontContext
    {
        public string FontName { private get; set; }

        public int? FontFamily { private get; set; }

        public FontScheme? FontScheme { private get; set; }

        public int? FontCharSet { private get; set; }

        /// <summary>
        /// Each call returns a separate object, so changes to it leave this context untouched.
        /// </summary>
        public RunProperties GetRunPropertiesForDrawingFont()
        {
            return new RunProperties
            {
                FontName = FontName,
                FontFamily = FontFamily,
                FontScheme = FontScheme,
                FontCharSet = FontCharSet
            };
        }
    }
}
