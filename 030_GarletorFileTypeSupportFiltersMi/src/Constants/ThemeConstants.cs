/*
 * Names for finding a package's theme part and reading its fonts and colours: the relationship
 * type in transitional and strict form, the a prefix, and theme element and attribute names.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class ThemeConstants
    {
        public const string ThemeRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme";
        /// <summary>
        /// Strict packages use this type in place of the transitional one.
        /// </summary>
        public const string ThemeRelationshipStrictType = "http://purl.oclc.org/ooxml/officeDocument/relationships/theme";
        public const string ThemeNamespacePrefix = "a";
        public const string ThemeElements = "themeElements";
        public const string FontScheme = "fontScheme";
        public const string MajorFont = "majorFont";
        public const string MinorFont = "minorFont";
        public const string ColorScheme = "clrScheme";
        public const string FontScriptAttribute = "script";
    }
}
