/*
 * Run font element name, with the same "rFont" value as CommentsConstants.TextRunPropertiesFont.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal static class RunPropertiesConstants
    {
        public const string RunFont = "rFont";
    }
}
