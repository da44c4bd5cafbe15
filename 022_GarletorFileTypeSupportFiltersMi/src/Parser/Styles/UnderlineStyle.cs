/*
 * @double escapes the keyword, so the member's name is "double"; single, not none, is the default
 * value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    internal enum UnderlineStyle
    {
        single,
        @double,
        singleAccounting,
        doubleAccounting,
        none
    }
}
