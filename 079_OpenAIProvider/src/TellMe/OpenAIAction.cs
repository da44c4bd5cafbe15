/*
 * Search action that opens the OpenAI website by passing the address to the shell, which starts
 * the default browser.
 */
using System;
using System.Diagnostics;
using System.Drawing;

using Garletor.TellMe.ProviderApi;

namespace OpenAI.Provider.TellMe
{
	public class OpenAIAction : AbstractTellMeAction
	{
        public override bool IsAvailable => true;

        public override string Category => string.Format(PluginResources.TellMe_Provider_Results, PluginResources.Plugin_Name);

        public override Icon Icon => PluginResources.OpenAIWeb;

		public OpenAIAction()
        {
            // The format string has no placeholders and no arguments, so Name is just that literal
            // text.
            Name = string.Format("OpenAI official website", Array.Empty<object>());
        }

        public override void Execute()
        {
            Process.Start("https://openai.com/");
        }
	}
}
