/*
 * Search action that opens the plugin's community forum page in the system's default handler for
 * web addresses.
 */
using System.Diagnostics;
using System.Drawing;

using Garletor.TellMe.ProviderApi;

namespace OpenAI.Provider.TellMe
{
	public class AppStoreForumAction : AbstractTellMeAction
	{
        public override bool IsAvailable => true;

        /// <summary>
        /// The category text is a resource template filled with the plugin name.
        /// </summary>
        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public override Icon Icon => PluginResources.TellMeAppStoreForum;

		public AppStoreForumAction()
		{
            Name = "DALDAVEL Community AppStore Forum";
        }

        public override void Execute()
        {
			Process.Start("https://community.daldavel.com/product-groups/drarovex-portfolio/daldavel-appstore/f/daldavel-appstore");
        }
    }
}
