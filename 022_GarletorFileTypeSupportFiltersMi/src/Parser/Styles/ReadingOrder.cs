/*
 * Member values 0 to 2 match the digits in the StylesConstants reading order values.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    internal enum ReadingOrder
    {
        ContextDependent,
        LeftToRight,
        RightToLeft,
    }
}
