/*
 * Search action that opens the plugin's online documentation page; it is always offered and
 * grouped under the plugin's own result category.
 */
using System.Diagnostics;
using System.Drawing;

using Garletor.TellMe.ProviderApi;

namespace OpenAI.Provider.TellMe
{
	public class DocumentationAction : AbstractTellMeAction
	{
        public override bool IsAvailable => true;

        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public override Icon Icon => PluginResources.TellMeDocumentation;

		public DocumentationAction()
		{
            // The shown name is the plugin name followed by " Documentation".
            Name = PluginResources.Plugin_Name + " Documentation";
        }

        public override void Execute()
        {
			Process.Start("https://appstore.daldavel.com/Plugin/249?tab=documentation");
        }
    }
}
