/*
 * Tag names for a sheet's hyperlink list and its entries, and metadata keys holding a hyperlink's
 * reference and sheet path.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Hyperlinks
{
    internal static class HyperlinksConstants
    {
        public const string HyperlinksTag = "hyperlinks";
        public const string HyperlinkTag = "hyperlink";

        public const string HyperlinkReferenceMetaKey = "HyperlinkReference";
        public const string HyperlinkSheetRelativePathMetaKey = "HyperlinkSheetRelativePath";
    }
}
