namespace Garletor.LanguageCloud.MTProvider
{
    using Garletor.LanguageCloud.Common;
    using Garletor.LanguagePlatform.Core;
    using Garletor.LanguagePlatform;
    using Garletor.LanguagePlatform.TranslationMemoryApi;
    using Garletor.LCStudioIntegration.Common;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Machine translation of the cloud's MT proxy for the signed-in account
    /// (<see cref="ApiContext.Current"/>). The provider address names the server (its scheme is
    /// "languagecloud." before the server's own) and keeps the settings as its query.
    /// </summary>
    public class LanguageCloudTranslationProvider : AbstractMachineTranslationProvider
    {
        public const string ProviderUriSchemePrefix = "languagecloud.";

        private readonly LanguageCloudProviderSettings _settings;

        /// <summary>
        /// Points the account's context at the server the settings name.
        /// </summary>
        public LanguageCloudTranslationProvider(LanguageCloudProviderSettings settings)
        {
            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _settings = settings;
            ApiContext.Current.ApiUrl = settings.ServerUri.AbsoluteUri;
        }

        public override Uri Uri
        {
            get { return _settings.Uri; }
        }

        public override string Name
        {
            get { return PluginResources.Plugin_Name; }
        }

        /// <summary>
        /// The directions already mapped to a pair of the cloud (keys "source/target").
        /// </summary>
        public override IList<LanguagePair> SupportedLanguageDirections
        {
            get
            {
                return _settings.StudioCodeLCLanguagePairMapping.Keys
                    .Select(key => key.Split('/'))
                    .Where(cultures => cultures.Length == 2)
                    .Select(cultures => new LanguagePair(cultures[0], cultures[1]))
                    .ToList();
            }
        }

        /// <summary>
        /// A direction already mapped, or one a pair of the subscription's languages fits.
        /// </summary>
        public override bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            if (_settings.StudioCodeLCLanguagePairMapping.ContainsKey(languageDirection.SourceCultureName + "/" + languageDirection.TargetCultureName))
            {
                return true;
            }

            return LanguageCloudLanguageDirection.findBestLCMatchForStudioDirection(languageDirection, LanguageCloudApiHelper.GetSubscriptionLanguages()) != null;
        }

        public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            return new LanguageCloudLanguageDirection(this, _settings, languageDirection);
        }

        /// <summary>
        /// Available when the account's subscription can be read; otherwise the cloud's answer
        /// (a refused sign-in, an inactive subscription, an unreachable server) is the status.
        /// </summary>
        protected override ProviderStatusInfo GetStatusInfo()
        {
            try
            {
                ApiContext.Current.SubscriptionCache.Refresh();
                return new ProviderStatusInfo(true, PluginResources.Plugin_Name);
            }
            catch (Exception e)
            {
                return new ProviderStatusInfo(false, e.Message);
            }
        }
    }
}
