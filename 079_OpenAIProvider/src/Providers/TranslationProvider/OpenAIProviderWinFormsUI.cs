/*
 * Provides the host-facing Windows Forms entry point for this translation provider and uses a WPF
 * settings window to create or reconfigure it. Browse and Edit follow the same path: they bind a
 * SettingsViewModel to a new SettingsWindow and show it modally. Only when the dialog returns true
 * do they optionally clear the shared translation cache and store the selected connection's API
 * key under a fixed provider URI. They then copy the view model's settings into a new
 * ProviderOptions. Browse wraps these in a newly built OpenAIProvider, while Edit assigns them to
 * the provider it was given.
 */
using System;
using System.Windows.Forms;
using NLog;
using OpenAI.Provider.API;
using OpenAI.Provider.FormsUI;
using OpenAI.Provider.Model;
using OpenAI.Provider.Properties;
using OpenAI.Provider.Services;
using OpenAI.Provider.Providers.Terminology;
using OpenAI.Provider.Providers.TranslationProvider.View;
using OpenAI.Provider.Providers.TranslationProvider.ViewModel;
using Garletor.Core.PluginFramework.Wpf.Extensions;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace OpenAI.Provider.Providers.TranslationProvider
{
    /// <summary>
    /// The attribute lets the host discover this class as a provider UI; the text shown to users
    /// comes from PluginResources in the properties below.
    /// </summary>
    [TranslationProviderWinFormsUi(
        Id = "OpenAProviderWinFormsUI",
        Name = "OpenAProvider_Name",
        Description = "OpenAProvider_Description",
        Icon = "OpenAI_Icon")]
    public class OpenAIProviderWinFormsUI : ITranslationProviderWinFormsUI
    {
        /// <summary>
        /// NLog names this logger after the enclosing class.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public string TypeName => PluginResources.OpenAProvider_Name;

        public string TypeDescription => PluginResources.OpenAProvider_Name;

        /// <summary>
        /// True tells the host it may call Edit on existing providers of this type.
        /// </summary>
        public bool SupportsEditing => true;
        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            // A null URI throws rather than returning false.
            if (translationProviderUri == null)
            {
                throw new ArgumentNullException(@"translationProviderUri");
            }

            // Only the scheme is checked, and by prefix, so a scheme that begins with the constant
            // and has extra characters also matches, whatever the host or path.
            var supportsTranslationProviderUri = translationProviderUri.Scheme.StartsWith(Constants.ProviderUriScheme);
            return supportsTranslationProviderUri;
        }
        public ITranslationProvider[] Browse(IWin32Window owner, LanguagePair[] languagePairs,
            ITranslationProviderCredentialStore credentialStore)
        {
            // Used only to tag the log entries below.
            const string methodName = "Browse Provider Settings";
            var pathInfo = new PathInfo();
            var terminologyProvider = new TerminologyProvider();
            var settingsWindow = new SettingsWindow();
            // No options are passed here, whereas Edit passes the provider's current ones; the
            // same TerminologyProvider instance later goes into the new provider.
            var settingsViewModel = new SettingsViewModel(settingsWindow, pathInfo, null, terminologyProvider);
            settingsWindow.DataContext = settingsViewModel;
            // ShowDialog returns a nullable bool, so both false and null (window closed) skip the
            // whole block.
            var dialogResult = settingsWindow.ShowDialog();
            if (dialogResult == true)
            {
                if (settingsViewModel.ClearCache)
                {
                    // CachedResults is static on the language-direction type, so clearing it drops
                    // cached results for every provider instance that shares it.
                    OpenAIProviderLanguageDirection.CachedResults.Clear();
                }

                // Every provider gets the same URI, the scheme constant followed by ":///", which
                // also passes SupportsTranslationProviderUri.
                var translationProviderUri = new Uri(Constants.ProviderUriScheme + @":///");

                var aiProvider = new AIProvider(settingsViewModel.SelectedConnection);
                var segmentBuilder = new SegmentBuilder();
                var segmentVisitor = new SegmentVisitor();

                var translationProvider = new OpenAIProvider(translationProviderUri, null, aiProvider,
                    terminologyProvider, segmentVisitor, segmentBuilder);
                // The API key is put into the host's credential store under that fixed URI as well
                // as being carried in the options' Connection.
                var credential = new TranslationProviderCredential(settingsViewModel.SelectedConnection.ApiKey, true);
                credentialStore.AddCredential(translationProviderUri, credential);
                // Each setting is copied by hand, so a new view model setting must be added here
                // and in the matching block in Edit.
                var providerOptions = new ProviderOptions
                {
                    Prompt = settingsViewModel.SelectedPrompt,
                    Connection = settingsViewModel.SelectedConnection,
                    IncludeTags = settingsViewModel.IncludeTags,
                    UseCachedResults = settingsViewModel.UseCachedResults,
                    UseTerminologyProvider = settingsViewModel.UseTerminologyProvider,
                    TermbaseSearchDepth = settingsViewModel.TermbaseSearchDepth,
                    TermbaseUri = settingsViewModel.TermbaseUri,
                    TranslationMatchValue = settingsViewModel.TranslationMatchValue,
                    IncludeTranslation = settingsViewModel.IncludeTranslation,
                    IgnoreTranslated = settingsViewModel.IgnoreTranslated
                };
                translationProvider.ProviderOptions = providerOptions;
                // The doubled braces are escapes in the NLog message template and print as literal
                // braces; null connection fields are shown as "[empty]" and the key is reported
                // only as empty or not.
                _logger.Info(
                    @"Method: {methodName}, Load Connection: {{Name: {Name}, Provider: {Provider}, Endpoint: {Endpoint}, Model: {Model}, ApiKeyIsNullOrEmpty: {ApiKeyIsNullOrEmpty}}}",
                    methodName, aiProvider?.Connection?.Name ?? "[empty]",
                    aiProvider?.Connection?.Provider ?? "[empty]", aiProvider?.Connection?.Endpoint ?? "[empty]",
                    aiProvider?.Connection?.Model ?? "[empty]",
                    string.IsNullOrEmpty(aiProvider?.Connection?.ApiKey));
                // The @ prefix makes NLog destructure the options object into its properties.
                _logger.Info(@"Method: {methodName}, Save Settings: {@ProviderOptions}", methodName,
                    translationProvider?.ProviderOptions);

                // The host receives exactly one provider per successful Browse.
                return new ITranslationProvider[]
                {
                    translationProvider
                };
            }

            // Returning null tells the host that no provider was created.
            return null;
        }

        public bool Edit(IWin32Window owner, ITranslationProvider translationProvider,
            LanguagePair[] languagePairs, ITranslationProviderCredentialStore credentialStore)
        {
            const string methodName = "Edit Provider Settings";
            var pathInfo = new PathInfo();
            // If the passed provider is not an OpenAIProvider, the cast gives null and the view
            // model receives null options.
            var openAIProvider = translationProvider as OpenAIProvider;

            var terminologyProvider = new TerminologyProvider();
            var settingsWindow = new SettingsWindow();
            var settingsViewModel = new SettingsViewModel(settingsWindow, pathInfo,
                openAIProvider?.ProviderOptions, terminologyProvider);
            settingsWindow.DataContext = settingsViewModel;
            var dialogResult = settingsWindow.ShowDialog();
            if (dialogResult == true)
            {
                if (settingsViewModel.ClearCache)
                {
                    OpenAIProviderLanguageDirection.CachedResults.Clear();
                }

                // This is the same fixed URI as in Browse, so the credential entry is keyed
                // identically.
                var translationProviderUri = new Uri(Constants.ProviderUriScheme + @":///");
                var credential = new TranslationProviderCredential(settingsViewModel.SelectedConnection.ApiKey, true);
                credentialStore.AddCredential(translationProviderUri, credential);
                var providerOptions = new ProviderOptions
                {
                    Prompt = settingsViewModel.SelectedPrompt,
                    Connection = settingsViewModel.SelectedConnection,
                    IncludeTags = settingsViewModel.IncludeTags,
                    UseCachedResults = settingsViewModel.UseCachedResults,
                    UseTerminologyProvider = settingsViewModel.UseTerminologyProvider,
                    TermbaseSearchDepth = settingsViewModel.TermbaseSearchDepth,
                    TermbaseUri = settingsViewModel.TermbaseUri,
                    TranslationMatchValue = settingsViewModel.TranslationMatchValue,
                    IncludeTranslation = settingsViewModel.IncludeTranslation,
                    IgnoreTranslated = settingsViewModel.IgnoreTranslated
                };
                // The existing instance keeps its identity and AIProvider; only its options object
                // is replaced.
                openAIProvider.ProviderOptions = providerOptions;
                // The connection details come from the provider's existing AIProvider, not from
                // the newly selected connection.
                _logger.Info(
                    @"Method: {methodName}, Load Connection: {{Name: {Name}, Provider: {Provider}, Endpoint: {Endpoint}, Model: {Model}, ApiKeyIsNullOrEmpty: {ApiKeyIsNullOrEmpty}}}",
                    methodName, openAIProvider?.AIProvider?.Connection?.Name ?? "[empty]",
                    openAIProvider?.AIProvider?.Connection?.Provider ?? "[empty]",
                    openAIProvider?.AIProvider?.Connection?.Endpoint ?? "[empty]",
                    openAIProvider?.AIProvider?.Connection?.Model ?? "[empty]",
                    string.IsNullOrEmpty(openAIProvider.AIProvider?.Connection?.ApiKey));
                _logger.Info(@"Method: {methodName}, Save Settings: {@ProviderOptions}", methodName,
                    openAIProvider?.ProviderOptions);

                // True tells the host that the provider's settings were changed.
                return true;
            }

            // Cancelling the dialog leaves the provider's options untouched.
            return false;
        }

        public TranslationProviderDisplayInfo GetDisplayInfo(Uri translationProviderUri,
            string translationProviderState)
        {
            // Both arguments are ignored, so every URI and state gets the same name, tooltip and
            // icons.
            var result = new TranslationProviderDisplayInfo
            {
                Name = PluginResources.OpenAProvider_Name,
                TooltipText = PluginResources.OpenAProvider_Name,
                TranslationProviderIcon = PluginResources.OpenAI_Icon,
                SearchResultImage = PluginResources.OpenAI_16x16
            };
            return result;
        }
        public bool GetCredentialsFromUser(IWin32Window owner, Uri translationProviderUri,
            string translationProviderState,
            ITranslationProviderCredentialStore credentialStore)
        {
            // This always returns false and never prompts; the API key reaches the credential
            // store only through Browse or Edit.
            return false;
        }
    }
}
