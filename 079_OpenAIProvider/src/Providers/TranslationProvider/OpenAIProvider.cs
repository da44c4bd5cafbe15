/*
 * Implements a machine-translation provider whose settings live in a ProviderOptions object,
 * restored from a JSON state string and written back as JSON without the API key. The constructor
 * stores the injected AI, terminology and segment services, then loads the state, and only then
 * copies the current project's default termbase into the options. Language-direction objects are
 * created on demand and receive this provider, so they reach the shared services and options
 * through it. The capability properties are fixed values reported to the host.
 */
using System;
using NLog;
using OpenAI.Provider.Model;
using OpenAI.Provider.Providers.Terminology;
using OpenAI.Provider.Services;
using Newtonsoft.Json;
using Garletor.Core.Globalization;
using Garletor.Desktop.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Polly;

using OpenAI.Provider.API.Models;
using OpenAI.Provider.API;

namespace OpenAI.Provider.Providers.TranslationProvider
{
    public class Constants
    {
        /// <summary>
        /// The factory matches this as a prefix of the URI scheme, so any scheme that begins with
        /// this text is accepted.
        /// </summary>
        public static string ProviderUriScheme = "tradoscopilotopenai";
    }

    public class OpenAIProvider : ITranslationProvider
    {
        public OpenAIProvider(Uri uri, string translationProviderState, API.AIProvider aiProvider, TerminologyProvider terminologyProvider, SegmentVisitor segmentVisitor, SegmentBuilder segmentBuilder)
        {
            Uri = uri;

            AIProvider = aiProvider;
            TerminologyProvider = terminologyProvider;
            SegmentVisitor = segmentVisitor;
            SegmentBuilder = segmentBuilder;

            // Loading must come first, because the termbase synchronization below acts only when
            // ProviderOptions is non-null, which requires state that deserialized to an object.
            LoadState(translationProviderState);

            SynchronizeProjectDefaultTermbaseSettings();
        }

        public ProviderOptions ProviderOptions
        {
            get => _providerOptions;
            set { _providerOptions = value; SerializeState(); }
        }

        public AIProvider AIProvider { get; }

        public TerminologyProvider TerminologyProvider { get; }

        public SegmentVisitor SegmentVisitor { get; }

        public SegmentBuilder SegmentBuilder { get; }

        public ITranslationProviderLanguageDirection LanguageDirectionProvider { get; private set; }

        public bool SupportsLanguageDirection(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            return true;
        }

        public ITranslationProviderLanguageDirection GetLanguageDirection(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            // Only one direction is cached. A second request for en-US to de-DE matches on both
            // culture names and reuses it, while any other pair replaces it with a new instance.
            if (LanguageDirectionProvider != null &&
                LanguageDirectionProvider.SourceLanguage?.Name == languageDirection.SourceCulture.Name &&
                LanguageDirectionProvider.TargetLanguage?.Name == languageDirection.TargetCulture.Name)
                return LanguageDirectionProvider;

            LanguageDirectionProvider = new OpenAIProviderLanguageDirection(this, languageDirection);

            return LanguageDirectionProvider;
        }

        public void RefreshStatusInfo()
        {
            
        }

        public string SerializeState()
        {
            var options = _providerOptions ?? new ProviderOptions();

            // Remove sensitive data
            if (options.Connection != null)
                options.Connection.ApiKey = string.Empty;

            // The key is blanked on the held options instance itself, so the JSON never carries
            // it. The factory instead reads the key from the credential store into the connection
            // it hands to the AI provider.
            string optionsXml = JsonConvert.SerializeObject(options);

            return optionsXml;
        }

        public void LoadState(string translationProviderState)
        {
            // Options stay null here, so the termbase synchronization is skipped and
            // SerializeState falls back to a new default object.
            if (string.IsNullOrWhiteSpace(translationProviderState))
            {
                // No stored state, using defaults
                return;
            }

            try
            {
                // Assigned through the property, so the setter's SerializeState call runs on the
                // freshly loaded options.
                ProviderOptions = JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
            }
            catch (Exception ex)
            {
                // Malformed JSON is logged and swallowed, and the previous options stay in place.
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(LoadState), ex);
            }
        }

        public ProviderStatusInfo StatusInfo => new ProviderStatusInfo(true, PluginResources.OpenAProvider_Name);

        public Uri Uri { get; internal set; }

        public string Name => PluginResources.OpenAProvider_Name;

        public bool SupportsTaggedInput => true;

        public bool SupportsScoring => true;

        public bool SupportsSearchForTranslationUnits => true;

        public bool SupportsMultipleResults => true;

        public bool SupportsFilters => false;

        public bool SupportsPenalties => true;

        public bool SupportsStructureContext => true;

        public bool SupportsDocumentSearches => true;

        public bool SupportsUpdate => false;

        public bool SupportsPlaceables => true;

        public bool SupportsTranslation => true;

        public bool SupportsFuzzySearch => true;

        public bool SupportsConcordanceSearch => false;

        public bool SupportsSourceConcordanceSearch => false;

        public bool SupportsTargetConcordanceSearch => false;

        public bool SupportsWordCounts => true;

        public TranslationMethod TranslationMethod => TranslationMethod.MachineTranslation;

        public bool IsReadOnly => true;

        private readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        private ProviderOptions _providerOptions;

        // Synchronizes the default termbase in provider settings with the default termbase of the current project (if any), so that it gets saved with the project.
        private void SynchronizeProjectDefaultTermbaseSettings()
        {
            try
            {
                if (ProviderOptions != null)
                {
                    var project = TelvoDex.Application?.GetController<ProjectsController>()?.CurrentProject;
                    // When no default termbase is found, the URI becomes null, but the search
                    // depth from the out parameter is stored either way. Both are set on the
                    // object returned by the getter, so no serialization is triggered.
                    ProviderOptions.TermbaseUri = TerminologyProvider.GetDefaultTermbaseUri(project, out var termbaseSearchDepth)?.AbsoluteUri;
                    ProviderOptions.TermbaseSearchDepth = termbaseSearchDepth;
                }
            }
            catch
            {
                // Never throw here
            }
        }

    }
}
