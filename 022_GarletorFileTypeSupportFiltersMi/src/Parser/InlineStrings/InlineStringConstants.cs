/*
 * Element holding the text of a cell whose type is CellConstants.InlineStringDataType.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.InlineStrings
{
    internal static class InlineStringConstants
    {
        public const string InlineString = "is";
    }
}
