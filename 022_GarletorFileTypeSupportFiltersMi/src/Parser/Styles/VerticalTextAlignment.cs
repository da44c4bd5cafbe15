/*
 * Lower-case members match the attribute text; baseline is the default value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    internal enum VerticalTextAlignment
    {
        baseline,
        subscript,
        superscript
    }
}
