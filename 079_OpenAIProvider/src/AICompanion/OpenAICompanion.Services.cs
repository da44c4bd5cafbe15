using OpenAI.Provider.Interfaces;
using OpenAI.Provider.Services;

namespace OpenAI.Provider.AICompanion
{
    internal partial class OpenAICompanion
    {
        /// <summary>
        /// The companion's settings are read from the configuration; its searches use those settings (the settings
        /// dialog and a save of the configuration update them).
        /// </summary>
        public OpenAICompanion(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
            _settingsService = new AIAssistantSettingsService(configurationManager);
            _searchService = new AIAssistantSearchService(configurationManager, _settingsService.GetSettingsFromConfiguration());
        }
    }
}
