/*
 * Names of the extension list element and of each extension entry inside it.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Extensions
{
    internal static class ExtensionsConstants
    {
        public const string ExtensionListTag = "extLst";
        public const string ExtensionTag = "ext";
    }
}
