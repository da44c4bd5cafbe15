/*
 * Maps a language abbreviation string to a framework Language object.
 */
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Services
{
    public interface IXliffLanguageService
    {
        Language DetectLanguageFromString(string languageAbbreviation);
    }
}
