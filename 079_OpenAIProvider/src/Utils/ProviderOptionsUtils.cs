/*
 * Reads provider options from JSON, either from a given state string or from the cascade entry of
 * a file-based project whose provider URI matches. It also resets a connection or prompt that the
 * shared configuration manager lists as removed, replacing it with a new empty model object.
 */
using Newtonsoft.Json;
using NLog;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Model;
using OpenAI.Provider.Services;
using System;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using System.Linq;


namespace OpenAI.Provider.Utils
{
    public static class ProviderOptionsUtils
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        public static ProviderOptions GetProviderOptions(string translationProviderState)
        {
            try
            {
                // Parse failures are logged and turned into a null result instead of an exception.
                return JsonConvert.DeserializeObject<ProviderOptions>(translationProviderState);
            }
            catch (Exception ex)
            {
                _logger.Error("Method: {methodName}, Exception: {@ex}", nameof(GetProviderOptions), ex);
            }
            return null;
        }

        public static ProviderOptions GetProviderOptionsFromProject(FileBasedProject project)
        {
            if (project is null)
            {
                return null;
            }
            TranslationProviderConfiguration tpConfig = project.GetTranslationProviderConfiguration();
            // Compares the full URI text with a fixed string, so only that exact form matches, and
            // the first matching entry is used.
            TranslationProviderCascadeEntry translationProviderCascadeEntry = tpConfig.Entries.FirstOrDefault(entry => entry.MainTranslationProvider.Uri.ToString() == "tradoscopilotopenai:///");
            if (translationProviderCascadeEntry is null)
                return null;          
            return ProviderOptionsUtils.GetProviderOptions(translationProviderCascadeEntry.MainTranslationProvider.State);
        }

        /// <summary>
        /// Changes the passed object in place and returns that same object.
        /// </summary>
        public static ProviderOptions GetUpdatedProviderOptions(ProviderOptions providerOptions)
        {
            var _configurationManager = OpenAIConfigurationManagerSingletonFactory.Instance;
            if (_configurationManager.RemovedConnections.Any(rc => rc == providerOptions?.Connection?.Id))
            {
                // The caller then sees an empty connection, without the removed connection's id or
                // settings.
                providerOptions.Connection = new API.Models.ModelConnection();
            }
            if (_configurationManager.RemovedPrompts.Any(rp => rp == providerOptions?.Prompt?.Id))
            {
                providerOptions.Prompt = new API.Models.ModelPrompt();
            }
            return providerOptions;
        }
    }
}
