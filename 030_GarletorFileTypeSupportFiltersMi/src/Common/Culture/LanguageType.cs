/*
 * Three script groups a language can fall into: Latin, East Asian and bidirectional.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Culture
{
    internal enum LanguageType
    {
        Latin,
        EastAsian,
        Bidi
    }
}
