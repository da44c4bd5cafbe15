/*
 * Builds, once at construction, a map from language codes to LanguageWrapper objects, using either
 * the given codes or those the registry lists for product "LC 2.1".
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.Platform.UI.FlagsControls;
using LanguageRegistryApi = Garletor.Core.Globalization.LanguageRegistry.LanguageRegistryApi;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Caches
{
    public interface ILanguageCodesMappingCache
    {
        Dictionary<string, LanguageWrapper> CodesMapping { get; }
    }

    public class LanguageCodesMappingCache : ILanguageCodesMappingCache
    {
        private readonly List<string> _codes;

        public LanguageCodesMappingCache(List<string> codes)
        {
            _codes = codes;
            GetMappings();
        }

        public LanguageCodesMappingCache()
        {
            // Keeps the first code each language lists under "LC 2.1", and drops languages that
            // list none.
            _codes = LanguageRegistryApi.Instance.GetSupportedLanguages("LC 2.1")
                ?.Select(l => l.SupportedProducts.First(x => x.Key.ProductId == "LC 2.1").Value.FirstOrDefault()?.Code)
                .Where(c => c != null).ToList();
            GetMappings();
        }

        public Dictionary<string, LanguageWrapper> CodesMapping { get; private set; }

        private void GetMappings()
        {
            // Duplicate codes make ToDictionary throw, so the code list must be distinct.
            var codesLdl = _codes.ToDictionary(code => code, code =>
            {
                // Tries the "LC 2.1" entry first, then the general one.
                var language = LanguageRegistryApi.Instance.GetLanguage(code, "LC 2.1") ??
                                LanguageRegistryApi.Instance.GetLanguage(code);
                // Unknown codes still get a key, with an empty wrapper; known ones use their
                // default specific variant when set.
                return language == null ? new LanguageWrapper() : new LanguageWrapper(language.DefaultSpecificLanguage ?? language);
            });
            CodesMapping = codesLdl;
        }
    }
}
