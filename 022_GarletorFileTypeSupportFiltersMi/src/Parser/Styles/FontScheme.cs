/*
 * Lower-case members match the attribute text; none is the default value.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Styles
{
    internal enum FontScheme
    {
        none,
        major,
        minor
    }
}
