/*
 * Implements the host's translation provider for an AI model. Construction stores the URI, AI
 * client and terminology provider, restores options from the serialized state, then fills in
 * termbase settings from the current project. Assigning options re-serializes them at once, and
 * serialization blanks the API key. Language direction objects are cached one at a time and
 * rebuilt when the requested cultures change.
 */
using NLog;
using OpenAI.Provider.API;
using OpenAI.Provider.Model;
using Garletor.Desktop.IntegrationApi;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;
using Newtonsoft.Json;
using System;
using Drarovex.Terminology.API;

namespace OpenAI.Provider.TranslationProvider
{
    public class OpenAIProvider : ITranslationProvider
    {
        /// <summary>
        /// Stays null when the state string is empty or cannot be parsed, and several members check
        /// for that.
        /// </summary>
        private ProviderOptions _providerOptions = null;

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public OpenAIProvider(Uri uri, string translationProviderState, AIProvider aiProvider, TerminologyProvider terminologyProvider)
        {
            Uri = uri;
            AIProvider = aiProvider;
            TerminologyProvider = terminologyProvider;
            // Must run before the termbase synchronization, which is skipped while ProviderOptions
            // is still null.
            LoadState(translationProviderState);
            SynchronizeProjectDefaultTermbaseSettings();
        }

        public ProviderOptions ProviderOptions
        {
            get => _providerOptions;
            // Every assignment calls SerializeState, which clears the connection's API key on the
            // assigned object itself.
            set
            {
                _providerOptions = value;
                SerializeState();
            }
        }

        public AIProvider AIProvider { get; }
        public TerminologyProvider TerminologyProvider { get; }


        /// <summary>
        /// Holds only the most recently requested direction; a request for another pair replaces
        /// it.
        /// </summary>
        public ITranslationProviderLanguageDirection LanguageDirectionProvider { get; private set; }

        public bool SupportsLanguageDirection(LanguagePair languageDirection)
        {
            // Every language pair is accepted.
            return true;
        }

        public ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection)
        {
            // Compares culture names; on the first call nothing is cached, so null never equals a
            // name and a new direction is built. Example: cached en-US to de-DE, request en-US to
            // fr-FR, so the cache is replaced.
            if (LanguageDirectionProvider?.SourceLanguage?.Name == languageDirection.SourceCulture.Name
                && LanguageDirectionProvider?.TargetLanguage?.Name == languageDirection.TargetCulture.Name)
            {
                return LanguageDirectionProvider;
            }
            else
            {
                LanguageDirectionProvider = new OpenAIProviderLanguageDirection(this, languageDirection);                
                return LanguageDirectionProvider;
            }
           

        }

        public void RefreshStatusInfo() { }

        public string SerializeState()
        {

            // With no options loaded, a default ProviderOptions object is serialized instead.
            var providerOptions = _providerOptions ?? new ProviderOptions();
            if (providerOptions.Connection != null)
            {
                //this one we never save in serialization
                providerOptions.Connection.ApiKey = string.Empty;
            }
            return JsonConvert.SerializeObject(providerOptions);
        }

        public void LoadState(string translationProviderState)
        {
            // Empty or whitespace state leaves the options unchanged, which is null during
            // construction.
            if (string.IsNullOrWhiteSpace(translationProviderState))
            {
                return;
            }
            try
            {
                // Assigning through the property means the loaded options are serialized straight
                // away, clearing their API key.
                ProviderOptions = JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
            }
            catch (Exception ex)
            {
                // A parse failure is only logged, and the previous options are kept.
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(LoadState), ex);
            }
        }




        /// <summary>
        /// A new status object is built on each read and always reports the provider as available.
        /// </summary>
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

        private void SynchronizeProjectDefaultTermbaseSettings()
        {
            if (ProviderOptions != null)
                try
                {
                    // Yields null when the host application, the projects controller or a current
                    // project is missing; the null project is still passed on.
                    var project = Garletor.Desktop.IntegrationApi.ApplicationHost<TelvoDexApplication>.Application?.GetController<ProjectsController>()?.CurrentProject;

                    // TermbaseUri becomes null when no default termbase URI is returned; the depth
                    // and match value are taken from the out parameters either way.
                    ProviderOptions.TermbaseUri = TerminologyProvider.GetDefaultTermbaseUri(project, out var searchDepth, out var minimumMatchValue)?.AbsoluteUri;
                    ProviderOptions.TermbaseSearchDepth = searchDepth;
                    ProviderOptions.TermbaseMinimumMatchValue = minimumMatchValue;
                }
                catch
                {
                }
        }
    }
}
