/*
 * Pairs a source and a target Language and builds them from several inputs. These are a service
 * contract resolved through the language registry, a contract looked up in a codes-mapping cache,
 * two culture names, or a language platform pair. Registry lookups name a product mapping, either
 * "LC 2.1" or "Studio 2014 SP2", and some paths narrow a language to its default specific
 * language. GetLanguageCloudLanguagePair converts this pair's cultures from the "Studio 2014 SP2"
 * codes to the "LC 2.1" ones and returns null when either side has no mapping.
 */
using Garletor.BestMatchService.Common.Caches;
using Garletor.BestMatchService.Common.Translation.V2;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguagePlatform.Core;
using System.Linq;

namespace Garletor.BestMatchService.Common.Domain
{
    public class LanguagePair
    {
        public Language Source { get; set; }

        public Language Target { get; set; }

        public LanguagePair()
        {
        }

        public LanguagePair(LanguagePairContract languagePairContract)
        {
            // Looks the code up in the LC 2.1 mapping first and falls back to the registry's plain
            // lookup; if both return null, that side becomes an empty Language with no culture
            // name.
            var sourceLanguage = Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguage(languagePairContract.Source, "LC 2.1") ??
                                 LanguageRegistryApi.Instance.GetLanguage(languagePairContract.Source);
            var targetLanguage = Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguage(languagePairContract.Target, "LC 2.1") ??
                                 LanguageRegistryApi.Instance.GetLanguage(languagePairContract.Target);

            // A language with a DefaultSpecificLanguage is replaced by it; otherwise it is used as
            // is.
            Source = sourceLanguage != null ? new Language(GetSpecificLanguage(sourceLanguage)) : new Language();
            Target = targetLanguage != null ? new Language(GetSpecificLanguage(targetLanguage)) : new Language();
        }

        public LanguagePair(LanguagePairContract languagePairContract, ILanguageCodesMappingCache languageCodesMappingCache)
        {
            // Each contract code indexes the cache's CodesMapping directly; no registry lookup or
            // specific-language step happens on this path.
            Source = languageCodesMappingCache.CodesMapping[languagePairContract.Source];
            Target = languageCodesMappingCache.CodesMapping[languagePairContract.Target];
        }
        
        /// <summary>
        /// The languages of two culture names, e.g. "en-US" and "de-DE".
        /// </summary>
        public LanguagePair(string sourceCultureName, string targetCultureName)
        {
            Source = new Language(new Core.Globalization.Language(sourceCultureName));
            Target = new Language(new Core.Globalization.Language(targetCultureName));
        }

        /// <summary>
        /// Both cultures are resolved through the "Studio 2014 SP2" mapping only, with no fallback
        /// lookup and no specific-language step.
        /// </summary>
        public LanguagePair(LanguagePlatform.Core.LanguagePair languagePairCore)
        {
            var sourceLanguage = Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguage(languagePairCore.SourceCultureName,
                "Studio 2014 SP2");
            var targetLanguage = Core.Globalization.LanguageRegistry.LanguageRegistryApi.Instance.GetLanguage(languagePairCore.TargetCultureName,
                "Studio 2014 SP2");

            Source = new Language(sourceLanguage);
            Target = new Language(targetLanguage);
        }

        /// <summary>
        /// Each side is mapped with GetProductSpecificCodeWithFallback, and only the first code
        /// returned is used; no code for either side gives null.
        /// </summary>
        public LanguagePair GetLanguageCloudLanguagePair()
        {
            MappingType mappingTypeSource;
            var languageSource = LanguageRegistryApi.Instance.GetProductSpecificCodeWithFallback(
                "Studio 2014 SP2", Source.CultureName, "LC 2.1", out mappingTypeSource).FirstOrDefault();

            MappingType mappingTypeTarget;
            var languageTarget = LanguageRegistryApi.Instance.GetProductSpecificCodeWithFallback(
                "Studio 2014 SP2", Target.CultureName, "LC 2.1", out mappingTypeTarget).FirstOrDefault();

            if (languageSource == null || languageTarget == null) return null;

            // The LC 2.1 code is resolved back to a registry language and narrowed to its default
            // specific language; a null lookup on either side also gives null.
            var source = GetSpecificLanguage(LanguageRegistryApi.Instance.GetLanguage(languageSource.Code, "LC 2.1"));
            var target =
                GetSpecificLanguage(LanguageRegistryApi.Instance.GetLanguage(languageTarget.Code, "LC 2.1"));


            if(source == null || target == null) return null;
            
            return new LanguagePair
            {
                Source = new Language(source),
                Target = new Language(target)
            };
        }

        private static Core.Globalization.Language GetSpecificLanguage(Core.Globalization.Language language)
        {
            return language.DefaultSpecificLanguage ?? language;
        }
    }
}
