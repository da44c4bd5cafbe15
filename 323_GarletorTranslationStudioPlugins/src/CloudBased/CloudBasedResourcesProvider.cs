/*
 * Wraps an inner translation provider as a compound provider that accepts any language pair and
 * hands each requested pair to a CompoundLanguageDirection built around this instance. Read-only
 * and update capabilities pass straight through to the inner provider. The supported-directions
 * list is available only when the inner provider is a LanguageCloudTranslationProvider. Provider
 * state round-trips through the Settings object: SerializeState writes it and LoadState replaces
 * it.
 */
using System.Collections.ObjectModel;
using Garletor.BestMatchService.TranslationProvider;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Plugins.AnyTM.Interfaces;
using Garletor.TranslationStudio.Plugins.AnyTM.ServerBased;

namespace Garletor.TranslationStudio.Plugins.AnyTM.CloudBased
{
    public class CloudBasedResourcesProvider : AbstractAnyTMTranslationProvider, ICompoundTranslationProvider, ISupportsMultipleLanguageDirections, ISupportsAnyTmSettings
    {
        public AnyServerBasedTMProviderSettings Settings { get; set; }
        public bool ExcludeExactLanguage { get; set; }

        #region ITranslationProvider Members

        public CloudBasedResourcesProvider(ITranslationProvider translationProvider, AnyServerBasedTMProviderSettings settings)
            : base(translationProvider)
        {
            Settings = settings;
        }

        public override ITranslationProviderLanguageDirection GetLanguageDirection(
            LanguagePair languagePair)
        {
            return new CompoundLanguageDirection(this, languagePair);
        }

        public override bool SupportsLanguageDirection(LanguagePair requestedLanguageDirection)
        {
            // Accepts every pair unconditionally, so this method never rejects a direction.
            return true;
        }

        public ReadOnlyCollection<LanguagePair> SupportedLanguageDirections
        {
            get
            {
                LanguageCloudTranslationProvider provider = InnerProvider as LanguageCloudTranslationProvider;
                if (provider != null)
                {
                    return new ReadOnlyCollection<LanguagePair>(provider.SupportedLanguageDirections);
                }
                // Any other kind of inner provider yields null rather than an empty collection, so
                // callers must check for null.
                return null;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return InnerProvider.IsReadOnly;
            }
        }

        public override bool SupportsUpdate
        {
            get { return InnerProvider.SupportsUpdate; }
        }

        public override void LoadState(string translationProviderState)
        {
            // Replaces the whole settings object; ExcludeExactLanguage is a separate property and
            // keeps its current value.
            Settings = AnyServerBasedTMProviderSettings.Deserialize(translationProviderState);
        }

        public override string SerializeState()
        {
            return Settings.Serialize();
        }

        #endregion ITranslationProvider Members
    }
}
