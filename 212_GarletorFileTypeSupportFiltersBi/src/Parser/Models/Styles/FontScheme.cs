namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Styles
{
    /// <summary>
    /// The values of a font's scheme element, named as they are written.
    /// </summary>
    internal enum FontScheme
    {
        none,
        major,
        minor
    }
}
