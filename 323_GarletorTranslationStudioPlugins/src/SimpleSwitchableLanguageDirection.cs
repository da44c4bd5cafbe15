/*
 * Picks which language direction of an inner provider serves a request. Each lookup expands the
 * requested pair into every combination of specific source and target cultures and takes the first
 * one the inner provider supports. That inner direction is wrapped in
 * AnyTranslationProviderLanguageDirection together with this object's configured pair. If no
 * combination is supported, null is returned. Lookups by translation unit may take the source
 * language from the segment itself, while lookups by string or Segment always use the configured
 * pair.
 */
using System.Globalization;
using System.Linq;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using ITranslationProvider = Garletor.LanguagePlatform.TranslationMemoryApi.ITranslationProvider;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    class SimpleSwitchableLanguageDirection : SwitchableLanguageDirection
    {
        public SimpleSwitchableLanguageDirection(AbstractAnyTMTranslationProvider provider, CultureInfo sourceLanguage, CultureInfo targetLanguage)
            : base(provider, sourceLanguage, targetLanguage)
        {
        }

        private ITranslationProvider InnerProvider
        {
            get
            {
                return TranslationProvider.InnerProvider;
            }
        }

        private LanguagePair LanguagePair
        {
            get
            {
                return new LanguagePair(SourceLanguage, TargetLanguage);
            }
        }

        protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(TranslationUnit tu, bool isUpdate)
        {
            // Falls back to the configured SourceLanguage when Utils finds no language for the
            // segment.
            CultureInfo currentSrcLang = Utils.GetCurrentSegmentSourceLanguage(tu, isUpdate) ?? (CultureInfo)SourceLanguage;
            var lp = new LanguagePair((CultureCode)currentSrcLang, TargetLanguage);
            return CreateLanguageDirection(lp);
        }

        protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(string segment)
        {
            return CreateLanguageDirection(LanguagePair);
        }

        protected override ITranslationProviderLanguageDirection GetCurrentLanguageDirection(Segment segment)
        {
            return CreateLanguageDirection(LanguagePair);
        }
        
        private ITranslationProviderLanguageDirection CreateLanguageDirection(LanguagePair requestedLanguagePair)
        {
            LanguagePair supportedLanguagePair = GetCompatibleSupportedLanguagePair(requestedLanguagePair);
            // The wrapper gets the configured pair, not the requested or matched one. A segment's
            // own source language therefore changes only which inner direction is used.
            return supportedLanguagePair != null 
                ? new AnyTranslationProviderLanguageDirection(TranslationProvider, GetLanguageDirection(supportedLanguagePair), LanguagePair)
                : null;
        }

        private ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair supportedLanguagePair)
        {
            return InnerProvider.GetLanguageDirection(supportedLanguagePair);
        }

        private LanguagePair GetCompatibleSupportedLanguagePair(LanguagePair lp)
        {
            // The first match in expansion order wins; null when no expanded pair is supported.
            return ExpandLanguagePair(lp).FirstOrDefault(l => InnerProvider.SupportsLanguageDirection(l));
        }

        private static IEnumerable<LanguagePair> ExpandLanguagePair(LanguagePair lp)
        {
            // A cross product in source-major order: 2 source cultures and 3 target cultures give
            // 6 pairs, with every target tried for the first source before the second source.
            return from s in Utils.GetSpecificCultures(lp.SourceCulture) 
                from t in Utils.GetSpecificCultures(lp.TargetCulture) 
                select new LanguagePair((CultureCode)s, (CultureCode)t);
        }
    }
}
