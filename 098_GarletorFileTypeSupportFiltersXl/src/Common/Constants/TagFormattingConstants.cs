/*
 * Names the three text formatting styles, bold, italic and underline, as string constants.
 */
namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Common.Constants
{
    static class TagFormattingConstants
    {
        public const string Bold = "bold";
        public const string Italic = "italic";
        public const string Underline = "underline";
    }
}
