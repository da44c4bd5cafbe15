using System.Collections.Generic;
using System.Linq;
using Garletor.BestMatchService.Common.Domain;
using LanguageRegistryApi = Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi;

namespace Garletor.BestMatchService.Common.Caches
{
    /// <summary>
    /// The cloud's language codes ("LC 2.1") and their languages, read from the language registry when the cache is
    /// made: each language the registry supports for the cloud gives the first code the cloud knows it by.
    /// </summary>
    public class LanguageCodesMappingCache : ILanguageCodesMappingCache
    {
        private const string CloudProductId = "LC 2.1";

        public LanguageCodesMappingCache()
        {
            var codes = LanguageRegistryApi.Instance.GetSupportedLanguages(CloudProductId)
                ?.Select(l => l.SupportedProducts.First(x => x.Key.ProductId == CloudProductId).Value.FirstOrDefault()?.Code)
                .Where(c => c != null).Distinct().ToList() ?? new List<string>();
            CodesMapping = codes.ToDictionary(code => code, code =>
            {
                // The cloud's own mapping of the code first, the registry's general one after; a neutral language
                // stands as its default specific language where it has one.
                var language = LanguageRegistryApi.Instance.GetLanguage(code, CloudProductId) ??
                               LanguageRegistryApi.Instance.GetLanguage(code);
                return language == null ? new Language() : new Language(language.DefaultSpecificLanguage ?? language);
            });
        }

        public Dictionary<string, Language> CodesMapping { get; }
    }
}
