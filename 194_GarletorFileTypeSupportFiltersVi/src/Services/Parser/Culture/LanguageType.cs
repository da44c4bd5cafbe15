/*
 * Three script groups: Latin, East Asian and complex script languages.
 */
namespace Garletor.FileTypeSupport.Filters.Visio.Services.Parser.Culture
{
    internal enum LanguageType
    {
        Latin,
        EastAsian,
        ComplexScript
    }
}
