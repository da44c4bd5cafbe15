/*
 * Run, run property and text tags shared with CommentsConstants; phonetic runs (rPh) are distinct
 * from ordinary runs (r).
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Strings
{
    internal static class StringConstants
    {
        public const string Run = "r";
        public const string RunProperty = "rPr";
        public const string RunPhonetic = "rPh";
        public const string Text = "t";
    }
}
