/*
 * Registers the plugin's search provider, naming it from a resource template and supplying four
 * actions: documentation, community forum, OpenAI website and settings.
 */
using Garletor.TellMe.ProviderApi;

namespace OpenAI.Provider.TellMe
{
    [TellMeProvider]
    public class TellMeProvider : ITellMeProvider
    {
        public string Name => string.Format(PluginResources.TellMe_Provider, PluginResources.Plugin_Name);

        /// <summary>
        /// The expression-bodied property builds new action objects on every read; each keyword
        /// list holds the search terms that action is matched against.
        /// </summary>
        public AbstractTellMeAction[] ProviderActions => new AbstractTellMeAction[]
        {
			new DocumentationAction
            {
                Keywords = new[] {"openai", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "documentation", "support"}
			},
			new AppStoreForumAction
            {
                Keywords = new[] {"openai", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "daldavel", "community", "support", "forum"}
			},
			new OpenAIAction
            {
                Keywords = new[] { "openai", "ai", "official", "website"}
            },
			new ProviderSettingsAction
            {
               Keywords = new[] {"openai", "azure", "provider", "drarovex", "copilot", "ai", "assistant", "settings"}
			}
		};
    }
}
