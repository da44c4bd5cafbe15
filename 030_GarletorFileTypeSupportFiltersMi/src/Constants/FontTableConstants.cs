/*
 * Namespace and local names for reading font entries and their name attribute from a
 * WordprocessingML font table.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Constants
{
    internal static class FontTableConstants
    {
        public const string FontsNamespace = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        public const string Fonts = "fonts";
        public const string Font = "font";
        public const string NameAttribute = "name";
    }
}
