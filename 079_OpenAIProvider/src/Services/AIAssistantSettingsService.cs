/*
 * Keeps one AISettings object in step with the stored configuration and with the settings dialog.
 * GetSettingsFromConfiguration fills it from the configured prompts and connections, taking the
 * selected entry or else the first. The OnSave handler reruns that fill whenever the configuration
 * is saved. DisplaySettings shows the dialog and, only if the user confirms, copies the view
 * model's choices into the same object and optionally clears the current document's cache.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using OpenAI.Provider.Interfaces;
using OpenAI.Provider.TranslationProvider.View;
using OpenAI.Provider.TranslationProvider.ViewModel;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model;
using OpenAI.Provider.Extensions;
using Prompt = Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Prompt;
using Connection = Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion.Model.Connection;
using OpenAI.Provider.API.Models;

namespace OpenAI.Provider.Services
{
    public class AIAssistantSettingsService : IAIAssistantSettingsService
    {
        private readonly IConfigurationManager _configurationManager;
        
        /// <summary>
        /// Created once and then updated in place by both paths; OnConfigurationSaved assigns back
        /// the same instance that GetSettingsFromConfiguration fills and returns.
        /// </summary>
        private AISettings _currentSettings;
        public AIAssistantSettingsService(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
            _currentSettings = new AISettings();
            
            //Listen to event that will update _currentSettings when user presses save in the settings dialog
            _configurationManager.OnSave += OnConfigurationSaved;
        }

        public AISettings GetSettingsFromConfiguration()
        {
            var configurationPrompts = _configurationManager.AIProviderSettings.Prompts;
            var configurationConnections = _configurationManager.Configuration.Connections;

            List<Prompt> prompts = configurationPrompts.ToPrompts();
            List<Connection> connections = configurationConnections.ToConnections();

            // Falls back to the first entry when none is marked selected, and to null for an empty
            // list; three prompts with none selected yields the first.
            ModelPrompt selectedModelPrompt = configurationPrompts.FirstOrDefault(cp => cp.Selected) ?? configurationPrompts.FirstOrDefault();
            ModelConnection selectedModelConnection = configurationConnections.FirstOrDefault(cc => cc.Selected) ?? configurationConnections.FirstOrDefault();

            // An empty configuration list ends in a new, empty Prompt or Connection rather than
            // null.
            Prompt selectedPrompt = selectedModelPrompt?.ToPrompt() ?? new Prompt();
            Connection selectedConnection = selectedModelConnection?.ToConnection() ?? new Connection();

            _currentSettings.SelectedPrompt = selectedPrompt;
            _currentSettings.SelectedConnection = selectedConnection;
            _currentSettings.Prompts = prompts;
            _currentSettings.Connections = connections;
            // The search service reads this flag to decide whether to call the model after a cache
            // miss.
            _currentSettings.AutoTranslateEnabled = _configurationManager.AIProviderSettings.AutoTranslate;

            return _currentSettings;
        }


        /// <summary>
        /// Displays the configuration window for the plugin.
        /// </summary>
        /// <returns>Returns 'true' if the user confirmed the dialog. Otherwise 'false'.</returns>
        public bool DisplaySettings(AISettingsDialogParams dialogParams)
        {
            #region Create Settings ViewModel and show dialog

            AssistantSettingsWindow settingsWindow = new AssistantSettingsWindow();
            AssistantSettingsViewModel model = new AssistantSettingsViewModel(settingsWindow, _configurationManager, dialogParams.SelectedPrompt, dialogParams.SelectedConnection);
            settingsWindow.DataContext = model;
            // ShowDialog returns a nullable bool; both null and false count as cancel, leaving the
            // settings and the cache untouched.
            bool? success = settingsWindow.ShowDialog();

            if (!success.GetValueOrDefault())
                return false;
            #endregion

            #region Update current settings
            if (model.ClearCache)
            {
                // The cache is cleared only after the dialog was confirmed.
                TranslationCacheManager.Instance.ClearCurrentDocumentCache();
            }
            // These values come from the dialog's view model, not from a fresh read of the
            // configuration.
            _currentSettings.SelectedPrompt = model.SelectedPrompt?.ToPrompt() ?? new Prompt();
            _currentSettings.SelectedConnection = model.SelectedConnection?.ToConnection() ?? new Connection();
            _currentSettings.Prompts = model.PromptItems.ToPrompts();
            _currentSettings.Connections = model.Connections.ToConnections();
            _currentSettings.AutoTranslateEnabled = model.AutoTranslate;
            #endregion

            return true;
        }

        public AISettings CurrentSettings => _currentSettings;

        private void OnConfigurationSaved(object sender, EventArgs e)
        {
            _currentSettings = GetSettingsFromConfiguration();
        }
    }
}
