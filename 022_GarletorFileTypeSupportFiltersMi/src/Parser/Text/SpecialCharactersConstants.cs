/*
 * Special characters as spelled in cell text: _xHHHH_ escapes, an XML character reference and a
 * literal line feed.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Text
{
    internal static class SpecialCharactersConstants
    {
        public const string SoftHyphenExcel = "_x001F_";
        public const string NonBreakingHyphenExcel = "_x001E_";
        public const string LineFeedExcel = "_x000a_";
        public const string LineFeedCode = "&#xA;";
        public const string LineFeedString = "\n";

        public const string LineBreakExcel = "_x000D_";
    }
}
