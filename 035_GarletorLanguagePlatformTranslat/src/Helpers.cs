/*
 * Resolves a culture name to a CultureInfo by awaiting the metadata manager's language lookup and
 * then that language's own culture conversion.
 */
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using System.Globalization;
using System.Threading.Tasks;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
    internal static class Helpers 
    {
        internal static async Task<CultureInfo> GetCultureInfoAsync(this ICultureMetadataManager cultureMetadataManager, string cultureName)
        {
            LanguageBase language = await cultureMetadataManager.GetLanguageAsync(cultureName);
            return await language.GetCultureInfoAsync();
        }
    }
}
